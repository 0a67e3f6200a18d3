public class GItemInfo
{
}
