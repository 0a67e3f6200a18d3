public enum MSD_SubSceneInWorldWide
{
}
