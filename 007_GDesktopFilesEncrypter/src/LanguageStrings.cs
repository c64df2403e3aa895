/*
 * Holds the UI texts as properties, each carrying a German text and an English default in
 * attributes, and LanguageFactory.FillInstance sets them using Prefix. A shared instance is
 * created on first use of Instance and refilled when G.CurrentLanguageChanged fires, after which
 * PropertyChanged is raised for each property so bound controls show the new language.
 */
using System;
using System.Linq;
using System.ComponentModel;
using AbSettings;
using System.Reflection;

namespace GDesktopFilesEncrypter
{
    /// <summary>
    /// This class contains the language specific strings for instance main window messages etc.
    /// You should add and use strings from this class in your application always.
    /// This class also serves as binding source for the languages.
    /// </summary>
    public class LanguageStrings : INotifyPropertyChanged
    {
        public new event PropertyChangedEventHandler PropertyChanged;

        #region Properties start here

        /// <summary>
        /// Both {0} placeholders take the same single string.Format argument.
        /// </summary>
        [German("Die Anwendung {0} läuft noch. Wollen Sie diese beenden und {0} erneut öffnen?")]
        [DefaultValue("The application {0} is running. Do you want to terminate it and open {0} again?")]
        public string IsRunning { get; set; }

        [German("Index-Dateien entschlüsseln")]
        [DefaultValue("Decrypting Index Files")]
        public string ProgramTitle_Decrypt { get; set; }

        [German("Index-Dateien verschlüsseln")]
        [DefaultValue("Encrypting Index Files")]
        public string ProgramTitle_Encrypt { get; set; }

        [German("Bitte warten Sie während die Index-Dateien verschlüsselt werden. Dies kann einige Minuten dauern.")]
        [DefaultValue("Please wait while files are encrypted. This may take some minutes.")]
        public string Desc { get; set; }

        [German("Dateien verschlüsselt:")]
        [DefaultValue("Files encrypted:")]
        public string Encrypted { get; set; }

        [German("Dateien entschlüsselt:")]
        [DefaultValue("Files decrypted:")]
        public string Decrypted { get; set; }
        #endregion

        #region Sourecode

        /// <summary>
        /// Passed with this type to every FillInstance call.
        /// </summary>
        public const string Prefix = "GDesktopFilesEncrypter.";

        //used in xaml for language binding
        private static LanguageStrings mInstance = null;

        public static LanguageStrings Instance
        {
            get
            {
                // First access builds the instance through ResetInstance; the constructor already
                // stores it and subscribes to language changes, and this getter adds one more
                // handler that refills without raising PropertyChanged.
                if (mInstance == null)
                {
                    ResetInstance();
                    G.CurrentLanguageChanged += (d, e) => LanguageFactory.FillInstance(typeof(LanguageStrings), mInstance, Prefix);
                }
                return mInstance;
            }

            private set { mInstance = value; }
        }

        /// <summary>
        /// A field initializer, so it is filled before the constructor body; it holds public
        /// instance property names only, so the const Prefix and the static Instance are not in it.
        /// </summary>
        public string[] mProperties = typeof(LanguageStrings).GetProperties(BindingFlags.Public | BindingFlags.Instance).Select(item => item.Name).ToArray();
        
        public LanguageStrings()
        {
            LanguageFactory.FillInstance(typeof(LanguageStrings), this, Prefix);
            mInstance = this;
            // Each constructed instance stays subscribed to the static event, which refills its
            // texts and announces every property on each language change.
            G.CurrentLanguageChanged += (d, e) => 
            {
                LanguageFactory.FillInstance(typeof(LanguageStrings), this, Prefix);
                NotifyAllPropertyChanged();
            };
        }

        private static void ResetInstance()
        {
            // The constructor has already filled the new instance and set mInstance; the fill and
            // notification below then run on it.
            mInstance = new LanguageStrings();
            LanguageFactory.FillInstance(typeof(LanguageStrings), mInstance, Prefix);
            mInstance.NotifyAllPropertyChanged();
        }

        /// <summary>
        /// With no handler attached, nothing is raised.
        /// </summary>
        private void NotifyPropertyChanged(string info)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(info));
            }
        }

        /// <summary>
        /// This method calls NotifyPropertyChanged for all Properties
        /// </summary>
        private void NotifyAllPropertyChanged()
        {
            foreach (var pr in mProperties)
            {
                NotifyPropertyChanged(pr);
            }
        }
        #endregion
    }
}
