public enum CRDoorState
{
}
