public static class GrowthManagerKit
{
}
