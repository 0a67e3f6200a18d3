public static class UserDataController
{
}
