public class RewardUnitInfo
{
}
