public class CRSTProp
{
}
