namespace GmailNotifierPro
{
    public static class Constants
    {
        public const string SpaceSeparator = " ";
    }
}
