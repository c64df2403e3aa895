using System;
using System.IO;
using System.Text.Json;

namespace AbRegistration
{
    /// <summary>
    /// The registration of the user on this PC, kept in %APPDATA%\Obrotia\Registration.json
    /// ({ "Email": "..." }) and shared by all programs of the maker.
    /// </summary>
    public static class AbRegistrationFacade
    {
        /// <summary>
        /// The e-mail address the user registered with, or null when nobody registered.
        /// </summary>
        public static string GetUserEmail()
        {
            var path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Obrotia", "Registration.json");
            if (!File.Exists(path))
            {
                return null;
            }

            using (var document = JsonDocument.Parse(File.ReadAllText(path)))
            {
                return document.RootElement.TryGetProperty("Email", out var email) ? email.GetString() : null;
            }
        }
    }
}
