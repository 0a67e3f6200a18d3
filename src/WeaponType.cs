public enum WeaponType
{
}
