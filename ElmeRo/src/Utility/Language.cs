namespace ElmeRo.Utility
{
    /// <summary>
    /// A language the app offers: its name as shown and its culture name ("en", "fr").
    /// </summary>
    public class Language
    {
        public string DisplayName { get; set; }
        public string ShortName { get; set; }
    }
}
