public enum MSD_SubScene
{
}
