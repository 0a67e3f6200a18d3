public enum CRDoorID
{
}
