namespace EmailAndParser.Main
{
    /// <summary>
    /// Names of the ListView groups in LeftPanel.
    /// </summary>
    public static class Glo
    {
        public static class email_sources
        {
            public const string group = "email_sources";
        }

        public static class email_parsers
        {
            public const string group = "email_parsers";
        }

        public static class actions
        {
            public const string group = "actions";
        }
    }
}
