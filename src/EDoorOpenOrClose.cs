public enum EDoorOpenOrClose
{
}
