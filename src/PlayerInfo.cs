public class PlayerInfo
{
}
