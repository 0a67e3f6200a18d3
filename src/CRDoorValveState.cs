public enum CRDoorValveState
{
}
