public class GSkinItemInfo
{
}
