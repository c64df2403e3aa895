namespace AbLanguage.Model
{
    /// <summary>
    /// One language a program offers: its culture name ("en", "de"), which is also its section
    /// in the language file, and the name shown to the user in that language.
    /// </summary>
    public class LanguageMeta
    {
        public LanguageMeta(string cultureName, string displayName)
        {
            CultureName = cultureName;
            DisplayName = displayName;
        }

        public string CultureName { get; }

        public string DisplayName { get; }

        public override string ToString()
        {
            return DisplayName;
        }
    }
}
