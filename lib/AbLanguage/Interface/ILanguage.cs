using AbLanguage.Model;

namespace AbLanguage.Interface
{
    /// <summary>
    /// The texts of a program in the language the user chose, and the news of a switch.
    /// </summary>
    public interface ILanguage
    {
        event LanguageChangedHandler LanguageChanged;

        bool IsGermanSelected { get; }

        string GetTranslation(string key);
    }
}
