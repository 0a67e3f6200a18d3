public enum CRLadderID
{
}
