namespace AbLanguage.Model
{
    /// <summary>
    /// Handler of a language switch; receives the language now in use.
    /// </summary>
    public delegate void LanguageChangedHandler(LanguageMeta newLanguage);
}
