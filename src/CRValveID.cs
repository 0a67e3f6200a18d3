public enum CRValveID
{
}
