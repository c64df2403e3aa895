/*
 * Holds the program's on-screen texts as string properties. Each property carries its English text
 * in a DefaultValue attribute and its German text in a GermanAttribute. A shared instance is
 * filled through LanguageFactory.FillInstance, and its texts are copied into
 * AbSettings.G.Language.Entries under their property names. PropertyChanged is then raised for
 * every public property, and these steps repeat whenever AbSettings.G.CurrentLanguageChanged
 * fires. WriteLanguageFiles walks the same properties by reflection, fills empty texts from
 * DefaultValue and merges both attribute sets into the English and German language files.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.IO;
using System.Collections.Generic;
using System.IO.IsolatedStorage;
using Microsoft.Win32;
using AbSettings;
using AbSettingsKeeper;
using AbSettingsKeeper.Managers;
using AbGui;
using AbGui.Converters;
using AbFlexTrans;

namespace GoogleClean
{
    /// <summary>
    /// The auto-property setters below raise nothing, so a listener learns of new texts only when
    /// allPropertyChanged runs. That happens after construction, on a language change and at the
    /// end of a successful WriteLanguageFiles.
    /// </summary>
    public class Language :INotifyPropertyChanged
    {
        /// <summary>
        /// Every constructor call overwrites this field, not just the Instance getter, so the
        /// Language built most recently is the one Instance returns.
        /// </summary>
        private static Language _instance = null;

        #region INotifyPropertyChanged Members
        /// <summary>
        /// Raised only through NotifyPropertyChanged. Assigning a text property directly, even from
        /// FillInstance, sends no notification by itself.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;
        #endregion

        /// <summary>
        /// Has a getter only, so CanWrite is false and neither fillLanguageEntries nor
        /// WriteLanguageFiles touches it. Its name is still in m_properties, so it is notified with
        /// the rest. The value is read from C.VersionInfo on every access and is never stored here.
        /// </summary>
        public string VersionInfo { get { return C.VersionInfo; } }

        /// <summary>
        /// Returns the singleton instance of the language texts
        /// </summary>
        public static Language Instance
        {
            // On the first read this builds a Language, whose constructor already fills it and
            // assigns _instance, and then attaches one more CurrentLanguageChanged handler. That
            // extra handler refills and notifies but does not call fillLanguageEntries; the
            // handler the constructor attached does. Later reads return the stored object without
            // any further hookup.
            get
            {
                if (_instance == null)
                {
                    _instance =  new Language();
         
                    // The delegate reads the static field when the event fires rather than
                    // capturing an object, so it refills whatever _instance holds at that moment,
                    // including an instance a later constructor call put there.
                    AbSettings.G.CurrentLanguageChanged+= delegate(object d,EventArgs e) {
                        // Refill and notify run in that order, so listeners reading a text during
                        // the notification see the value for the new language.
                        LanguageFactory.FillInstance(typeof(Language), _instance);
                        _instance.allPropertyChanged();
                    };

                }
                return _instance;
            }
           private set{ _instance = value;}
        }

        /// <summary>
        /// Returns AbSettings.G.Language as it is at the moment of each read. Its type is not
        /// string, so the file writer and fillLanguageEntries skip it, but allPropertyChanged still
        /// raises a notification for it.
        /// </summary>
        public LanguageInfo LanguageInfo
        {
            get { return AbSettings.G.Language; }
        }
        /// <summary>
        /// Compares the whole lowered culture name, not a prefix. "EN" gives true, "en-US" becomes
        /// "en-us" and gives false, and a null or empty name gives false before any comparison.
        /// </summary>
        public bool IsEnglish()
        {
            // Both lines call GetLanguageShortLettersLowercase, and each call reads
            // AbSettings.G.Language afresh, so the guard and the comparison see the language as it
            // is at that moment.
            if (String.IsNullOrEmpty(GetLanguageShortLettersLowercase())) return false;
            return GetLanguageShortLettersLowercase() == "en";
        }
        /// <summary>
        /// Same rule as IsEnglish with "de": "DE" or "de" match, while a regional name such as
        /// "de-DE" lowers to "de-de" and does not.
        /// </summary>
        public bool IsGerman()
        {
            if (String.IsNullOrEmpty(GetLanguageShortLettersLowercase())) return false;
            return GetLanguageShortLettersLowercase() == "de";
        }

        /// <summary>
        /// Goes through Instance, so calling it before any Language exists builds one as a side
        /// effect. That includes filling it and attaching two change handlers.
        /// </summary>
        public static bool IsGermanStatic()
        {
            if (String.IsNullOrEmpty(Instance.GetLanguageShortLettersLowercase())) return false;
            return Instance.GetLanguageShortLettersLowercase() == "de";
        }

        /// <summary>
        /// Returns the language short letters of the currently selected Language or <code>null</code>, when there is no language set
        /// </summary>
        /// <returns></returns>
        public string GetLanguageShortLettersLowercase()
        {
            // Both null cases return null, not an empty string. Callers that concatenate the
            // result, such as GetBuyLink, then build names like "BuyLink_" with nothing after the
            // underscore.
            if (AbSettings.G.Language == null || AbSettings.G.Language.LanguageCultureName == null)
                return null;

            // The whole culture name is lowered with the current culture's rules and returned as
            // it is; nothing here cuts it to two letters. "de-AT" comes back as "de-at".
            return AbSettings.G.Language.LanguageCultureName.ToLower();
        }


        /// <summary>
        /// A field initializer, so it runs for each instance before the constructor body, and the
        /// names are ready when the constructor uses them. It holds every public instance property
        /// name, texts and non-texts alike (VersionInfo, LanguageInfo, HasManual). Reflection
        /// guarantees no order, so the order of notifications and file entries follows whatever
        /// GetProperties returns.
        /// </summary>
        private string[] m_properties = typeof(Language).GetProperties(System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance).Select((item) => item.Name).ToArray();

        /// <summary>
        /// The steps run in a fixed order. Properties are filled first, then copied into
        /// AbSettings.G.Language.Entries, and only then are listeners notified, so nothing is
        /// notified before the texts exist. Assigning _instance last makes this object the shared
        /// one even when it was built with new rather than through Instance.
        /// </summary>
        public Language()
        {
           LanguageFactory.FillInstance(typeof(Language),this);// fill the properties from the current language
           fillLanguageEntries();
           allPropertyChanged();
           _instance = this;
           // This handler captures this, so the event holds a reference to every Language ever
           // built, and each of them is refilled, re-registered and notified on every change.
           // Nothing in this class detaches it.
           AbSettings.G.CurrentLanguageChanged += delegate(object d, EventArgs e)
               {
                   LanguageFactory.FillInstance(typeof(Language), this);// fill the properties from the current language
                   fillLanguageEntries();
                   allPropertyChanged();
               };
        }
        #region Propery Changed implementation

        /// <summary>
        /// When no one has subscribed, the event is null and nothing is raised. The event argument
        /// carries only the property name, never the new value.
        /// </summary>
        private void NotifyPropertyChanged(string info)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(info));
            }
        }
        /// <summary>
        /// Raises one notification per name in m_properties. That includes properties that are not
        /// texts, such as HasManual, whose value is recomputed on read. A listener bound to one
        /// property therefore hears about every property in turn.
        /// </summary>
        private void allPropertyChanged()
        {
            foreach (var item in m_properties)
            {
                NotifyPropertyChanged(item);
            }
        }

        /// <summary>
        /// Hands the texts just filled to the current language under their property names, the
        /// properties WriteLanguageFiles collects, so that G.Language.GetEntry answers them in the
        /// chosen language although the program ships no language files. Nothing while no
        /// language is set.
        /// </summary>
        private void fillLanguageEntries()
        {
            // With no language set this returns before touching Entries. The instance keeps
            // whatever FillInstance put in its properties, but none of it is registered.
            if (AbSettings.G.Language == null)
                return;
            foreach (var item in m_properties)
            {
                // Uses the same filter as WriteLanguageFiles: string type and a setter.
                // VersionInfo is a string but has no setter, so it never enters Entries. Each
                // GetProperty call looks the property up by name again.
                if (typeof(Language).GetProperty(item).PropertyType == typeof(string) && typeof(Language).GetProperty(item).CanWrite)
                {
                    // The key is the property name, and the same key is written again on each
                    // language switch, carrying whatever value FillInstance left in the property,
                    // including null.
                    AbSettings.G.Language.Entries[item] = (string)typeof(Language).GetProperty(item).GetValue(this, null);
                }
            }
        }

        // Reads the default and German attribute texts and writes them into the language files
        public void WriteLanguageFiles(bool fromApplication=false)
        {
            // Any exception, whether from reading entries, reinitialising the manager or merging
            // files, is passed by message to G.log and rethrown by the bare throw with its stack
            // intact. allPropertyChanged at the end therefore runs only when everything succeeded.
            // A null AbSettings.G.Language makes the first GetEntry call throw and end up here.
            try
            {
                // Both collections are keyed by property name. Add would throw on a repeated key,
                // but a class cannot declare two properties with one name, so each key arrives
                // once.
                var EnglishAttributeEntries = new Dictionary<string, string>();
                var GermanAttributeEntries = new Dictionary<string, string>();
                // Iterates all public instance property names; the test below narrows them to
                // writable strings, so VersionInfo, LanguageInfo and HasManual fall through
                // without effect.
                foreach (var item in m_properties)
                {
                    // nur properties, die auch string sind und geschrieben werden können.
                    if (typeof(Language).GetProperty(item).PropertyType == typeof(string) && typeof(Language).GetProperty(item).CanWrite)
                    {
                        // Overwrites the property with the current language's entry for its name
                        // before anything else. The empty check further down therefore judges the
                        // language's text, not the value FillInstance left.
                        typeof(Language).GetProperty(item).SetValue(this, AbSettings.G.Language.GetEntry(item), null);
                        // This sits inside the loop, so with fromApplication false a new
                        // SettingsKeeper is built and the language manager reinitialised once for
                        // each writable string property, not once per call. Passing true skips the
                        // block entirely.
                        if (!fromApplication) {
                            LanguageManager.InitializeLanguageManager(new SettingsKeeper(ManagerType.XML, G.S.AppName, true));
                            LanguageManager.Instance.GetSupportedLanguages();
                        }

                        // Reads back the value just set, so languageText is exactly what GetEntry
                        // returned for this name.
                        string languageText = (string)typeof(Language).GetProperty(item).GetValue(this, null);
                        // The false argument means only attributes declared on this very property
                        // are found, with nothing inherited.
                        object[] defaultValueAttributes = typeof(Language).GetProperty(item).GetCustomAttributes(typeof(System.ComponentModel.DefaultValueAttribute), false);
                        object[] germanAttributes = typeof(Language).GetProperty(item).GetCustomAttributes(typeof(AbSettings.GermanAttribute), false);
                        // Only a property with exactly one DefaultValue gets a fallback and an
                        // English entry. A property without one keeps whatever GetEntry returned
                        // and is left out of the English file.
                        if (defaultValueAttributes.Length == 1) {
                            // The cast assumes the attribute holds a string. Every DefaultValue in
                            // this class is a string literal, so it holds here.
                            string defaultValue = (string)(((DefaultValueAttribute)defaultValueAttributes[0]).Value);
                            // For example, if the language has no text for Beispiel, the log names
                            // Beispiel and the property becomes "Beispiel" from its DefaultValue.
                            // Properties whose DefaultValue is itself empty, such as
                            // Title_CleanIndex, are logged on every run and stay empty.
                            if (String.IsNullOrEmpty(languageText)) { 
                                G.log(String.Format("PROPERTY {0} NOT SET! Replacing with DefaultValue {1}", item, defaultValue));
                                typeof(Language).GetProperty(item).SetValue(this, defaultValue, null);
                            }
                            // Added whether or not the fallback fired, so the English collection
                            // holds every DefaultValue text, not just the replaced ones.
                            EnglishAttributeEntries.Add(item,(string)(((DefaultValueAttribute)defaultValueAttributes[0]).Value));
                        }
                        // The German text is collected separately from the DefaultValue branch.
                        // This loop never puts a German text into the property itself; it only
                        // goes to the German file.
                        if (germanAttributes.Length == 1) {
                            GermanAttributeEntries.Add(item, ((GermanAttribute)(germanAttributes[0])).Value);
                        }
                    }
                }
                // Runs once after the loop with both collections. Either may be empty, in which
                // case that language's file is left alone.
                writeAttributeValuesToLangFiles(EnglishAttributeEntries, GermanAttributeEntries);
            }
            catch (Exception ex)
            {
                G.log(ex.Message);
                throw;
            }
           // Outside the try block, so listeners hear about the refreshed texts only when no
           // exception was thrown.
           allPropertyChanged();
        }

        /// <summary>
        /// Merges each collection into its language file. Keys whose lowered name ends in
        /// "nochange" or "immutable" are added only when the file's entry for them is empty; every
        /// other key is overwritten with the attribute text. No property name in this class ends
        /// that way, so each entry here takes the overwrite branch.
        /// </summary>
        private void writeAttributeValuesToLangFiles(Dictionary<string, string> EnglishAttributeEntries, Dictionary<string, string> GermanAttributeEntries)
        {
            // BASE Sprache
            var BaseFileName = Path.Combine(Directory.GetCurrentDirectory() + @"\lang\default.lang");
            // Path.Combine with a single argument returns it unchanged, so the path is the current
            // directory with the lang\default.lang suffix appended. The English file is merged
            // only when the collection has entries and that file exists. If the file is missing,
            // nothing is written and no error is raised.
            if (EnglishAttributeEntries.Count > 0 && File.Exists(BaseFileName))
            {
                // Loads the file from the same concatenated string rather than from BaseFileName;
                // the two are equal.
                LanguageInfo LivingEnglish = AbFlexTrans.AbFlexTrans.LoadFromFile(Directory.GetCurrentDirectory() + @"\lang\default.lang");
                foreach (var item in EnglishAttributeEntries)
                {
                    // ToLower makes the suffix test ignore case, so a key ending in "NoChange" or
                    // "Immutable" also counts.
                    if (item.Key.ToLower().EndsWith("nochange") || item.Key.ToLower().EndsWith("immutable"))
                    {
                        // For a protected key, a non-empty text already in the file is kept and
                        // the attribute text is ignored.
                        if (String.IsNullOrEmpty(LivingEnglish.GetEntry(item.Key)))
                        {
                            LivingEnglish.Entries.Add(item.Key, item.Value);
                        }
                    }
                    else LivingEnglish.Entries[item.Key] = item.Value;
                }
                // The merged result goes to "../../default.lang", which resolves against the
                // current directory two levels up. The lang\default.lang file that was read is not
                // written, so it still holds its old contents on the next run.
                AbFlexTrans.AbFlexTrans.WriteToFile(LivingEnglish, "../../default.lang");
            }
            // De Sprache
            var GermanFileName = Path.Combine(Directory.GetCurrentDirectory() + @"\lang\de.lang");
            // The German merge mirrors the English one, with the same suffix rule. It reads
            // lang\de.lang under the current directory and writes the result to "../../de.lang"
            // relative to it.
            if (GermanAttributeEntries.Count > 0  && File.Exists(GermanFileName)){
                LanguageInfo LivingGerman = AbFlexTrans.AbFlexTrans.LoadFromFile(Directory.GetCurrentDirectory() + @"\lang\de.lang");
                foreach (var item in GermanAttributeEntries)
                {
                    // The same case-insensitive suffix test as for English, so a key protected in
                    // one file is protected in the other.
                    if (item.Key.ToLower().EndsWith("nochange") || item.Key.ToLower().EndsWith("immutable"))
                    {
                        if (String.IsNullOrEmpty(LivingGerman.GetEntry(item.Key)))
                        {
                            LivingGerman.Entries.Add(item.Key, item.Value);
                        }
                    }
                    else LivingGerman.Entries[item.Key] = item.Value;
                }
                // As with the English file, the written path differs from the path read, so
                // lang\de.lang keeps its previous contents.
                AbFlexTrans.AbFlexTrans.WriteToFile(LivingGerman, "../../de.lang");
            }

        }

        #endregion

        /// <summary>
        /// A static constructor runs once, before the first instance is built or any static member
        /// such as Instance is read. The converter therefore points at this type before any text is
        /// filled.
        /// </summary>
        static Language()
        {
            StringToLocalizedStringFormatConverter.DefaultLanguageTypeToApplyToConversions = typeof(Language);
        }

        #region current language entries
        /// <summary>
        /// Every text from here on is a public auto-property with a setter, which is what the
        /// reflection filters require. The property name is the key for GetEntry, for Entries and
        /// for both files, so renaming a property leaves existing file entries under the old name
        /// unread.
        /// </summary>
        [GermanAttribute("Ich nutze CCFinder, um kostenlose und frei nutzbare Bilder herunterladen - und es funktioniert super :-)")]
        [DefaultValue("I use CCFinder to download pictures that are free to use - and it works great :-)")]
        public string SocialBalloon_MessageFreePictures { get; set; }

        /// <summary>
        /// Its German and English attributes differ in wording. Each file receives its own
        /// attribute as written.
        /// </summary>
        [GermanAttribute("Frei nutzbare Bilder")]
        [DefaultValue("Free-to-use pictures")]
        public string SocialBalloon_Title { get; set; }

        /// <summary>
        /// One plain title with no placeholder, so it can be shown without formatting.
        /// </summary>
        [GermanAttribute("Update verfügbar!")]
        [DefaultValue("Update available!")]
        public string UpdateAvailable { get; set; }

        /// <summary>
        /// The number 30 is written into both texts. No value in this class ties it to anything
        /// else, so changing one language's text does not change the other.
        /// </summary>
        [GermanAttribute("Die 30 Tage der Testversion sind abgelaufen. Bitte kaufe das Programm, wenn Du es weiter verwenden willst.")]
        [DefaultValue("Sorry, the 30 days test period is up. Please buy the full version if you would like to continue using it.")]
        public string Sorry30daysUp { get; set;  }

        /// <summary>
        /// Has the same texts as Manual below but a separate key. Each gets its own file entry, so
        /// editing one text leaves the other as it was.
        /// </summary>
        [GermanAttribute("Handbuch")]
        [DefaultValue("Manual")]
        public string MainWindow_Manual { get; set;  }

        [GermanAttribute("Handbuch")]
        [DefaultValue("Manual")]
        public string Manual { get; set;  }

        /// <summary>
        /// Same texts as SettingsView_Title further down, stored under a different key.
        /// </summary>
        [GermanAttribute("Einstellungen")]
        [DefaultValue("Settings")]
        public string MainWindow_Settings { get; set;  }

        /// <summary>
        /// Its German word also serves as both texts of GoogleStreetviewPreviousStep, which is a
        /// separate key.
        /// </summary>
        [GermanAttribute("Zurück")]
        [DefaultValue("Back")]
        public string MainWindow_Back { get; set;  }

        [GermanAttribute("Minimieren")]
        [DefaultValue("Minimize")]
        public string MainWindow_Minimize { get; set;  }
        
        [GermanAttribute("Schließen")]
        [DefaultValue("Close")]
        public string MainWindow_Close { get; set;  }

        /// <summary>
        /// The message box button captions are separate keys, so translating one leaves the others
        /// unchanged.
        /// </summary>
        [GermanAttribute("Ja")]
        [DefaultValue("Yes")]
        public string MsgBox_Yes { get; set;  }
        
        [GermanAttribute("Nein")]
        [DefaultValue("No")]
        public string MsgBox_No { get; set;  }
        
        /// <summary>
        /// Both attributes hold the same text, so both language files carry it unchanged.
        /// </summary>
        [GermanAttribute("OK")]
        [DefaultValue("OK")]
        public string MsgBox_OK { get; set;  }
        
        [GermanAttribute("Abbrechen")]
        [DefaultValue("Cancel")]
        public string MsgBox_Cancel { get; set;  }
        
        /// <summary>
        /// Unlike the other captions, this one names an action rather than an answer; it too is a
        /// plain text with no placeholder.
        /// </summary>
        [GermanAttribute("Deaktivieren")]
        [DefaultValue("Deactivate")]
        public string MsgBox_Deactivate { get; set;  }

        /// <summary>
        /// A sentence with no trailing period in either language; the files keep the text exactly
        /// as written.
        /// </summary>
        [GermanAttribute("Diese Warnung in Zukunft nicht anzeigen")]
        [DefaultValue("Do not show this warning again")]
        public string MsgBox_DoNotShowAgain { get; set;  }
        
        /// <summary>
        /// A single-word heading with a key that is a plain English word; the key is what lookups
        /// and files use.
        /// </summary>
        [GermanAttribute("Achtung")]
        [DefaultValue("Attention")]
        public string Attention { get;set;  }

        /// <summary>
        /// Duplicates MainWindow_Settings in both languages under another key.
        /// </summary>
        [GermanAttribute("Einstellungen")]
        [DefaultValue("Settings")]
        public string SettingsView_Title { get; set;  }

        [GermanAttribute("Sprache")]
        [DefaultValue("Language")]
        public string SettingsView_Language { get; set;  }

        /// <summary>
        /// The German says "now search", while the English has no "now". Each file takes its
        /// attribute as written.
        /// </summary>
        [GermanAttribute("Jetzt nach Updates suchen")]
        [DefaultValue("Search for update")]
        public string SettingsView_CheckForUpdates { get; set;  }

        [GermanAttribute("Automatisch Updates suchen")]
        [DefaultValue("Automatically find updates")]
        public string SettingsView_AutomaticallyLookForUpdates { get; set;  }

        /// <summary>
        /// A text key literally named Empty. It is the key "Empty" in Entries and the files and has
        /// nothing to do with string.Empty.
        /// </summary>
        [GermanAttribute("Leer")]
        [DefaultValue("Empty")]
        public string Empty { get; set;  }

        [GermanAttribute("Fehler")]
        [DefaultValue("Error")]
        public string Error { get; set;  }

        /// <summary>
        /// The English and German texts differ in tone; each is stored under this one key in its
        /// own file.
        /// </summary>
        [GermanAttribute("Ein Fehler ist aufgetreten")]
        [DefaultValue("An unforeseen error occurred")]
        public string ErrorHappened { get; set;  }

        /// <summary>
        /// Holds a question; nothing in this class turns its answer into an action.
        /// </summary>
        [GermanAttribute("Update verfügbar. Programm schließen und installieren?")]
        [DefaultValue("Update available. Close program and install now?")]
        public string UpdateNowMessage { get; set;  }

        /// <summary>
        /// Both attributes carry the same German word, so the English file also gets that word as
        /// its text.
        /// </summary>
        [GermanAttribute("Beispiel")]
        [DefaultValue("Beispiel")]
        public string Beispiel { get; set;  }

        /// <summary>
        /// Both texts contain one {0} placeholder. Passing the text to String.Format needs at least
        /// one argument, otherwise a FormatException is thrown, and a translation must keep the
        /// {0}.
        /// </summary>
        [GermanAttribute("Die Update URL {0} ist momentan nicht erreichbar.")]
        [DefaultValue("Update URL {0} is not reachable at the moment")]
        public string UpdateUrlNotReachable { get; set;  }

        [GermanAttribute("Es wurde kein Update gefunden.")]
        [DefaultValue("No update was found.")]
        public string UpdateBalloon_NoUpdateFound { get; set;  }

        /// <summary>
        /// Long sentence whose two language versions are kept independently under this key.
        /// </summary>
        [GermanAttribute("Das Handbuch konnte nicht geöffnet werden, da kein Programm zum Öffnen für PDF-Dateien gefunden wurde.")]
        [DefaultValue("The manual could not be opened because no application has been found to view PDF files.")]
        public string NoAppForManualWarning { get; set;  }

        /// <summary>
        /// The German says "Start" and the English "Home"; each file takes its own attribute.
        /// </summary>
        [GermanAttribute("Start")]
        [DefaultValue("Home")]
        public string TabStart { get; set;  }

        /// <summary>
        /// Tab captions start here. Several have the same text in both attributes, and that text
        /// then appears identically in both files.
        /// </summary>
        [GermanAttribute("Google-Cookies")]
        [DefaultValue("Google Cookies")]
        public string TabCookies { get; set;  }

        [GermanAttribute("YouTube-Cookies")]
        [DefaultValue("YouTube Cookies")]
        public string TabYoutube { get; set;  }

        [GermanAttribute("Google Analytics")]
        [DefaultValue("Google Analytics")]
        public string TabAnalytics { get; set;  }

        /// <summary>
        /// The TabChrome and TabChromeCleaning captions differ only in their last word.
        /// </summary>
        [GermanAttribute("Google Chrome-Sicherheitseinstellungen")]
        [DefaultValue("Google Chrome Security Settings")]
        public string TabChrome { get; set;  }

        [GermanAttribute("Google Chrome-Reinigungsoptionen")]
        [DefaultValue("Google Chrome Cleaning Options")]
        public string TabChromeCleaning { get; set;  }

        /// <summary>
        /// Identical in both attributes, like the other product-name captions nearby.
        /// </summary>
        [GermanAttribute("Google Toolbar")]
        [DefaultValue("Google Toolbar")]
        public string TabToolbar { get; set;  }

        [GermanAttribute("Google Desktop")]
        [DefaultValue("Google Desktop")]
        public string TabDesktop { get; set;  }

        [GermanAttribute("Google Earth")]
        [DefaultValue("Google Earth")]
        public string TabEarth { get; set;  }

        [GermanAttribute("Google Picasa")]
        [DefaultValue("Google Picasa")]
        public string TabPicasa { get; set;  }

        [GermanAttribute("Google Updater")]
        [DefaultValue("Google Updater")]
        public string TabUpdater { get; set;  }

        /// <summary>
        /// The English text here and the German texts written as product names are equal, so the
        /// two files hold the same string.
        /// </summary>
        [GermanAttribute("Google StreetView")]
        [DefaultValue("Google StreetView")]
        public string TabStreetView { get; set;  }
        
        /// <summary>
        /// The German speaks of a deletion request, the English of a delete form. Each file takes
        /// its attribute.
        /// </summary>
        [GermanAttribute("Google Löschantrag")]
        [DefaultValue("Google Delete Form")]
        public string TabSearch { get; set;  }

        /// <summary>
        /// Short heading. Information and Important further down are separate keys with their own
        /// texts.
        /// </summary>
        [GermanAttribute("Hinweis")]
        [DefaultValue("Notice")]
        public string Notice { get; set;  }

        /// <summary>
        /// The progress texts share the Progress_ prefix but are separate keys, each filled and
        /// notified on its own.
        /// </summary>
        [GermanAttribute("Bitte warten...")]
        [DefaultValue("Please wait...")]
        public string Progress_Msg { get; set;  }

        [GermanAttribute("Daten werden geladen")]
        [DefaultValue("Loading data")]
        public string Progress_Title_LoadData { get; set;  }

        [GermanAttribute("Aktion wird ausgeführt")]
        [DefaultValue("Performing action")]
        public string Progress_Title_PerformAction { get; set;  }

        /// <summary>
        /// Same meaning as CleanAll and OptimizeAllSecuritySettings but worded differently, under
        /// its own key.
        /// </summary>
        [GermanAttribute("Alles optimieren")]
        [DefaultValue("Optimize all")]
        public string OptimizeAll { get; set;  }

        /// <summary>
        /// Plain caption with no placeholder, unlike the Buy texts near the end, which carry %1.
        /// </summary>
        [GermanAttribute("Vollversion bestellen")]
        [DefaultValue("Get Full Version")]
        public string GetFullVersion { get; set;  }

        /// <summary>
        /// Its texts are the generic word for warning, stored under a key that names the browser
        /// dialog.
        /// </summary>
        [GermanAttribute("Warnung")]
        [DefaultValue("Warning")]
        public string CloseBrowserWarningTitle { get; set;  }

        /// <summary>
        /// A long sentence; both versions travel through the file merge unchanged.
        /// </summary>
        [GermanAttribute("Falls Du geöffnete Browser ignorierst, kann das Programm die Einstellungen dieser Browser nicht optimieren und keine Reinigungsarbeiten für die entsprechenden Browser durchführen.")]
        [DefaultValue("If you ignore running browsers the program will not be able to handle the settings or perform clean up tasks for those browsers.")]
        public string CloseBrowserWarningDesc { get; set;  }

        /// <summary>
        /// The English title is hyphenated differently from the German; both are stored exactly as
        /// written.
        /// </summary>
        [GermanAttribute("Synchronisierung der Einstellungen aktiv")]
        [DefaultValue("Preference-Synchronisation active")]
        public string GoogleChromePreferencesSyncWarningTitle { get; set;  }

        /// <summary>
        /// The longest group of texts so far; both versions end in a question.
        /// </summary>
        [GermanAttribute("Die Synchronisierung der Einstellungen von Google Chrome ist aktiv. Eine Optimierung der Einstellungen von Google Chrome ist nicht möglich, da die Einstellungen beim Start wieder überschrieben werden. Möchtest Du die Synchronisierung der Einstellungen deaktivieren, damit die Änderungen übernommen werden?")]
        [DefaultValue("The Google Chrome preferences synchronisation is activated. Setting the preferences to the suggested values is not possible, because the preferences will be overwritten by the synchronisation process. Do you want to deactivate the preferences synchronisation?")]
        public string GoogleChromePreferencesSyncWarning { get; set;  }

        /// <summary>
        /// The English DefaultValue ends in a trailing space, which is part of the text and is
        /// written into the English file with it.
        /// </summary>
        [GermanAttribute("Sicherheitsempfehlungen")]
        [DefaultValue("Security Suggestions ")]
        public string TabGoogleCleanSettings { get; set;  }

        /// <summary>
        /// The TabLanguage caption and TabLanguageDescription below form a pair of separate keys.
        /// </summary>
        [GermanAttribute("Sprache einstellen")]
        [DefaultValue("Set Language")]
        public string TabLanguage { get; set;  }

        [GermanAttribute("Allgemeine Einstellungen")]
        [DefaultValue("General Settings")]
        public string TabGeneralSettings { get; set;  }

        /// <summary>
        /// Both texts end with a colon, so the version number shown beside them is not part of this
        /// text.
        /// </summary>
        [GermanAttribute("Installierte Version:")]
        [DefaultValue("Installed version:")]
        public string InstalledVersion { get; set;  }

        /// <summary>
        /// UpdateContainerTitle and UpdateContainerTitle2 differ in both languages and are separate
        /// keys.
        /// </summary>
        [GermanAttribute("Software-Updates")]
        [DefaultValue("Software Updates")]
        public string UpdateContainerTitle { get; set;  }

        [GermanAttribute("Software-Updates suchen")]
        [DefaultValue("Search Software Updates")]
        public string UpdateContainerTitle2 { get; set;  }

        [GermanAttribute("Hier kannst Du die Einstellungen für automatische Updates vornehmen und direkt prüfen, ob Updates existieren.")]
        [DefaultValue("Here you can configure the settings for automatic updates and start to check for existing updates.")]
        public string UpdateContainerDescription { get; set;  }

        /// <summary>
        /// The German text equals that of TabGoogleCleanSettings, while the English text differs.
        /// Only the English file shows a difference between the two keys.
        /// </summary>
        [GermanAttribute("Sicherheitsempfehlungen")]
        [DefaultValue("AntiSpy Security Suggestions")]
        public string AntiSpySecuritySuggestions { get; set;  }

        /// <summary>
        /// Same texts as SuggestSettingsTitle below, under another key.
        /// </summary>
        [GermanAttribute("Sicherheitsempfehlungen zurücksetzen")]
        [DefaultValue("Reset Security Suggestions")]
        public string ResetPreferencesButton { get; set;  }

        [GermanAttribute("Bitte wähle Deine bevorzugte Sprache in der Liste aus.")]
        [DefaultValue("Please choose your preferred language from the list.")]
        public string TabLanguageDescription { get; set;  }

        [GermanAttribute("Informationen zu den Sicherheitsempfehlungen")]
        [DefaultValue("Security Suggestions Explanation")]
        public string SettingsExplanationTitle { get; set;  }

        /// <summary>
        /// Long explanation; both versions pass through the merge unchanged.
        /// </summary>
        [GermanAttribute("Auf der linken Seite siehst Du eine Liste mit Empfehlungen zu den Browsereinstellungen. Du kannst die Empfehlungen nach Deinen Wünschen anpassen. Da die Empfehlungen Grundlage für viele Browsereinstellungen sind, sollten sie mit Bedacht gewählt werden. Angepasste Empfehlungen sind gelb gekennzeichnet, ursprüngliche Empfehlungen kannst Du an der grünen Farbe erkennen.")]
        [DefaultValue("On the left side you find a list with browser settings suggestions. You can adjust the suggestions as you like. Because the suggestions are crucial for many browser settings, you should take care when changing them. User specific suggestions are marked yellow, initial suggestions are marked green.")]
        public string SettingsExplanationDescription { get; set;  }

        /// <summary>
        /// A short question with no placeholder.
        /// </summary>
        [GermanAttribute("Fehlt eine Sprache?")]
        [DefaultValue("Language missing?")]
        public string SettingsLanguageMissing { get; set;  }

        /// <summary>
        /// LogFilesTitle and LogFilesTitle2 differ in wording and are separate keys.
        /// </summary>
        [GermanAttribute("Logdateien")]
        [DefaultValue("Log Files")]
        public string LogFilesTitle { get; set;  }

        [GermanAttribute("Logdateien anzeigen")]
        [DefaultValue("Show Log Files")]
        public string LogFilesTitle2 { get; set;  }

        /// <summary>
        /// Long description; the two versions are kept independently.
        /// </summary>
        [GermanAttribute("Logdateien enthalten Meldungen, die bei Fehlern auf die Fehlerquelle hinweisen können. Diese Dateien werden in einem Systemverzeichnis aufbewahrt, welches durch den unten stehenden Button angezeigt werden kann.")]
        [DefaultValue("Log files contain messages which can be helpful for solving software problems. These files are saved in a system folder, which can be showed, when pressing the lower button.")]
        public string LogFilesDescription { get; set;  }

        [GermanAttribute("Verzeichnis mit Logdateien anzeigen")]
        [DefaultValue("Show log files folder")]
        public string LogFilesButton { get; set;  }

        /// <summary>
        /// A message sentence with no placeholder in either language.
        /// </summary>
        [GermanAttribute("Danke für Deine Hilfe. Wir werden versuchen, eventuell auftretende Probleme mit Hilfe Deiner Logdaten zu analysieren und zu beheben.")]
        [DefaultValue("Thanks for your help. We will try to find and fix problems that our software might have on your system.")]
        public string ThanksForLogs { get; set;  }

        /// <summary>
        /// Both texts end with ": " including a space, which is kept in the files so a value can
        /// follow without extra spacing.
        /// </summary>
        [GermanAttribute("Standardwert für diese Einstellung: ")]
        [DefaultValue("Default value for this setting: ")]
        public string DefaultSetting { get; set;  }

        /// <summary>
        /// A one-word caption under a generic key.
        /// </summary>
        [GermanAttribute("Optionen")]
        [DefaultValue("Options")]
        public string Options { get; set;  }

        [GermanAttribute("Sicherheitsempfehlungen zurücksetzen")]
        [DefaultValue("Reset Security Suggestions")]
        public string SuggestSettingsTitle { get; set;  }

        /// <summary>
        /// Long description. Its German and English versions make the same three points in the same
        /// order.
        /// </summary>
        [GermanAttribute("Du kannst die Sicherheitsempfehlungen für alle Einstellungen auf der linken Seite auf die Standardwerte zurücksetzen. Von Dir geänderte Einstellungen an den Sicherheitsempfehlungen gehen verloren. Das Zurücksetzen ändert nicht die aktuellen Einstellungen am Browser.")]
        [DefaultValue("You can reset the security suggestions for all settings on the left side. Any security suggestion change by you will be lost. The reset will not change current settings of the browser.")]
        public string SuggestSettingsDescription { get; set;  }

        [GermanAttribute("Jetzt zurücksetzen")]
        [DefaultValue("Reset now")]
        public string SuggestSettingsButton { get; set;  }

        /// <summary>
        /// The German "Dialoge" and the English "Dialogues" are both single words.
        /// </summary>
        [GermanAttribute("Dialoge")]
        [DefaultValue("Dialogues")]
        public string TabDialogContainer { get; set;  }

        [GermanAttribute("Dialoge ein- und ausblenden")]
        [DefaultValue("Show or hide dialogues")]
        public string DialogContainerTitle { get; set;  }

        [GermanAttribute("Hier kannst Du deaktivierte/ausgeblendete Dialoge wieder aktivieren.")]
        [DefaultValue("Here you can enable disabled/hidden dialogues again.")]
        public string DialogContainerDescription { get; set;  }

        /// <summary>
        /// The key name is an abbreviation; the texts spell out what it stands for only in wording,
        /// not in the key.
        /// </summary>
        [GermanAttribute("Warnung für Google Chrome Einstellungssynchronsierung anzeigen")]
        [DefaultValue("Show Google Chrome Preference Synchronisation Warning")]
        public string GCPSTitle { get; set;  }

        /// <summary>
        /// The German and English versions describe the same flow in slightly different words.
        /// </summary>
        [GermanAttribute("Der Einstellungsassistent hilft Dir GClean nach Deinen Wünschen anzupassen. Im Rahmen des Einstellungsassistenten kannst Du Fragen beantworten, welche dann Änderungen der Sicherheitsempfehlungen bewirken. Du kannst die Änderungen aber jederzeit wieder zurücksetzen.")]
        [DefaultValue("The Settings Wizard helps you to adapt GClean to your needs. In the context of the Setting Wizard you can answer on question which then will affect the security suggestions. You will be able to reset the security suggestions at any time.")]
        public string SettingsWizardDescription { get; set;  }

        /// <summary>
        /// SettingsWizardButton and SettingsWizardTitle2 have the same texts under separate keys.
        /// </summary>
        [GermanAttribute("Einstellungsassistent starten")]
        [DefaultValue("Start Settings Wizard")]
        public string SettingsWizardButton { get; set;  }

        [GermanAttribute("Einstellungsassistent starten")]
        [DefaultValue("Start Settings Wizard")]
        public string SettingsWizardTitle2 { get; set;  }

        [GermanAttribute("Einstellungsassistent")]
        [DefaultValue("Settings Wizard")]
        public string SettingsWizard { get; set;  }

        [GermanAttribute("GClean anpassen")]
        [DefaultValue("Tune GClean")]
        public string SettingsWizardTitle { get; set;  }

        /// <summary>
        /// The German numbers the questions while the English numbers parts; Part1 and Part2 are
        /// separate keys.
        /// </summary>
        [GermanAttribute("GClean anpassen - Frage Nr. 1")]
        [DefaultValue("Tune GClean - Part 1")]
        public string SettingsWizardTitlePart1 {get; set;  }

        [GermanAttribute("GClean anpassen - Frage Nr. 2")]
        [DefaultValue("Tune GClean - Part 2")]
        public string SettingsWizardTitlePart2 {get; set;  }

        [GermanAttribute("Danke!")]
        [DefaultValue("Thank you!")]
        public string SettingsWizardTitleLast { get; set;  }

        /// <summary>
        /// The key starts with SettingWizard, without the s used by the SettingsWizard keys.
        /// Lookups must use each spelling exactly as declared.
        /// </summary>
        [GermanAttribute("Diese Meldung nicht wieder anzeigen.")]
        [DefaultValue("Don't show this message again.")]
        public string SettingWizardDontShowAgain { get; set;  }

        [GermanAttribute("Fragen beantworten")]
        [DefaultValue("Let's answer the questions")]
        public string SettingWizardStartWizardButton { get; set;  }

        /// <summary>
        /// The SettingWizardLast texts come as a button caption plus two descriptions, each its own
        /// key.
        /// </summary>
        [GermanAttribute("Einstellungen speichern und schließen")]
        [DefaultValue("Save settings and close")]
        public string SettingWizardLastButton { get; set;  }

        [GermanAttribute("Die Befragung beenden und alle Einstellungen speichern.")]
        [DefaultValue("Leave the wizard and let GClean use the new settings")]
        public string SettingWizardLastDescription2 { get; set;  }

        /// <summary>
        /// Exit caption and its description form a pair of separate keys.
        /// </summary>
        [GermanAttribute("Einstellungsassistenten schließen")]
        [DefaultValue("Close Setting Wizard")]
        public string SettingWizardExit { get; set;  }

        [GermanAttribute("Schließt den Einstellungsassistenten und verwirft alle Änderungen.")]
        [DefaultValue("Closes the Setting Wizard and discard changes.")]
        public string SettingWizardExitDescription { get; set;  }

        /// <summary>
        /// The German and English versions are ordered differently: the German asks first, the
        /// English explains first.
        /// </summary>
        [GermanAttribute("Bitte beantworte zwei kurze Fragen. Damit hilst Du GClean die Einstellungen an Deine Bedürfnisse anzupassen.")]
        [DefaultValue("GClean can set your browsers security settings to match your needs. Please answer two short questions to customize GClean.")]
        public string SettingWizardAnswer { get; set;  }

        [GermanAttribute("Am Ende des Einstellungsassistenten kannst Du sich entscheiden, ob Du die getroffenen Einstellungen speichern möchtest.")]
        [DefaultValue("At the end of the Settings Wizard you can decide if you want to keep the chosen settings or not.")]
        public string SettingWizardSaveNotice { get; set;  }

        [GermanAttribute("Vielen Dank, dass Du die Fragen beantwortet hast. Die folgende Auswahl wurde getroffen:")]
        [DefaultValue("Thank you for answering the questions. The following settings have been chosen:")]
        public string SettingWizardLastDescription { get; set;  }

        /// <summary>
        /// A question whose two answers follow as separate button and description keys.
        /// </summary>
        [GermanAttribute("GClean kann Passwörter löschen, die von Deinem Browser gespeichert wurden. Möchtest Du, dass GClean Passwörter löscht?")]
        [DefaultValue("GClean can delete passwords which are saved by your browser. Do you want your passwords to be cleaned or do you want to keep them?")]
        public string SettingsWizardSavePasswordsQuestion { get; set;  }

        [GermanAttribute("Passwörter nicht löschen")]
        [DefaultValue("Keep Passwords")]
        public string SettingsWizardKeepPasswordsButton { get; set;  }

        [GermanAttribute("Passwörter löschen")]
        [DefaultValue("Clean Passwords")]
        public string SettingsWizardDeletePasswordsButton { get; set;  }

        [GermanAttribute("GClean wird Deine im Browser gespeicherten Passwörter nicht löschen.")]
        [DefaultValue("GClean won't clean your browser passwords.")]
        public string SettingsWizardKeepPasswordsDescription { get; set;  }

        [GermanAttribute("GClean wird Deine im Browser gespeicherten Passwörter löschen, wenn Du Deinen Browser reinigst.")]
        [DefaultValue("GClean will also clean your passwords when you clean your surfing traces.")]
        public string SettingsWizardDeletePasswordsDescription { get; set;  }

        /// <summary>
        /// The German speaks of the computer, the English of the Windows account; each file keeps
        /// its own wording.
        /// </summary>
        [GermanAttribute("Bitte wähle aus, ob Du Deinen Computer alleine benutzt oder ob Du Deinen Computer mit anderen Personen teilst:")]
        [DefaultValue("Please tell GClean if you are using your Windows account alone or if you share your Windows account with other persons:")]
        public string SettingsWizardFormDataQuestion { get; set;  }

        [GermanAttribute("Ich nutze meinen Computer alleine")]
        [DefaultValue("I am the only user")]
        public string SettingsWizardFormDataAloneButton { get; set;  }

        [GermanAttribute("Ich teile meinen Computer")]
        [DefaultValue("I am not the only user")]
        public string SettingsWizardFormDataNotAloneButton { get; set;  }

        [GermanAttribute("Wähle diese Option, wenn nur Du Deinen Computer benutzt.")]
        [DefaultValue("Choose this option if you are the only person that has access to your Windows account.")]
        public string SettingsWizardFormDataAloneDescription { get; set;  }

        [GermanAttribute("Wähle diese Option, wenn auch andere Personen Deinen Computer benutzen.")]
        [DefaultValue("Choose this option if you are not the only user that has access to your Windows account.")]
        public string SettingsWizardFormDataNotAloneDescription { get; set;  }

        /// <summary>
        /// The four SettingsWizardResult texts each state one outcome and are separate keys.
        /// </summary>
        [GermanAttribute("GClean wird Deine Browser-Passwörter nicht löschen.")]
        [DefaultValue("Browser passwords will not be cleaned by GClean")]
        public string SettingsWizardResultKeepPassword { get; set;  }

        [GermanAttribute("GClean kann Deine Browser-Passwörter löschen.")]
        [DefaultValue("Browser passwords can be cleaned by GClean")]
        public string SettingsWizardResultDeletePassword { get; set;  }

        [GermanAttribute("Du nutzt Deinen Computer alleine.")]
        [DefaultValue("You are the only user of your Windows account.")]
        public string SettingsWizardResultAlone { get; set;  }

        [GermanAttribute("Du nutzt Deinen Computer mit mehreren Personen.")]
        [DefaultValue("You are not the only user of your Windows account.")]
        public string SettingsWizardResultNotAlone { get; set;  }
        
        /// <summary>
        /// Welcome heading with no placeholder.
        /// </summary>
        [GermanAttribute("Willkommen zu GClean")]
        [DefaultValue("Welcome to GClean")]
        public string WelcomeToGC { get; set;  }

        [GermanAttribute("Gesamter Sicherheitsstatus")]
        [DefaultValue("Security Status Summary")]
        public string SecurityStatusSummary { get; set;  }

        /// <summary>
        /// The zero case of the security status texts is a full sentence, unlike the fragments that
        /// follow.
        /// </summary>
        [GermanAttribute("Es konnten keine unterstützten Sicherheitseinstellungen gefunden werden.")]
        [DefaultValue("No supported security settings have been found.")]
        public string SecurityStatusChecked0 { get; set;  }

        /// <summary>
        /// The English texts of the Checked, Secured and NotRecommended pairs begin in lower case
        /// and contain no number. In each pair, the 1 variant is worded in the plural and the 2
        /// variant in the singular.
        /// </summary>
        [GermanAttribute("Sicherheitseinstellungen und Reinigungsoptionen wurden überprüft.")]
        [DefaultValue("security settings and cleaning options have been checked.")]
        public string SecurityStatusChecked1 { get; set;  }

        [GermanAttribute("Sicherheitseinstellung oder Reinigungsoption wurde überprüft.")]
        [DefaultValue("security setting or cleaning option has been checked.")]
        public string SecurityStatusChecked2 { get; set;  }

        [GermanAttribute("Sicherheitseinstellungen und Reinigungsoptionen sind wie empfohlen eingestellt.")]
        [DefaultValue("security settings and cleaning options are set as recommended.")]
        public string SecurityStatusSecured1 { get; set;  }

        [GermanAttribute("Sicherheitseinstellung oder Reinigungsoption ist wie empfohlen eingestellt.")]
        [DefaultValue("security setting or cleaning option is set as recommended.")]
        public string SecurityStatusSecured2 { get; set;  }

        /// <summary>
        /// In this pair the English says "security features" while the German keeps the wording of
        /// the other pairs; each file holds its own text.
        /// </summary>
        [GermanAttribute("Sicherheitseinstellungen und Reinigungsoptionen sind nicht wie empfohlen eingestellt.")]
        [DefaultValue("security features and cleaning options are not set as recommended.")]
        public string SecurityStatusNotRecommended1 { get; set;  }

        [GermanAttribute("Sicherheitseinstellung oder Reinigungsoption ist nicht wie empfohlen eingestellt.")]
        [DefaultValue("security feature or cleaning option is not set as recommended.")]
        public string SecurityStatusNotRecommended2 { get; set;  }

        /// <summary>
        /// The key says QuickSettings while both texts say Quick Access; lookups use the key.
        /// </summary>
        [GermanAttribute("Schnellzugriff")]
        [DefaultValue("Quick Access")]
        public string QuickSettings { get; set;  }

        [GermanAttribute("Schnellzugriff Google-Anwendungen")]
        [DefaultValue("Quick Access for Google Applications")]
        public string SecuritySettingsGoogle { get; set;  }

        /// <summary>
        /// Both texts end with a colon, introducing the option keys that follow.
        /// </summary>
        [GermanAttribute("Beim Schnellstart zusätzlich folgende Daten reinigen:")]
        [DefaultValue("Additional cleaning options while performing the Quick Access:")]
        public string SecuritySettingsGoogleDesc1 { get; set;  }

        [GermanAttribute("Auch alle Google-Cookies löschen")]
        [DefaultValue("Also delete Google cookies")]
        public string SecuritySettingsGoogleOption1 { get; set;  }

        [GermanAttribute("Auch alle YouTube-Cookies löschen")]
        [DefaultValue("Also delete YouTube cookies")]
        public string SecuritySettingsGoogleOption2 { get; set;  }

        /// <summary>
        /// The English text ends with a period and the German does not; both are kept as written.
        /// </summary>
        [GermanAttribute("Ebenfalls Windows Index.dat-Dateien löschen")]
        [DefaultValue("Also delete Windows Index.dat files.")]
        public string SecuritySettingsGoogleOption3 { get; set;  }

        [GermanAttribute("Was sind Index.dat-Dateien?")]
        [DefaultValue("What are Index.dat files?")]
        public string SecuritySettingsGoogleOption3What { get; set;  }

        /// <summary>
        /// The longest explanation in this part. Both versions pass through WriteLanguageFiles
        /// unchanged.
        /// </summary>
        [GermanAttribute("Windows und der Internet Explorer speichern Informationen über von Dir besuchte Webseiten (wie z.B. Google.de) in den speziellen Dateien ab. Diese Index.dat - Dateien finden sich verteilt auf Deiner Festplatte und lassen sich im Normalfall nicht löschen. Der Inhalt dieser Dateien lässt Rückschlüsse auf die von Dir besuchten Webseiten zu.")]
        [DefaultValue("Windows and the Internet Explorer save information about Websites (like Google.com) you visited in special system files. Those index.dat files are placed all over your hard disk. Under normal circumstances the index.dat file cannot be deleted by Windows users. The content of these files contains information about websites you visited in the past.")]
        public string SecuritySettingsGoogleOption3Answer { get; set;  }

        [GermanAttribute("Alle Google-Anwendungen jetzt optimieren")]
        [DefaultValue("Optimize all Google Applications now")]
        public string SecuritySettingsGoogleButton { get; set;  }

        /// <summary>
        /// A question key; SecuritySettingsSummaryWhatAnswer below holds its answer under a
        /// separate key.
        /// </summary>
        [GermanAttribute("Was zeigt der Sicherheitsstatus?")]
        [DefaultValue("What is displayed by the Status Summary?")]
        public string SecuritySettingsSummaryWhat { get; set;  }

        [GermanAttribute("Der Sicherheitsstatus zeigt den Status der Einstellungen und der Reinigungsoptionen der installierten Google-Anwendungen an. Auf der rechten Seite siehst Du eine Tabelle mit den aktuell verfügbaren Einstellungen und Reinigungsoptionen. Die Anzahl kann sich ändern, je nachdem, ob Google-Anwendungen installiert oder gerade aktiv sind. Das Diagramm auf der linken Seite stellt den Status grafisch dar.")]
        [DefaultValue("The Security Status Summary shows the status of settings and cleaning options of installed Google applications. On the right side you can find a table with current status. The numbers of settings and cleaning options depends on the amount of installed Google applications and if Google applications are currently active. The diagram on the left represent the status graphically.")]
        public string SecuritySettingsSummaryWhatAnswer { get; set;  }

        /// <summary>
        /// The browser name keys start here, each with the same text in both attributes except for
        /// how product names are written.
        /// </summary>
        [GermanAttribute("Google Chrome")]
        [DefaultValue("Google Chrome")]
        public string GoogleChrome { get; set;  }

        [GermanAttribute("Microsoft Internet Explorer")]
        [DefaultValue("Microsoft Internet Explorer")]
        public string MicrosoftInternetExplorer { get; set;  }

        [GermanAttribute("Microsoft Edge")]
        [DefaultValue("Microsoft Edge")]
        public string MicrosoftEdge { get; set;  }

        [GermanAttribute("Mozilla Firefox")]
        [DefaultValue("Mozilla Firefox")]
        public string MozillaFirefox { get; set;  }

        [GermanAttribute("Opera")]
        [DefaultValue("Opera")]
        public string Opera { get; set;  }

        /// <summary>
        /// Identical in both attributes, so both files hold the same string.
        /// </summary>
        [GermanAttribute("t-online.de Browser 7")]
        [DefaultValue("t-online.de Browser 7")]
        public string Telekom { get; set;  }

        [GermanAttribute("Apple Safari")]
        [DefaultValue("Apple Safari")]
        public string AppleSafari { get; set;  }

        /// <summary>
        /// Two spaces separate the type from the name in this declaration; spacing has no effect on
        /// the key.
        /// </summary>
        [GermanAttribute("Google-Tracking-Cookies")]
        [DefaultValue("Google Tracking Cookies")]
        public string  GoogleTrackingCookies { get; set;  }

        /// <summary>
        /// Ends with a colon in both languages, followed by content that is not part of this text.
        /// </summary>
        [GermanAttribute("Gefundene Tracking-Cookies:")]
        [DefaultValue("Found Tracking Cookies:")]
        public string GoogleTrackingCookiesFound { get; set;  }

        [GermanAttribute("Was sind Tracking-Cookies?")]
        [DefaultValue("What are Tracking Cookies?")]
        public string GoogleTrackingCookiesWhat { get; set;  }

        /// <summary>
        /// An explanatory answer to GoogleTrackingCookiesWhat, kept under its own key.
        /// </summary>
        [GermanAttribute("Beim Surfen im Internet verwenden viele Internetseiten Tracking-Cookies von Google, um das Surfverhalten ihrer Benutzer zu analysieren. Es empfiehlt sich, Deine Browser regelmäßig von diesen Cookies zu säubern.")]
        [DefaultValue("Many websites use Google Tracking Cookies to analyze the surfing behaviour of their visitors. It is recommended to clean these cookies periodically.")]
        public string GoogleTrackingCookiesAnswer { get; set;  }

        [GermanAttribute("Cookie-Manager starten")]
        [DefaultValue("Start Cookie Manager")]
        public string StartCookieManager { get; set;  }

        /// <summary>
        /// Same texts as Title_CleanCookies further down, under another key.
        /// </summary>
        [GermanAttribute("Cookies löschen")]
        [DefaultValue("Delete Cookies")]
        public string DeleteCookies { get; set;  }

        [GermanAttribute("Jetzt alle Google-Tracking-Cookies löschen")]
        [DefaultValue("Delete all Google Tracking Cookies now")]
        public string DeleteCookiesNow { get; set;  }
        
        /// <summary>
        /// GoogleCookiesFound11 and 12 hold plural wording, and 21 and 22 singular. Each is a
        /// fragment with no count placeholder, so a number is not part of any of them.
        /// </summary>
        [GermanAttribute("Es wurden")]
        [DefaultValue("Found")]
        public string GoogleCookiesFound11 { get; set;  }
        
        [GermanAttribute("Google-Cookies gefunden")]
        [DefaultValue("Google cookies")]
        public string GoogleCookiesFound12 { get; set;  }
        
        /// <summary>
        /// The key name contains Minus1; the text itself holds no number.
        /// </summary>
        [GermanAttribute("Dieser Browser ist nicht installiert oder im Moment aktiv.")]
        [DefaultValue("This browser is not installed or active.")]
        public string CookiesFoundMinus1 { get; set;  }

        /// <summary>
        /// The zero case is a complete sentence, unlike the 11, 12, 21 and 22 fragments.
        /// </summary>
        [GermanAttribute("Es wurden keine Google-Cookies gefunden.")]
        [DefaultValue("No Google cookies have been found.")]
        public string GoogleCookiesFound0 {get;set;}
        
        [GermanAttribute("Es wurde")]
        [DefaultValue("Found")]
        public string GoogleCookiesFound21 { get; set;  }
        
        [GermanAttribute("Google-Cookie gefunden")]
        [DefaultValue("Google cookie")]
        public string GoogleCookiesFound22 { get; set;  }

        /// <summary>
        /// The YouTube cookie keys repeat the cookie key layout above, using the same suffixes 0,
        /// 11, 12, 21 and 22.
        /// </summary>
        [GermanAttribute("YouTube-Cookies")]
        [DefaultValue("YouTube Cookies")]
        public string YouTubeCookies { get; set;  }

        [GermanAttribute("Gefundene YouTube-Cookies:")]
        [DefaultValue("Found YouTube Cookies:")]
        public string YouTubeCookiesFound { get; set;  }

        [GermanAttribute("Was sind YouTube-Cookies?")]
        [DefaultValue("What are YouTube Cookies?")]
        public string YouTubeCookiesWhat { get; set;  }

        [GermanAttribute("YouTube-Cookies werden immer dann erstellt, wenn auf einer Webseite ein Video von YouTube eingebettet ist. Google nutzt diese Cookies, um Dir unter anderem personalisierte Werbung anzuzeigen.")]
        [DefaultValue("YouTube Cookies will be created if you visit a website which contains videos from YouTube. Google uses these cookies for personalized advertising.")]
        public string YouTubeCookiesAnswer { get; set;  }

        [GermanAttribute("Jetzt alle YouTube-Cookies löschen")]
        [DefaultValue("Delete all YouTube Cookies now")]
        public string DeleteYouTubeCookiesNow { get; set;  }
        
        /// <summary>
        /// Plural fragment, parallel to GoogleCookiesFound11; it has no count placeholder.
        /// </summary>
        [GermanAttribute("Es wurden")]
        [DefaultValue("Found")]
        public string YouTubeCookiesFound11 { get; set;  }
        
        [GermanAttribute("YouTube-Cookies gefunden")]
        [DefaultValue("YouTube cookies")]
        public string YouTubeCookiesFound12 { get; set;  }

        [GermanAttribute("Es wurden keine YouTube-Cookies gefunden.")]
        [DefaultValue("No YouTube cookies have been found.")]
        public string YouTubeCookiesFound0 { get; set; }

        /// <summary>
        /// Singular fragment; its German differs from the plural one only in the verb.
        /// </summary>
        [GermanAttribute("Es wurde")]
        [DefaultValue("Found")]
        public string YouTubeCookiesFound21 { get; set;  }

        [GermanAttribute("YouTube-Cookie gefunden")]
        [DefaultValue("YouTube cookie")]
        public string YouTubeCookiesFound22 { get; set;  }
        
        /// <summary>
        /// Heading for the analytics group; the GA_ keys below are separate.
        /// </summary>
        [GermanAttribute("Google Analytics Sicherheitseinstellung")]
        [DefaultValue("Google Analytics Security Setting")]
        public string GoogleAnalyticsTitle { get; set;  }

        [GermanAttribute("Informationen")]
        [DefaultValue("Information")]
        public string Information { get; set;  }

        [GermanAttribute("Wichtig:")]
        [DefaultValue("Important:")]
        public string Important { get; set;  }

        /// <summary>
        /// Both texts contain the escape \n\r twice, which is a line feed followed by a carriage
        /// return in that order. Both characters are stored in the files as part of the text.
        /// </summary>
        [GermanAttribute("Wenn Du das Senden von Daten zu den Google Analytics - Servern deaktiviert hast, dann können die folgenden Seiten nicht mehr von Deinem Computer aus erreicht werden: \n\r1. www.google-analytics.com \n\r2. google-analytics.com")]
        [DefaultValue("When you block the communication to the Google Analytics servers, you will not be able to connect to the following sites: \n\r1. www.google-analytics.com \n\r2. google-analytics.com")]
        public string ImportantNotice { get; set;  }

        /// <summary>
        /// Title of a popup whose description follows under GA_PopupDescription.
        /// </summary>
        [GermanAttribute("Google Analytics konnte nicht umgeschaltet werden")]
        [DefaultValue("Google Analytics could not be switched")]
        public string GA_PopupTitle { get; set;  }

        /// <summary>
        /// Long description; both versions give the same steps in the same order.
        /// </summary>
        [GermanAttribute("Das Umschalten von Google Analytics könnte von Deinem Antivirenprogramm verhindert worden sein, dass eine bestimmte Windows-Einstellung vor Veränderungen schützt. Bitte deaktiviere für die kurze Zeit des Umschaltens von Google Analytics Dein Antivirenprogramm und versuchen es erneut. Bitte aktiviere danach Dein Antivirenprogramm wieder.")]
        [DefaultValue("Switching Google Analytics could have been prevented by your anti virus software which protects a certain Windows setting. Please deactivate your anti virus software while switching and try again. Don't forget to activate your anti virus software after that.")]
        public string GA_PopupDescription { get; set;  }

        [GermanAttribute("Information: Antivirenprogramme könnten sich melden")]
        [DefaultValue("Information: Anti virus software may complain")]
        public string GA_PopupWarningTitle { get; set;  }

        /// <summary>
        /// The English mentions network settings and the German does not; each file keeps its own
        /// attribute.
        /// </summary>
        [GermanAttribute("Das Programm möchte nun einige Windows-Systemeinstellungen verändern. Es kann sein, dass sich deshalb Antivirenprogramme melden. Bitte akzeptiere in solchen Fällen die Änderungen an Windows.")]
        [DefaultValue("This application is going to modify your Windows network settings. In some cases anti virus applications may warn you that your Windows settings have been changed. In this case you should accept the changes to Windows.")]
        public string GA_PopupWarningDescription { get; set;  }

        /// <summary>
        /// Names an operating system release in both texts; nothing in this class checks the
        /// running system.
        /// </summary>
        [GermanAttribute("Leider unterstützt GClean das Blockieren von Google Analytics nicht unter Windows 8, daher ist diese Option deaktiviert.")]
        [DefaultValue("Unfortunately GClean does not support blocking Google Analytics when using Windows 8, so this option is disabled.")]
        public string GA_NotSupported { get; set;  }

        /// <summary>
        /// A one-word caption with no placeholder.
        /// </summary>
        [GermanAttribute("Fortfahren")]
        [DefaultValue("Proceed")]
        public string GA_Proceed { get; set;  }

        /// <summary>
        /// GoogleChromeSecurity and TabChrome share their English text but are separate keys.
        /// </summary>
        [GermanAttribute("Google Chrome Sicherheitseinstellungen")]
        [DefaultValue("Google Chrome Security Settings")]
        public string GoogleChromeSecurity { get; set;  }

        /// <summary>
        /// Ends with a colon in both languages.
        /// </summary>
        [GermanAttribute("Verfügbare Sicherheitseinstellungen:")]
        [DefaultValue("Available Security Settings:")]
        public string SecuritySettings { get; set;  }

        [GermanAttribute("Was sind Sicherheitseinstellungen?")]
        [DefaultValue("What are Security Settings?")]
        public string SecuritySettingsWhat { get; set;  }
        
        /// <summary>
        /// Answer text for SecuritySettingsWhat above.
        /// </summary>
        [GermanAttribute("Sicherheitseinstellungen sind Einstellungen von Programmen, die sich direkt auf Deine Privatsphäre auswirken, wie z.B. das Speichern von Passwörtern oder das Löschen von temporären Speichern.")]
        [DefaultValue("Security Settings are settings of programs, which have direct impact on your privacy, e.g. the saving of passwords or the deletion of temporary storages.")]
        public string SecuritySettingsAnswer { get; set;  }

        [GermanAttribute("Alle Sicherheitseinstellungen optimieren")]
        [DefaultValue("Optimize all Security Settings")]
        public string OptimizeAllSecuritySettings { get; set;  }
        
        /// <summary>
        /// The BrowserNoticeActive texts come as a description, a button and a title, under three
        /// keys.
        /// </summary>
        [GermanAttribute("Google Chrome ist im Moment aktiv, daher können hier keine Einstellungen vorgenommen werden.")]
        [DefaultValue("Google Chrome is active at the moment, therefore settings are not available.")]
        public string BrowserNoticeActiveText { get; set;  }

        [GermanAttribute("Google Chrome schließen")]
        [DefaultValue("Close Google Chrome now")]
        public string BrowserNoticeActiveButton { get; set;  }

        [GermanAttribute("Google Chrome aktiv")]
        [DefaultValue("Google Chrome active")]
        public string BrowserNoticeActiveTitle { get; set;  }

        /// <summary>
        /// The NotInstalled texts for each product follow one sentence pattern but are independent
        /// keys.
        /// </summary>
        [GermanAttribute("Es konnte keine Installation von Google Chrome gefunden werden.")]
        [DefaultValue("No installation of Google Chrome found.")]
        public string GoogleChromeNotInstalled { get; set;  }

        [GermanAttribute("Google Chrome Reinigungsoptionen")]
        [DefaultValue("Google Chrome Cleaning Options")]
        public string GoogleChromeCleaning { get; set;  }

        /// <summary>
        /// Ends with a colon; CleaningWhat below is its question key.
        /// </summary>
        [GermanAttribute("Verfügbare Reinigungsoptionen:")]
        [DefaultValue("Available Cleaning Options:")]
        public string CleaningOptions { get; set;  }

        [GermanAttribute("Was sind Reinigungsoptionen?")]
        [DefaultValue("What are Cleaning Options?")]
        public string CleaningWhat { get; set;  }

        [GermanAttribute("Jetzt reinigen")]
        [DefaultValue("Clean now")]
        public string CleanNow { get; set;  }

        /// <summary>
        /// One of the few declarations in this part written without a trailing space before the
        /// closing brace. Spacing does not affect the key.
        /// </summary>
        [GermanAttribute("Alle Reinigungsoptionen ausführen")]
        [DefaultValue("Perform all Cleaning Options")]
        public string CleanAll { get; set; }

        /// <summary>
        /// The toolbar keys start here; GoogleToolbar matches TabToolbar in both texts.
        /// </summary>
        [GermanAttribute("Google Toolbar")]
        [DefaultValue("Google Toolbar")]
        public string GoogleToolbar { get; set;  }

        [GermanAttribute("Google Toolbar Sicherheitseinstellungen")]
        [DefaultValue("Google Toolbar Security Settings")]
        public string GoogleToolbarSettings { get; set;  }

        [GermanAttribute("Es konnte keine Installation von Google Toolbar gefunden werden.")]
        [DefaultValue("No installation of Google Toolbar found.")]
        public string GoogleToolbarNotInstalled { get; set;  }

        /// <summary>
        /// The GoogleToolbarBrowserNoticeActive keys repeat the BrowserNoticeActive pattern under
        /// their own names.
        /// </summary>
        [GermanAttribute("MS Internet Explorer und Mozilla Firefox sind im Moment aktiv, daher können hier keine Einstellungen vorgenommen werden.")]
        [DefaultValue("MS Internet Explorer and Mozilla Firefox are active at the moment, therefore settings are not available.")]
        public string GoogleToolbarBrowserNoticeActiveText { get; set;  }

        [GermanAttribute("MS Internet Explorer und Mozilla Firefox schließen")]
        [DefaultValue("Close MS Internet Explorer and Mozilla Firefox now")]
        public string GoogleToolbarBrowserNoticeActiveButton { get; set;  }

        [GermanAttribute("Browser aktiv")]
        [DefaultValue("Browsers active")]
        public string GoogleToolbarBrowserNoticeActiveTitle { get; set;  }

        /// <summary>
        /// The English says "now" while the German does not; each file keeps its own text.
        /// </summary>
        [GermanAttribute("Schließe Browser")]
        [DefaultValue("Closing Browsers now")]
        public string GoogleToolbarClosingBrowsers { get; set;  }
        
        [GermanAttribute("Google Desktop")]
        [DefaultValue("Google Desktop")]
        public string GoogleDesktop { get; set;  }

        /// <summary>
        /// The English and German versions of this heading name the same two topics.
        /// </summary>
        [GermanAttribute("Google Desktop Sicherheitseinstellungen und Reinigungsoptionen")]
        [DefaultValue("Google Desktop Security Settings and Cleaning Options")]
        public string GoogleDesktopSettings { get; set;  }

        [GermanAttribute("Es konnte keine Installation von Google Desktop gefunden werden.")]
        [DefaultValue("No installation of Google Desktop found.")]
        public string GoogleDesktopNotInstalled { get; set;  }

        [GermanAttribute("Google Earth")]
        [DefaultValue("Google Earth")]
        public string GoogleEarth { get; set;  }

        /// <summary>
        /// The German speaks only of security settings, while the English adds cleaning options;
        /// each file keeps its own attribute.
        /// </summary>
        [GermanAttribute("Google Earth Sicherheitseinstellungen")]
        [DefaultValue("Google Earth Security Settings and Cleaning Options")]
        public string GoogleEarthSettings { get; set;  }

        [GermanAttribute("Es konnte keine Installation von Google Earth gefunden werden.")]
        [DefaultValue("No installation of Google Earth found.")]
        public string GoogleEarthNotInstalled { get; set;  }

        [GermanAttribute("Google Picasa")]
        [DefaultValue("Google Picasa")]
        public string GooglePicasa { get; set;  }

        /// <summary>
        /// Same pattern as GoogleEarthSettings: the English heading is longer than the German.
        /// </summary>
        [GermanAttribute("Google Picasa Sicherheitseinstellungen")]
        [DefaultValue("Google Picasa Security Settings and Cleaning Options")]
        public string GooglePicasaSettings { get; set;  }

        [GermanAttribute("Es konnte keine Installation von Google Picasa gefunden werden.")]
        [DefaultValue("No installation of Google Picasa found.")]
        public string GooglePicasaNotInstalled { get; set;  }

        [GermanAttribute("Google Updater")]
        [DefaultValue("Google Updater")]
        public string GoogleUpdater { get; set;  }

        /// <summary>
        /// The updater keys follow the same title, settings and NotInstalled layout as the other
        /// products.
        /// </summary>
        [GermanAttribute("Google Updater Sicherheitseinstellungen")]
        [DefaultValue("Google Updater Security Settings")]
        public string GoogleUpdaterSettings { get; set;  }

        [GermanAttribute("Es konnte keine Installation von Google Updater gefunden werden.")]
        [DefaultValue("No installation of Google Updater found.")]
        public string GoogleUpdaterNotInstalled { get; set;  }

        /// <summary>
        /// The English and German texts differ here. From GoogleStreetviewTitle2 onward, the keys
        /// use identical texts in both attributes.
        /// </summary>
        [GermanAttribute("Google Street View: Antrag auf Unkenntlichmachung stellen")]
        [DefaultValue("Google Street View: Veto Form")]
        public string GoogleStreetviewTitle { get; set;  }

        /// <summary>
        /// From here through GoogleStreetviewSaveDialogDesc, the DefaultValue repeats the German
        /// text exactly. The English file therefore receives German wording for all of these keys.
        /// </summary>
        [GermanAttribute("Für die Unkenntlichmachung gelten folgende Hinweise:")]
        [DefaultValue("Für die Unkenntlichmachung gelten folgende Hinweise:")]
        public string GoogleStreetviewTitle2 { get; set;  }

        /// <summary>
        /// Note titles and note texts come in pairs numbered 1 to 4. The numbers are part of the
        /// keys and not in reading order (3 comes before 2).
        /// </summary>
        [GermanAttribute("Nutzung nur zur Unkenntlichmachung")]
        [DefaultValue("Nutzung nur zur Unkenntlichmachung")]
        public string GoogleStreetviewNote1Title { get; set;  }

        [GermanAttribute("Du nutzt diese Funktion ausschließlich dazu, Abbildungen von Grundstücken oder Gebäuden in Google Street View unkenntlich zu machen.")]
        [DefaultValue("Du nutzt diese Funktion ausschließlich dazu, Abbildungen von Grundstücken oder Gebäuden in Google Street View unkenntlich zu machen.")]
        public string GoogleStreetviewNote1Text { get; set;  }

        [GermanAttribute("Start von Google Street View in Deutschland vorerst mit 20 Städten")]
        [DefaultValue("Start von Google Street View in Deutschland vorerst mit 20 Städten")]
        public string GoogleStreetviewNote3Title { get; set;  }

        /// <summary>
        /// A long text, identical in both attributes; it also passes through the merge unchanged.
        /// </summary>
        [GermanAttribute("Google wird zum Start nur Bilder aus folgenden Städten veröffentlichen: Berlin, Bielefeld, Bochum, Bonn, Bremen, Dortmund, Dresden, Duisburg, Düsseldorf, Essen, Frankfurt am Main, Hamburg, Hannover, Köln, Leipzig, Mannheim, München, Nürnberg, Stuttgart und Wuppertal. Wohnst Du in einer dieser Städte, musst Du bis zum 15. Oktober 2010 den Antrag einreichen, damit das Haus zum Start von Street View unkenntlich gemacht werden kann. Spätere Anträge werden nachbearbeitet.")]
        [DefaultValue("Google wird zum Start nur Bilder aus folgenden Städten veröffentlichen: Berlin, Bielefeld, Bochum, Bonn, Bremen, Dortmund, Dresden, Duisburg, Düsseldorf, Essen, Frankfurt am Main, Hamburg, Hannover, Köln, Leipzig, Mannheim, München, Nürnberg, Stuttgart und Wuppertal. Wohnst Du in einer dieser Städte, musst Du bis zum 15. Oktober 2010 den Antrag einreichen, damit das Haus zum Start von Street View unkenntlich gemacht werden kann. Spätere Anträge werden nachbearbeitet.")]
        public string GoogleStreetviewNote3Text1 { get; set;  }

        /// <summary>
        /// Second text of note 3; Text1 and Text2 are separate keys.
        /// </summary>
        [GermanAttribute("Wohnst Du außerhalb der oben genannten Orte, kannst Du mit Deinem Antrag noch abwarten und die Berichterstattung zu Street View verfolgen. Denn ob und wann Google welche Orte zusätzlich erfasst, ist offen.")]
        [DefaultValue("Wohnst Du außerhalb der oben genannten Orte, kannst Du mit Deinem Antrag noch abwarten und die Berichterstattung zu Street View verfolgen. Denn ob und wann Google welche Orte zusätzlich erfasst, ist offen.")]
        public string GoogleStreetviewNote3Text2 { get; set;  }

        [GermanAttribute("Du bist Bewohner und/oder Eigentümer")]
        [DefaultValue("Du bist Bewohner und/oder Eigentümer")]
        public string GoogleStreetviewNote2Title { get; set;  }

        [GermanAttribute("Du bist Bewohner und/oder Eigentümer des Grundstücks oder Gebäudes, das Du unkenntlich machen willst und bestätigst dies mit der Nutzung dieser Funktion.")]
        [DefaultValue("Du bist Bewohner und/oder Eigentümer des Grundstücks oder Gebäudes, das Du unkenntlich machen willst und bestätigst dies mit der Nutzung dieser Funktion.")]
        public string GoogleStreetviewNote2Text { get; set;  }

        [GermanAttribute("Verifizierung Deines Antrags auf Unkenntlichmachung")]
        [DefaultValue("Verifizierung Deines Antrags auf Unkenntlichmachung")]
        public string GoogleStreetviewNote4Title { get; set;  }

        /// <summary>
        /// Identical in both attributes, like the rest of this group.
        /// </summary>
        [GermanAttribute("Um Missbrauch vorzubeugen, schickt Google Dir nach Eingang des Antrags per Post einen Verifizierungscode. Diesen Code gibst Du auf der im Brief genannten Internetseite ein und bestätigst damit den Antrag.")]
        [DefaultValue("Um Missbrauch vorzubeugen, schickt Google Dir nach Eingang des Antrags per Post einen Verifizierungscode. Diesen Code gibst Du auf der im Brief genannten Internetseite ein und bestätigst damit den Antrag.")]
        public string GoogleStreetviewNote4Text { get; set;  }

        /// <summary>
        /// Button caption; same text in both files.
        /// </summary>
        [GermanAttribute("Formular jetzt ausfüllen")]
        [DefaultValue("Formular jetzt ausfüllen")]
        public string GoogleStreetviewFillForm { get; set;  }

        [GermanAttribute("Das Antragsformular wird heruntergeladen...")]
        [DefaultValue("Das Antragsformular wird heruntergeladen...")]
        public string GoogleStreetviewDownloadForm { get; set;  }

        [GermanAttribute("Bitte warte einen kurzen Moment, während GClean das Antragsformular aus dem Internet herunterlädt. Bitte stelle sicher, dass Deine Internetverbindung funktionsfähig ist.")]
        [DefaultValue("Bitte warte einen kurzen Moment, während GClean das Antragsformular aus dem Internet herunterlädt. Bitte stelle sicher, dass Deine Internetverbindung funktionsfähig ist.")]
        public string GoogleStreetviewDownloadFormDesc { get; set;  }

        [GermanAttribute("E-Mail-Adresse eingeben")]
        [DefaultValue("E-Mail-Adresse eingeben")]
        public string GoogleStreetviewEmail { get; set;  }

        /// <summary>
        /// Same texts as GoogleStreetviewSaveFormButton further down, under another key.
        /// </summary>
        [GermanAttribute("Antrag speichern")]
        [DefaultValue("Antrag speichern")]
        public string GoogleStreetviewSaveForm { get; set;  }

        /// <summary>
        /// The key is spelled Adress. Lookups must use that exact spelling.
        /// </summary>
        [GermanAttribute("Adressauswahl")]
        [DefaultValue("Adressauswahl")]
        public string GoogleStreetviewAdress { get; set;  }

        [GermanAttribute("Angaben zu Gebäude und Grundstück")]
        [DefaultValue("Angaben zu Gebäude und Grundstück")]
        public string GoogleStreetviewBuildingInfos { get; set;  }

        [GermanAttribute("Bitte gibst Du Deinen Namen und Deine E-Mail-Adresse ein:")]
        [DefaultValue("Bitte gibst Du Deinen Namen und Deine E-Mail-Adresse ein:")]
        public string GoogleStreetviewPleaseEnter { get; set;  }

        /// <summary>
        /// The three PleaseEnterWhatNote keys answer the GoogleStreetviewPleaseEnterWhat question
        /// below; all are identical in both attributes.
        /// </summary>
        [GermanAttribute("Dein Name wird als Teil Deiner Postanschrift von Google unbedingt für das Verifizierungsverfahren benötigt.")]
        [DefaultValue("Dein Name wird als Teil Deiner Postanschrift von Google unbedingt für das Verifizierungsverfahren benötigt.")]
        public string GoogleStreetviewPleaseEnterWhatNote1 { get; set;  }

        [GermanAttribute("Deine Postanschrift wird von Google unbedingt für das Verifizierungsverfahren benötigt und um Google die Unkenntlichmachung zu erleichtern, kannst Du in der Karte rechts das entsprechende Gebäude oder Grundstück markieren. gibst Du zuvor bitte in den vier obigen Feldern Deine Anschrift an.")]
        [DefaultValue("Deine Postanschrift wird von Google unbedingt für das Verifizierungsverfahren benötigt und um Google die Unkenntlichmachung zu erleichtern, kannst Du in der Karte rechts das entsprechende Gebäude oder Grundstück markieren. gibst Du zuvor bitte in den vier obigen Feldern Deine Anschrift an.")]
        public string GoogleStreetviewPleaseEnterWhatNote2 { get; set;  }

        [GermanAttribute("Mit den Angaben auf dieser Seite hilfst Du Google das Gebäude oder Grundstück schnell auf den Bildern von Street View wiederzuerkennen.")]
        [DefaultValue("Mit den Angaben auf dieser Seite hilfst Du Google das Gebäude oder Grundstück schnell auf den Bildern von Street View wiederzuerkennen.")]
        public string GoogleStreetviewPleaseEnterWhatNote3 { get; set;  }
        
        [GermanAttribute("Wozu werden diese Daten benötigt?")]
        [DefaultValue("Wozu werden diese Daten benötigt?")]
        public string GoogleStreetviewPleaseEnterWhat { get; set;  }

        /// <summary>
        /// Both texts are the German word for next, in both files.
        /// </summary>
        [GermanAttribute("Weiter")]
        [DefaultValue("Weiter")]
        public string GoogleStreetviewNextStep { get; set;  }

        /// <summary>
        /// Same text as MainWindow_Back's German attribute, under a separate key with German in
        /// both files.
        /// </summary>
        [GermanAttribute("Zurück")]
        [DefaultValue("Zurück")]
        public string GoogleStreetviewPreviousStep { get; set;  }

        [GermanAttribute("Bitte mache Angaben zur Anschrift, die unkenntlich gemacht werden soll:")]
        [DefaultValue("Bitte mache Angaben zur Anschrift, die unkenntlich gemacht werden soll:")]
        public string GoogleStreetviewAdressTitle { get; set;  }

        [GermanAttribute("Bitte mache Angaben zum Gebäude/Grundstück:")]
        [DefaultValue("Bitte mache Angaben zum Gebäude/Grundstück:")]
        public string GoogleStreetviewBuildingTitle { get; set;  }

        /// <summary>
        /// Field label ending with a colon; the value entered is not part of the text.
        /// </summary>
        [GermanAttribute("Anzahl der von der Straße aus sichtbaren Stockwerke:")]
        [DefaultValue("Anzahl der von der Straße aus sichtbaren Stockwerke:")]
        public string GoogleStreetviewBuildingStocks { get; set;  }

        [GermanAttribute("Form und Farbe des Daches:")]
        [DefaultValue("Form und Farbe des Daches:")]
        public string GoogleStreetviewBuildingRoof { get; set;  }

        [GermanAttribute("Form, Farbe und Material der Fassade:")]
        [DefaultValue("Form, Farbe und Material der Fassade:")]
        public string GoogleStreetviewBuildingFacade { get; set;  }

        /// <summary>
        /// From here the SaveForm and SaveDialog keys close this group of identical German texts.
        /// </summary>
        [GermanAttribute("Dein Antrag steht nun bereit.")]
        [DefaultValue("Dein Antrag steht nun bereit.")]
        public string GoogleStreetviewSaveFormTitle { get; set;  }

        [GermanAttribute("Nachdem Du Dir den Antrag angesehen hast, kannst Du ihn als PDF-Datei speichern und ausdrucken.")]
        [DefaultValue("Nachdem Du Dir den Antrag angesehen hast, kannst Du ihn als PDF-Datei speichern und ausdrucken.")]
        public string GoogleStreetviewSaveFormTitleDesc { get; set;  }

        [GermanAttribute("Antrag speichern")]
        [DefaultValue("Antrag speichern")]
        public string GoogleStreetviewSaveFormButton { get; set;  }

        [GermanAttribute("Antrag erfolgreich gespeichert")]
        [DefaultValue("Antrag erfolgreich gespeichert")]
        public string GoogleStreetviewSaveDialogTitle { get; set;  }

        /// <summary>
        /// Last key of this group with German in both attributes; it ends in a question.
        /// </summary>
        [GermanAttribute("Der Antrag wurde erfolgreich als PDF gespeichert. Willst Du die PDF-Datei nun öffen?")]
        [DefaultValue("Der Antrag wurde erfolgreich als PDF gespeichert. Willst Du die PDF-Datei nun öffen?")]
        public string GoogleStreetviewSaveDialogDesc { get; set;  }

        /// <summary>
        /// The texts differ between languages again from this key on.
        /// </summary>
        [GermanAttribute("Google Löschantrag für Suche")]
        [DefaultValue("Google Search Removal Request")]
        public string GoogleSearchTitle { get; set;  }

        /// <summary>
        /// A long text whose German and English versions are worded independently of each other.
        /// </summary>
        [GermanAttribute("Aufgrund des Urteils des Gerichtshofs der Europäischen Union vom 13. Mai 2014 (C-131/12) muss Google u.a. Verweise aus den Ergebnislisten löschen, falls diese Persönlichkeitsrechte des Antragstellers verletzen.")]
        [DefaultValue("A recent ruling by the Court of Justice of the European Union (C-131/12, 13 May 2014) found that certain people can ask search engines to remove specific results for queries that include their name.")]
        public string GoogleSearchDescription1 { get; set;  }

        [GermanAttribute("Voraussetzungen")]
        [DefaultValue("Preferences")]
        public string GoogleSearchPreferences { get; set;  }

        [GermanAttribute("Damit Google tätig wird, müssen bestimmte Voraussetzungen erfüllt sein. Wie auf der Webseite zu lesen ist, müssen folgende Voraussetzungen erfüllt sein:")]
        [DefaultValue("In order that Google will execute this request, the following preferences must be fulfilled:")]
        public string GoogleSearchPreferencesDesc { get; set;  }

        /// <summary>
        /// The two item texts begin with "- " as part of the text, so the dash is stored in the
        /// files.
        /// </summary>
        [GermanAttribute("- Datenschutzrecht des/r Betroffenen muss schwerer wiegen als das Interesse der Verfügbarkeit der betreffenden Suchergebnisse")]
        [DefaultValue("- The person's privacy rights must outweigh the interests in those search results.")]
        public string GoogleSearchPreferencesItem1 { get; set;  }

        [GermanAttribute("- Zur Verifizierung solltest Du bei der Einreichung des ausgefüllten Antrags eine Kopie eines Lichtbildausweises beilegen. (Ein Personalausweis ist nicht nötig, kann aber auch genutzt werden.)")]
        [DefaultValue("- For verfication please provide a copy of a document that verifies your identity (A passport or other government-issued ID is not required.)")]
        public string GoogleSearchPreferencesItem2 { get; set;  }

        /// <summary>
        /// The closing question of this group, followed by two button keys.
        /// </summary>
        [GermanAttribute("Google bietet für diesen Vorgang ein Formular an. Du kannst nun selbst entscheiden, ob Du das Formular über Deinen Standard-Browser oder über GClean ausfüllen möchtest.")]
        [DefaultValue("For this process Google offers a form. You can open this form using your favorite browser or open it directly in GClean.")]
        public string GoogleSearchQuestion { get; set;  }

        [GermanAttribute("Formular im Browser öffnen")]
        [DefaultValue("Open form in a browser")]
        public string GoogleSearchOpenGoogleForm { get; set;  }

        [GermanAttribute("Formular in GClean öffnen")]
        [DefaultValue("Open form in GClean")]
        public string GoogleSearchFillForm { get; set;  }

        /// <summary>
        /// Heading with no placeholder.
        /// </summary>
        [GermanAttribute("Stand der Bereinigung")]
        [DefaultValue("Cleaning Status")]
        public string CleaningListTitle { get; set;  }

        [GermanAttribute("Browser reinigen")]
        [DefaultValue("Clean Browser")]
        public string CleanBrowserTitle { get; set;  }

        /// <summary>
        /// CleanBrowserTitle, CleanBrowserComplete and CleanBrowserDescription are three separate
        /// keys.
        /// </summary>
        [GermanAttribute("Browser komplett reinigen")]
        [DefaultValue("Clean browser completely")]
        public string CleanBrowserComplete { get; set;  }

        [GermanAttribute("Reinigung nicht empfohlen")]
        [DefaultValue("Cleaning not recommended")]
        public string CleaningOptionNotRecommendedTitle { get; set;  }

        /// <summary>
        /// Long description; both versions offer the same two choices.
        /// </summary>
        [GermanAttribute("Eine Reinigung dieser Daten würde nicht der empfohlenen Sicherheitseinstellung entsprechen. Du hast nun die Möglichkeit, die zugehörige, empfohlene Sicherheitseinstellung zu ändern und/oder die Reinigung durchzuführen.")]
        [DefaultValue("A cleaning of this data would not be in accordance with the suggested security setting. You can now change the associated, suggested security setting and/or perform the cleaning.")]
        public string CleaningOptionNotRecommendedDescription { get; set;  }

        [GermanAttribute("Du kannst hier eine vollständige Reinigung des Browsers durchführen, bei der alle Daten mit einem Klick gelöscht werden.")]
        [DefaultValue("Here you can perform a complete cleaning of the browser. All data will be deleted with one click.")]
        public string CleanBrowserDescription { get; set;  }

        [GermanAttribute("Informationen zu den Reinigungsoptionen")]
        [DefaultValue("Cleaning Options Explanation")]
        public string CleaningExplanationTitle { get; set;  }

        [GermanAttribute("Auf der rechten Seite siehst Du eine Liste mit Reinigungsoptionen. Wenn Du mit dem Mauszeiger über eine Reinigungsoptionen gehst, wird hier eine Beschreibung angezeigt.")]
        [DefaultValue("On the right side you find a list with cleaning options. If you move your cursor on top of a cleaning option you will see a description in this box.")]
        public string CleaningExplanationDescription { get; set;  }

        /// <summary>
        /// The three CleanButton captions differ only in their number suffix.
        /// </summary>
        [GermanAttribute("Reinigen")]
        [DefaultValue("Clean Up")]
        public string CleanButton1Title { get; set;  }

        [GermanAttribute("Gereinigt")]
        [DefaultValue("Cleaned")]
        public string CleanButton2Title { get; set;  }

        [GermanAttribute("Starten")]
        [DefaultValue("Start")]
        public string CleanButton3Title { get; set;  }

        /// <summary>
        /// From here the keys come in sets of Title_, Description_ and LongDescription_ sharing a
        /// suffix. The prefix is part of each key, so the three are separate entries.
        /// </summary>
        [GermanAttribute("Browserverlauf löschen")]
        [DefaultValue("Clear browser history")]
        public string Title_CleanHistory { get; set;  }

        [GermanAttribute("Löscht den Verlauf der besuchten Webseiten")]
        [DefaultValue("Clears the history of visited websites")]
        public string Description_CleanHistory { get; set;  }

        [GermanAttribute("Der Browserverlauf beinhaltet Informationen über die von Dir besuchten Webseiten. Über diese Funktion können andere Nutzer an Deinem Rechner die von Dir besuchten Webseiten herausfinden. Wenn Du den Browserverlauf bereinigst, werden diese Informationen gelöscht.")]
        [DefaultValue("History data provides information about the websites that you have visited. If you delete this information no other user on your computer can find out which websites you have visited. Note that all entries in the history dialog of your browser will disappear.")]
        public string LongDescription_CleanHistory { get; set;  }

        [GermanAttribute("Browsercache leeren")]
        [DefaultValue("Clear browser cache")]
        public string Title_CleanCache { get; set;  }

        [GermanAttribute("Löscht die im Cache gespeicherten Webseiten")]
        [DefaultValue("Deletes cached websites")]
        public string Description_CleanCache { get; set;  }

        [GermanAttribute("Dein Browser speichert Bilder und andere Daten besuchter Webseiten auf Deinem Rechner, um die Seiten später schneller laden zu können. Du kannst diese Daten bereinigen, um damit Informationen besuchter Webseiten zu löschen.")]
        [DefaultValue("Your browser stores images and other data of websites you visited on your local computer. You can clean the browser cache if you want to delete this data.")]
        public string LongDescription_CleanCache { get; set;  }

        /// <summary>
        /// Same texts as DeleteCookies above, under a different key.
        /// </summary>
        [GermanAttribute("Cookies löschen")]
        [DefaultValue("Delete Cookies")]
        public string Title_CleanCookies { get; set;  }

        [GermanAttribute("Löscht die gespeicherten Cookies")]
        [DefaultValue("Deletes saved cookies")]
        public string Description_CleanCookies { get; set;  }

        [GermanAttribute("Einige Webseiten speichern Informationen über Deinen Besuch einer Seite in sogenannten Cookies auf Deinem Computer. Die können diese Informationen mit den Cookies löschen. Nutze den Cookie Manager, um Cookies von vertrauenswürdigen Webseiten zu schützen.")]
        [DefaultValue("Some websites store information about your browser, your computer or customer information in cookies on your computer. You can delete this information if you clean these cookies. Use the cookie manager to delete all cookies on your computer or to protect cookis of specific websites.")]
        public string LongDescription_CleanCookies { get; set;  }

        [GermanAttribute("DOM-Cookies löschen")]
        [DefaultValue("Delete DOM Cookies")]
        public string Title_CleanDOMCookies { get; set;  }

        [GermanAttribute("Löscht die gespeicherten DOM-Cookies")]
        [DefaultValue("Deletes saved DOM cookies")]
        public string Description_CleanDOMCookies { get; set;  }

        /// <summary>
        /// Same texts as LongDescription_DOMCookies further down. Each key still gets its own
        /// entry.
        /// </summary>
        [GermanAttribute("DOM Cookies werden von einigen modernen Browsern unterstützt. Mit diesen Cookies können benutzerspezifische Daten auf Deinem Computer gespeichert und von Webseiten abgerufen werden. Im Gegensatz zu 'normalen' Cookies können DOM Cookies jeweils bis zu 5 Megabyte an Daten speichern.")]
        [DefaultValue("DOM cookies are supported by Firefox. This cookies are used by websites to store user specific information on your computer. Compared to 'normal' cookies DOM cookies can be much bigger up to 5 Megabytes.")]
        public string LongDescription_CleanDOMCookies { get; set;  }

        [GermanAttribute("Downloadliste leeren")]
        [DefaultValue("Clear download list")]
        public string Title_CleanDownloadList { get; set;  }

        [GermanAttribute("Entfernt Einträge in der Downloadliste")]
        [DefaultValue("Deletes download list entries")]
        public string Description_CleanDownloadList { get; set;  }

        [GermanAttribute("Einige Browser verwalten eine Liste mit Downloads, die Du vorgenommen hast. Nutze diese Option um die Download-Liste des ausgewählten Browsers zu bereinigen.")]
        [DefaultValue("Some browsers maintain a list of files you downloaded. Use this option to clean this list.")]
        public string LongDescription_CleanDownloadList { get; set;  }

        /// <summary>
        /// The suffix is FormCache while the texts speak of form data. Lookups use the suffix as
        /// written.
        /// </summary>
        [GermanAttribute("Formulardaten löschen")]
        [DefaultValue("Delete form data")]
        public string Title_CleanFormCache { get; set;  }

        [GermanAttribute("Löscht die gespeicherten Formulardaten")]
        [DefaultValue("Deletes saved form data")]
        public string Description_CleanFormCache { get; set;  }

        [GermanAttribute("Viele Browser sind in der Lage einmal eingegebene Formulardaten dauerhaft zu speichern. Wenn Du nicht möchtest, dass andere Personen an Deinem Rechner diese Formulardarten einsehen können, dann solltest Du diese Formulardaten bereinigen.")]
        [DefaultValue("Many browsers are able to store form data you typed into web forms. If you don't want other people using your computer to see this information you should delete these stored data.")]
        public string LongDescription_CleanFormCache { get; set;  }

        /// <summary>
        /// Six keys here have empty text in both attributes. On every WriteLanguageFiles run each
        /// is logged as not set, replaced by its empty DefaultValue, and added as an empty string
        /// to both collections, so both files get an empty entry.
        /// </summary>
        [GermanAttribute("")]
        [DefaultValue("")]
        public string Title_CleanGoogleCookies { get; set;  }

        [GermanAttribute("")]
        [DefaultValue("")]
        public string Description_CleanGoogleCookies { get; set;  }

        [GermanAttribute("")]
        [DefaultValue("")]
        public string LongDescription_CleanGoogleCookies { get; set;  }

        [GermanAttribute("")]
        [DefaultValue("")]
        public string Title_CleanIndex { get; set;  }

        [GermanAttribute("")]
        [DefaultValue("")]
        public string Description_CleanIndex { get; set;  }

        [GermanAttribute("")]
        [DefaultValue("")]
        public string LongDescription_CleanIndex { get; set;  }

        /// <summary>
        /// Non-empty texts resume with the offline content triple.
        /// </summary>
        [GermanAttribute("Offline-Inhalte bereinigen")]
        [DefaultValue("Clean offline websites content")]
        public string Title_CleanOfflineContent { get; set;  }

        [GermanAttribute("Gespeicherte Webseiten löschen")]
        [DefaultValue("Deletes saved websites")]
        public string Description_CleanOfflineContent { get; set;  }

        [GermanAttribute("Einige Browser können lokal Webseiten auf Deinem Computer speichern. Du kannst diese Daten mit Hilfe von GClean löschen.")]
        [DefaultValue("Some browsers can store websites on your local computer. Use the button on the right to delete these websites.")]
        public string LongDescription_CleanOfflineContent { get; set;  }

        /// <summary>
        /// Icon cache triple; the long texts explain the same two reasons in both languages.
        /// </summary>
        [GermanAttribute("Icon-Cache bereinigen")]
        [DefaultValue("Clean the Icon Cache")]
        public string Title_CleanIconCache { get; set;  }

        [GermanAttribute("Löscht die Logos der gespeicherten Webseiten")]
        [DefaultValue("Deletes the icons of websites you visited")]
        public string Description_CleanIconCache { get; set;  }

        [GermanAttribute("Im Icon-Cache eines Browsers können Logos der von Dir besuchten Webseiten abgespeichert werden. Einerseits verbraucht der Icon-Cache Speicherplatz auf Deiner Festplatte, andererseits kann man anhand der Icons nachvollziehen, welche Webseiten Du besucht hast. Wenn Du dies nicht wünschst, dann kannst Du den Icon Cache bereinigen.")]
        [DefaultValue("The icon cache is used by browsers to store the icons of websites you visited. On the one hand the icon cache needs some disk space of your hard disk, on the other hand the icon cache enables people on your computer to see what for websites you were visiting. If you don’t want this, you can delete the icon cache.")]
        public string LongDescription_CleanIconCache { get; set;  }

        /// <summary>
        /// The saved password triple; its texts are independent of the SavePasswords triple further
        /// down.
        /// </summary>
        [GermanAttribute("Gespeicherte Passwörter löschen")]
        [DefaultValue("Delete saved passwords")]
        public string Title_CleanSavedPasswords { get; set;  }

        [GermanAttribute("Löscht die gespeicherten Passwörter")]
        [DefaultValue("Deletes the saved passwords")]
        public string Description_CleanSavedPasswords { get; set;  }

        [GermanAttribute("Verschiedene Browser sind in der Lage einmal eingegebene Passwörter zu speichern. Dadurch wird das Risiko erhöht, dass sich Personen auch ohne Kenntnis Deiner Passwörter Zugang zu persönlichen Informationen verschaffen. Lösche gespeicherte Passwörter, um dieses Risiko zu vermeiden.")]
        [DefaultValue("Many Browsers can save passwords you typed into web forms. This increases the risk that even persons who don't know your passwords may access personal information. To prevent this you should delete saved passwords.")]
        public string LongDescription_CleanSavedPasswords { get; set;  }

        /// <summary>
        /// Setting triples rather than cleaning triples begin here, using the same three-prefix
        /// naming.
        /// </summary>
        [GermanAttribute("URL speichern")]
        [DefaultValue("Remember URLs")]
        public string Title_SaveUrl { get; set;  }

        [GermanAttribute("Vom Benutzer eingegebene URL's speichern")]
        [DefaultValue("Cache and remember URLs you typed in")]
        public string Description_SaveUrl { get; set;  }

        [GermanAttribute("Einige Browser können eingegebene Internetadressen speichern, sodass sie bei einer späteren Eingabe vorgeschlagen werden. Wenn Du dies nicht wünschst, dann kannst Du diese Einstellung deaktivieren.")]
        [DefaultValue("Some browsers can remember URLs of websites you visited or you typed in. You can disable this option to prevent browsers from saving this information.")]
        public string LongDescription_SaveUrl { get; set;  }

        /// <summary>
        /// The German and English long texts of this triple differ in length; each file keeps its
        /// own.
        /// </summary>
        [GermanAttribute("Formulare automatisch füllen")]
        [DefaultValue("AutoComplete Forms")]
        public string Title_AutoFillForm { get; set;  }

        [GermanAttribute("Automatisches Vervollständigen von Browser-Formularen")]
        [DefaultValue("Automatic completion of web browser forms")]
        public string Description_AutoFillForm { get; set;  }

        [GermanAttribute("Durch das automatische Vervollständigen von Formularen speichert Dein Browser Informationen ab, die Du auf Internetseiten eingegeben hast.")]
        [DefaultValue("Autocomplete forms makes the browser store any information yout typed in website text fields. Other users using your computer account may see this information.")]
        public string LongDescription_AutoFillForm { get; set;  }

        [GermanAttribute("Passwörter speichern")]
        [DefaultValue("Remember Passwords")]
        public string Title_SavePasswords { get; set;  }

        [GermanAttribute("Passwörter speichern und Passwortfelder automatisch füllen")]
        [DefaultValue("Store and remember your passwords")]
        public string Description_SavePasswords { get; set;  }

        [GermanAttribute("Dein Browser kann einmal eingegebene Passwörter speichern, um Passwortfelder automatisch auszufüllen. Dies stellt ein Sicherheitsrisiko dar, sobald unberechtigte Personen Deinen Rechner benutzen.")]
        [DefaultValue("Password caching makes your browser store passwords you typed in while browsing. This is very convenient of course but the downside is that other people may misuse this information to login to your website with the passwords you have stored.")]
        public string LongDescription_SavePasswords { get; set;  }

        /// <summary>
        /// Title_DOMCookies and Title_CleanDOMCookies are separate keys with different texts.
        /// </summary>
        [GermanAttribute("DOM-Cookies")]
        [DefaultValue("DOM Cookies")]
        public string Title_DOMCookies { get; set;  }

        [GermanAttribute("DOM-Cookies speichern")]
        [DefaultValue("Save DOM cookies")]
        public string Description_DOMCookies { get; set;  }

        [GermanAttribute("DOM Cookies werden von einigen modernen Browsern unterstützt. Mit diesen Cookies können benutzerspezifische Daten auf Deinem Computer gespeichert und von Webseiten abgerufen werden. Im Gegensatz zu 'normalen' Cookies können DOM Cookies jeweils bis zu 5 Megabyte an Daten speichern.")]
        [DefaultValue("DOM cookies are supported by Firefox. This cookies are used by websites to store user specific information on your computer. Compared to 'normal' cookies DOM cookies can be much bigger up to 5 Megabytes.")]
        public string LongDescription_DOMCookies { get; set;  }

        /// <summary>
        /// The German title is spelled differently from the English; both are stored as written.
        /// </summary>
        [GermanAttribute("Anti-Phising-Filter")]
        [DefaultValue("Anti Phishing Filter")]
        public string Title_AntiPhishing { get; set;  }

        [GermanAttribute("Phishing-Schutz")]
        [DefaultValue("Phishing protection")]
        public string Description_AntiPhishing { get; set;  }

        [GermanAttribute("Anti-Phishing-Filter schützt Dich vor Betrugsversuchen durch gefälschte Webseiten. Einige Browser übermitteln für diese Funktion Informationen über die von Dir besuchten Webseiten in das Internet.")]
        [DefaultValue("Anti Phishing protects you from being frauded by phishing websites. If you use this information your browser may send information about the websites you visit to the internet.")]
        public string LongDescription_AntiPhishing { get; set;  }

        [GermanAttribute("Fehlerhafte URL's übermitteln")]
        [DefaultValue("Transfer Misspelled URLs")]
        public string Title_SubmitWrongURLs { get; set;  }

        [GermanAttribute("Fehlerhafte URL's übermitteln, um Korrekturvorschläge zu erhalten")]
        [DefaultValue("Transfer misspelled URL to suggest corrections")]
        public string Description_SubmitWrongURLs { get; set;  }

        [GermanAttribute("Einige Browser übermitteln falsch eingegebene Internetadressen an einen Server, um eine Suchanfrage durchzuführen und Dir die Ergebnisse anzuzeigen. Wenn Du nicht willst, dass von Dir eingegebene Internetadressen auf diese Weise versandt werden, dann schalte diese Funktion aus.")]
        [DefaultValue("Some Browsers submit misspelled URL to a server to start a search request for the typed URL. If you don't want this information to be sent disable this option.")]
        public string LongDescription_SubmitWrongURLs { get; set;  }

        /// <summary>
        /// The English title starts with the verb form "Suggests", the German with the infinitive;
        /// each is stored as written.
        /// </summary>
        [GermanAttribute("Seiten vorschlagen")]
        [DefaultValue("Suggests Websites")]
        public string Title_SuggestPage { get; set;  }

        [GermanAttribute("Daten über besuchte Seiten übermitteln und basierend darauf Seiten vorschlagen")]
        [DefaultValue("Submit information of visited websites and based upon that suggest Websites")]
        public string Description_SuggestPage { get; set;  }

        [GermanAttribute("Der Microsoft Internet Explorer überträgt von Dir besuchte Internetseiten, um weitere Seiten vorzuschlagen, die Du ggf. besuchen möchtest.")]
        [DefaultValue("Microsoft Internet Explorer submits information about websites you already have visited to suggest URLs you would like to visit too. This is done by using the 'Suggest Sites' feature.")]
        public string LongDescription_SuggestPage { get; set;  }

        /// <summary>
        /// The DNS prefetch triple; the long texts end with the same recommendation in both
        /// languages.
        /// </summary>
        [GermanAttribute("DNS-Vorabruf")]
        [DefaultValue("DNS Prefetch")]
        public string Title_PrefetchDNS { get; set;  }

        [GermanAttribute("DNS-Adressen im Vorfeld abrufen")]
        [DefaultValue("Resolve DNS adresses")]
        public string Description_PrefetchDNS { get; set;  }

        [GermanAttribute("Der DNS Vorabruf sorgt dafür, dass der Browser automatisch für alle Links auf einer Webseite die IP-Adressen dieser Links ermittelt. Dafür werden sogenannte DNS-Anfragen an Server im Internet geschickt, auch ohne dass Du nur einen Link angeklickt hast. Es wird empfohlen, diese Einstellung auszuschalten.")]
        [DefaultValue("Some browser are able to resolve the IP adresses of all links on a website you visit. They may do this even if you don't click on any of these links. It is recommended to disable this option.")]
        public string LongDescription_PrefetchDNS { get; set;  }

        /// <summary>
        /// The German title keeps the product name while the English names a service. The key is
        /// the same for both.
        /// </summary>
        [GermanAttribute("Google Updater")]
        [DefaultValue("Google Update Service")]
        public string Title_GoogleUpdater { get; set;  }

        [GermanAttribute("Dienst, um Google Chrome automatisch zu aktualisieren")]
        [DefaultValue("Service which updates Google Chrome automatically")]
        public string Description_GoogleUpdater { get; set;  }

        [GermanAttribute("Der Google Update Dienst läuft auf Deinem Computer und beobachtet alle installierten Google Softwareprodukte. Du können mit dieser Einstellung den Update Dienst ein- und ausschalten.")]
        [DefaultValue("The Google Update Service is running on your computer watching which Google products are installed. You can disable the update service here.")]
        public string LongDescription_GoogleUpdater { get; set;  }

        [GermanAttribute("Absturzberichte übermitteln")]
        [DefaultValue("Send Crash Reports")]
        public string Title_SendErrorReport { get; set;  }

        [GermanAttribute("Sendet die Absturzberichte des Browsers an den Hersteller")]
        [DefaultValue("Send reports on browser crash")]
        public string Description_SendErrorReport { get; set;  }

        [GermanAttribute("Falls Dein Browser abstürzen sollte, dann wird ein Absturzbericht mit Informationen über Deinen Computer zum Browserhersteller geschickt. Du kannst diese Einstellung deaktivieren.")]
        [DefaultValue("When your browser crashes it sends information about your computer to the producer of your browser. If you don't want your browser to send crash reports disable this function.")]
        public string LongDescription_SendErrorReport { get; set;  }

        /// <summary>
        /// URL transfer triple; the German long text names a destination that the English does not.
        /// </summary>
        [GermanAttribute("URL übermitteln")]
        [DefaultValue("URL Transfer")]
        public string Title_SendURL { get; set;  }

        [GermanAttribute("Daten über besuchte Seiten übermitteln")]
        [DefaultValue("Submit visited sites information")]
        public string Description_SendURL { get; set;  }

        [GermanAttribute("Um eingegebene Internetadressen automatisch zu vervollständigen, überträgt der Browser Deine Eingaben automatisch an Google. Wenn Du dies nicht wünschst, dann deaktiviere diese Einstellung.")]
        [DefaultValue("Some Browsers send information about the URLs you visit. If you don't want your typed URLs to be transfered disable this option.")]
        public string LongDescription_SendURL { get; set;  }

        /// <summary>
        /// Identical title in both attributes.
        /// </summary>
        [GermanAttribute("Referrer")]
        [DefaultValue("Referrer")]
        public string Title_Referrer { get; set;  }

        [GermanAttribute("Übertragung des Referrer ein- oder ausschalten")]
        [DefaultValue("Enable or disable sending the referrer")]
        public string Description_Referrer { get; set;  }

        [GermanAttribute("Wenn Du von einer Webseite auf eine andere Webseite wechselst, dann können einige Browser einen sogenannten Referrer übertragen. Dabei handelt es sich um die Information, von welcher Seite Du soeben gekommen bist. Es ist möglich die Übermittlung dieser Information abzuschalten, welches aber zu Problemen führen kann, da einige Webseiten diese Information benötigen, um korrekt zu funktionieren.")]
        [DefaultValue("If you visit a new website some browsers can send information about what website you just came from. This information is called referrer. You may turn off sending the referrer but some websites need this information and its absence can cause problems.")]
        public string LongDescription_Referrer { get; set;  }

        /// <summary>
        /// DoNotTrack triple, written without hyphens in the key.
        /// </summary>
        [GermanAttribute("DoNotTrack-Header senden")]
        [DefaultValue("Send Do Not Track Header")]
        public string Title_DoNotTrack { get; set;  }

        [GermanAttribute("Webseiten mitteilen, dass man nicht verfolgt werden möchte")]
        [DefaultValue("Ask websites not to track your browsing behavior")]
        public string Description_DoNotTrack { get; set;  }

        [GermanAttribute("Ist diese Einstellung aktiviert, werden die von Dir besuchten Webseiten durch ein Cookie informiert, dass Dein Verhalten auf den Webseiten nicht verfolgt und aufgezeichnet werden soll.")]
        [DefaultValue("If this setting is activated, your browser will inform visited websites via cookie not to track your browsing behavior.")]
        public string LongDescription_DoNotTrack { get; set;  }

        /// <summary>
        /// Geolocation triple. The English title says Show while the German says transmit, under
        /// one key.
        /// </summary>
        [GermanAttribute("Aufenthaltsort übermitteln")]
        [DefaultValue("Show Geolocation")]
        public string Title_ShowGeoLocation { get; set;  }

        [GermanAttribute("Webseiten Deinen Aufenthaltsort übermitteln")]
        [DefaultValue("Submit geolocation to websites")]
        public string Description_ShowGeoLocation { get; set;  }

        [GermanAttribute("Einige Browser können den von Dir besuchten Webseiten mitteilen, wo Du dich in etwa befindest. Dies kann für passendere Suchergebnisse genutzt werden, aber dadurch kann auch ein genaueres Profil von Dir angelegt werden.")]
        [DefaultValue("Some browsers can submit your approximate location to visited websites. You will get more accurate search results but it is possible to create a more accurate profile of you.")]
        public string LongDescription_ShowGeoLocation { get; set;  }

        /// <summary>
        /// The German long text names a different product from the English; each file holds its own
        /// wording.
        /// </summary>
        [GermanAttribute("Google Analytics blockieren")]
        [DefaultValue("Block Google Analytics")]
        public string Title_GoogleAnalytics { get; set;  }

        [GermanAttribute("Kommunikation mit Google Analytics-Servern blockieren")]
        [DefaultValue("Block the communication with Google Analytics server")]
        public string Description_GoogleAnalytics { get; set;  }

        [GermanAttribute("Viele Webseiten benutzen Google Analytics um Informationen über ihre Besucher zu erhalten. Google Analytics wird dafür in solche Webseiten eingebaut. Dein Computer wird von diesen Webseiten angewiesen, Systeminfos an Google zu senden. Das kannst Du mit AntiBrowserSpy unterbinden.")]
        [DefaultValue("Many websites are using Google Analytics to gather information about their visitors. Google Analytics is is a part of these websites. It tells your computer to collect information about your system and send it to Google. You can tell your computer not to send any information to the Google Analytics Servers in the internet.")]
        public string LongDescription_GoogleAnalytics { get; set;  }

        /// <summary>
        /// The plug-in cookie triples for two players follow the same layout.
        /// </summary>
        [GermanAttribute("Silverlight-Cookies erlauben")]
        [DefaultValue("Enable Silverlight Cookies")]
        public string Title_SilverlightCookies { get; set;  }

        [GermanAttribute("Das Erstellen von MS Silverlight-Cookies erlauben")]
        [DefaultValue("Enable the use of MS Silverlight cookies")]
        public string Description_SilverlightCookies { get; set;  }

        [GermanAttribute("Silverlight ist eine Technologie von Microsoft, um animierte Inhalte von Webseiten in Deinem Browser anzuzeigen. Falls Du im Internet Silverlight-Webseiten besuchst, dann kann Dein Browser Informationen dieser Webseiten auf Deinem Computer speichern. Du kannst das Speichern von Silverlight-Cookies erlauben oder ausschalten. In seltenen Fällen können Webseiten nicht richtig angezeigt werden, wenn Silverlight-Cookies nicht erlaubt sind.")]
        [DefaultValue("Microsoft Silverlight is a technology to display animated content of Silverlight websites. These websites may save information on your computer. You can allow or disable that Silverlight cookies are saved on your computer.")]
        public string LongDescription_SilverlightCookies { get; set;  }

        /// <summary>
        /// The second plug-in cookie triple, parallel to the one above.
        /// </summary>
        [GermanAttribute("Flash Player-Cookies erlauben")]
        [DefaultValue("Enable Flash Player Cookies")]
        public string Title_FlashPlayerCookies { get; set;  }

        [GermanAttribute("Das Erstellen von Flash Player-Cookies erlauben")]
        [DefaultValue("Enable the use of Flash Player cookies")]
        public string Description_FlashPlayerCookies { get; set;  }

        [GermanAttribute("Falls Du im Internet Flash-Filme ansiehst (z.B. auf YouTube etc.), kann Dein Flash Player Informationen über diese Filme und die besuchten Webseiten auf Deinem Computer speichern. Du kannst das Speichern dieser Flash Player-Cookies erlauben oder ausschalten.")]
        [DefaultValue("If you watch Flash movies (e.g. on YouTube) the Flash Player may save information about the visited sites and movies on your computer. You may allow or disable that Flash Player cookies are saved on your computer.")]
        public string LongDescription_FlashPlayerCookies { get; set;  }

        /// <summary>
        /// The security report triple; both long texts name the same browser.
        /// </summary>
        [GermanAttribute("Sicherheitsberichte versenden")]
        [DefaultValue("Report Possible Security Incidents")]
        public string Title_SecurityReports { get; set;  }

        [GermanAttribute("Übermittelt Berichte über mögliche sicherheitsrelevante Zwischenfälle")]
        [DefaultValue("Send reports about possible security incidents")]
        public string Description_SecurityReports { get; set;  }

        [GermanAttribute("Diese Einstellung erlaubt Google Chrome Berichte über mögliche Sicherheitsvorfälle an Google zu senden.")]
        [DefaultValue("This setting enables Google Chrome to send reports about possible security incidents to Google.")]
        public string LongDescription_SecurityReports { get; set;  }

        /// <summary>
        /// The spelling service triple; the titles differ in focus between the two languages.
        /// </summary>
        [GermanAttribute("Auf Rechtschreibfehler prüfen")]
        [DefaultValue("Use Spelling Web Service")]
        public string Title_SpellingService { get; set;  }

        [GermanAttribute("Prüfe Rechtschreibfehler mit Hilfe eines Webdienstes")]
        [DefaultValue("Resolve spelling errors by using a web service")]
        public string Description_SpellingService { get; set;  }

        [GermanAttribute("Google Chrome sendet eingegebenen Text an die Google-Server, um diesen auf Rechtschreibfehler zu prüfen.")]
        [DefaultValue("Google Chrome sends text you typed to Google's servers to do a spell check.")]
        public string LongDescription_SpellingService { get; set;  }

        /// <summary>
        /// The toolbar triples start here; all share the Toolbar prefix after Title_, Description_
        /// or LongDescription_.
        /// </summary>
        [GermanAttribute("Suchhistorie")]
        [DefaultValue("Search History")]
        public string Title_ToolbarSearchHistory { get; set;  }

        [GermanAttribute("Suchhistorie speichern")]
        [DefaultValue("Store search history")]
        public string Description_ToolbarSearchHistory { get; set;  }

        [GermanAttribute("Google Toolbar kann speichern, nach welchen Begriffen Du in der Vergangenheit gesucht hast. Das kann ein Sicherheitsrisiko darstellen, wenn Du nicht alleiniger Benutzer Deines Computers bist. Falls Du Deinen Computer mit anderen Benutzern teilen wird empfohlen, diese Funktion der Google Toolbar auszuschalten.")]
        [DefaultValue("Google Toolbar can remember all your search requests of the past. This may be a security risk, if you are not the only user of your computer. If your share your computer with other users it is recommended to turn off this feature.")]
        public string LongDescription_ToolbarSearchHistory { get; set;  }

        /// <summary>
        /// The German title names both form data and passwords, while the English names only forms.
        /// </summary>
        [GermanAttribute("Formulardaten und Passwörter")]
        [DefaultValue("Autocomplete Forms")]
        public string Title_ToolbarAutocompleteForms { get; set;  }

        [GermanAttribute("Formulardaten und Passwörter speichern")]
        [DefaultValue("Save form data and passwords")]
        public string Description_ToolbarAutocompleteForms { get; set;  }

        [GermanAttribute("Google Toolbar kann Web-Formulare und Passwortfelder automatisch ausfüllen. Das kann ein Sicherheitsrisiko darstellen, wenn Du nicht alleiniger Benutzer Deines Computers bist. Falls Du Deinen Computer mit anderen Benutzern teilen, wird empfohlen, diese Funktion der Google Toolbar auszuschalten.")]
        [DefaultValue("Google Toolbar can automatically fill web forms and password fields. This may be a security risk, if you are not the only user of your Computer. In that case it is recommended to turn off this feature.")]
        public string LongDescription_ToolbarAutocompleteForms { get; set;  }

        [GermanAttribute("Nutzungsstatistiken")]
        [DefaultValue("Usage Statistics")]
        public string Title_ToolbarStatistics { get; set;  }

        [GermanAttribute("Nutzungsstatistiken senden")]
        [DefaultValue("Send usage statistics")]
        public string Description_ToolbarStatistics { get; set;  }

        [GermanAttribute("Google Toolbar kann Statistiken darüber erstellen, wie Du das Programm nutzt. Wenn Du verhindern möchtest, dass die Google Toolbar diese Statistiken an Google sendet, dann solltest Du diese Einstellung ausschalten.")]
        [DefaultValue("Google Toolbar can create statistics about its usage. If you don’t want this statistics to be sent to Google, turn of this feature.")]
        public string LongDescription_ToolbarStatistics { get; set;  }

        /// <summary>
        /// The key ends in MisspelledUrls, while Title_SubmitWrongURLs above covers the same topic
        /// under another key.
        /// </summary>
        [GermanAttribute("Fehlerhafte URL's")]
        [DefaultValue("Misspelled URLs")]
        public string Title_ToolbarMisspelledUrls { get; set;  }

        [GermanAttribute("Fehlerhafte URLs an Google übermitteln")]
        [DefaultValue("Transfer misspelled URLs to Google")]
        public string Description_ToolbarMisspelledUrls { get; set;  }

        [GermanAttribute("Falls Du eine fehlerhafte URL einer Webseite eingegeben hast, dann kann die Google Toolbar Dir entsprechende Korrekturvorschläge machen. In dem Fall wird die falsch eingegebene URL an Google gesandt. Wenn Du dies unterbinden möchtest, dann kannst Du die Funktion ausschalten.")]
        [DefaultValue("If you were searching for a misspelled URL, Google Toolbar can suggest some corrections to help you searching for the websites. To provide this service the misspelled URL is submitted to Google. If you want to prevent this, turn of the feature.")]
        public string LongDescription_ToolbarMisspelledUrls { get; set;  }

        /// <summary>
        /// The key ends in PageRank while the titles speak of visited sites; lookups use the key.
        /// </summary>
        [GermanAttribute("Besuchte URL's übermitteln")]
        [DefaultValue("Visited Sites Transfer")]
        public string Title_ToolbarPageRank { get; set;  }

        [GermanAttribute("Die URL's aller besuchten Seiten an Google übermitteln")]
        [DefaultValue("Transfer URLs of all visited websites to Google")]
        public string Description_ToolbarPageRank { get; set;  }

        [GermanAttribute("Wenn Du in Deiner Google Toolbar die Funktion Page-Rank eingeschaltet hast, dann sendet Dein Browser Informationen über jede von Dir besuchte Webseite nach Google. Wenn Du dies unterbinden möchtest, dann kannst Du Page-Rank ausschalten.")]
        [DefaultValue("Google Toolbar offers a feature called “Page Rank”. This feature provides information about Googles search ranking of every visited website. To provide this information Google Toolbar sends the URL of every website you visit to Google. If you want to prevent this, turn of this feature.")]
        public string LongDescription_ToolbarPageRank { get; set;  }

        [GermanAttribute("Online-Lesezeichen")]
        [DefaultValue("Online Bookmarks")]
        public string Title_ToolbarOnlineBookmarks { get; set;  }

        [GermanAttribute("Online-Lesezeichen nutzen")]
        [DefaultValue("Use online bookmarks")]
        public string Description_ToolbarOnlineBookmarks { get; set;  }

        [GermanAttribute("Google Toolbar kann Deine Lesezeichen online speichern. Hierzu musst Du allerdings ein Google-Nutzerkonto angelegt haben. Wenn Du diese Funktion nicht selber aktiviert hast, solltest Du sie deaktivieren.")]
        [DefaultValue("Google Toolbar can save your bookmarks online. To use this feature you need to have a Google user account. If you didn’t activate this feature manually it is strongly recommended to turn it off.")]
        public string LongDescription_ToolbarOnlineBookmarks { get; set;  }

        [GermanAttribute("Suchbegriffe vorschlagen")]
        [DefaultValue("Search Suggestions")]
        public string Title_ToolbarSuggestSearchStrings { get; set;  }

        [GermanAttribute("Vorschläge für Suchbegriffe machen")]
        [DefaultValue("Suggest keywords for search requests")]
        public string Description_ToolbarSuggestSearchStrings { get; set;  }

        [GermanAttribute("Google Toolbar kann Dir beim Eingeben von Suchbegriffen Vorschläge machen, nach welchem Begriffen Du suchen könntest. Hierzu werden Informationen über Deinen Suchbegriff an Google übermittelt. Wenn Du dies unterbinden möchten, dann kannst Du die Funktion ausschalten.")]
        [DefaultValue("Google Toolbar can suggest search keywords while you enter a search request. To provide this information the toolbar submits everything you type in the search text filed to Google. If you don’t want this information to be sent to the internet, turn off the feature.")]
        public string LongDescription_ToolbarSuggestSearchStrings { get; set;  }

        /// <summary>
        /// Description_ToolbarGeoLocation has the same English text as Description_ShowGeoLocation
        /// but a different German text.
        /// </summary>
        [GermanAttribute("Standortübermittlung")]
        [DefaultValue("Geo Location")]
        public string Title_ToolbarGeoLocation { get; set;  }

        [GermanAttribute("Stellt den Standort für Webseiten bereit")]
        [DefaultValue("Submit geolocation to websites")]
        public string Description_ToolbarGeoLocation { get; set;  }

        [GermanAttribute("Google Toolbar kann Webseiten Deinen Standort zur Verfügung stellen, damit diese angepassten Inhalt darstellen.")]
        [DefaultValue("Google Toolbar can submit your approximate location to visited websites. You will get more accurate search results but it is possible to create a more accurate profile of you.")]
        public string LongDescription_ToolbarGeoLocation { get; set;  }

        [GermanAttribute("Suchen ohne URL")]
        [DefaultValue("Browse by Name")]
        public string Title_ToolbarSearchWithoutUrl { get; set;  }

        [GermanAttribute("Öffnen von Webseiten über Stichwörter")]
        [DefaultValue("Navigate to websites based on keywords")]
        public string Description_ToolbarSearchWithoutUrl { get; set;  }

        [GermanAttribute("Google Toolbar bietet die Möglichkeit an, über Stichwörter eine passende Webseite aufzurufen, falls Du die genaue URL nicht kennst.")]
        [DefaultValue("Google Toolbar allows navigating to a website by only using keywords. This can be useful if you don't know the url of that website.")]
        public string LongDescription_ToolbarSearchWithoutUrl { get; set;  }

        /// <summary>
        /// The last toolbar triple; the German and English titles differ in length.
        /// </summary>
        [GermanAttribute("Vorabruf von Webseiten")]
        [DefaultValue("Prefetch")]
        public string Title_ToolbarPrefetch { get; set;  }

        [GermanAttribute("Vorabrufen von Webseitinhalten")]
        [DefaultValue("Prefetching of Websites")]
        public string Description_ToolbarPrefetch { get; set;  }

        [GermanAttribute("Google Toolbar kann Inhalte von Webseiten vorab laden, die als Link auf der aktuell angezeigten Webseite verfügbar sind.")]
        [DefaultValue("Google Toolbar can load website content before you actually visit them. It will recognize links of the current visited website and load content of the websites behind these links.")]
        public string LongDescription_ToolbarPrefetch { get; set;  }

        /// <summary>
        /// The desktop triples start here, under the Desktop prefix.
        /// </summary>
        [GermanAttribute("Remotesuche")]
        [DefaultValue("Remote Search")]
        public string Title_DesktopRemoteSearching { get; set;  }

        [GermanAttribute("Externe Suchanfragen an Deinen Computer")]
        [DefaultValue("External search requests to your computer")]
        public string Description_DesktopRemoteSearching { get; set;  }

        [GermanAttribute("Google Desktop erlaubt das Durchsuchen Deines Computers von anderen Computern aus, die über das Internet auf Deinen Rechner zugreifen. Diese Einstellung muss normalerweise von Dir explizit eingeschaltet werden. Wenn Du die Funktion nicht absichtlich eingeschaltet hast, dann wird dazu geraten, sie abzuschalten. GClean ignoriert in der Standardkonfiguration diese Einstellung.")]
        [DefaultValue("Google Desktop may allow searching for files on your computer by other computers in your local network or the internet. This feature should be enabled by you manually. If you didn’t turn this setting yourself, it is strongly recommended to turn it off.")]
        public string LongDescription_DesktopRemoteSearching { get; set;  }

        [GermanAttribute("Nutzungsstatistiken und Absturzberichte")]
        [DefaultValue("Crash Reports and Usage Statistics")]
        public string Title_DesktopCrashReports { get; set;  }

        [GermanAttribute("Nutzungsstatistiken und Absturzberichte senden")]
        [DefaultValue("Send crash reports and usage statistics")]
        public string Description_DesktopCrashReports { get; set;  }

        [GermanAttribute("Google Desktop kann Statistiken darüber erstellen, wie Du das Programm nutzt. Außerdem kann Google Desktop bei Programmabstürzen sogenannte Absturzberichte erstellen. Wenn Du verhindern möchtest, dass Google Desktop diese Statistiken und Berichte an Google sendet, dann solltest Du diese Einstellung ausschalten.")]
        [DefaultValue("Google Desktop is able to create statistics about how you are using the program. If Google Desktop crashes, it can also create crash so called reports. If you don’t want this statistics and reports to be sent to Google, turn off this feature.")]
        public string LongDescription_DesktopCrashReports { get; set;  }

        /// <summary>
        /// Its German title matches ProgramTitle_Encrypt's German text, under another key.
        /// </summary>
        [GermanAttribute("Index-Dateien verschlüsseln")]
        [DefaultValue("Index File Encryption")]
        public string Title_DesktopFileEncryption { get; set;  }

        [GermanAttribute("Suchindex-Dateien verschlüsseln")]
        [DefaultValue("Encrypt search index files")]
        public string Description_DesktopFileEncryption { get; set;  }

        [GermanAttribute("Google Desktop erstellt Index-Dateien, in denen es speichert wo auf Deinem Computer welche Dateien zu finden sind. Google Desktop bietet die Möglichkeit diese Index-Dateien zu verschlüsseln.")]
        [DefaultValue("Google Desktop saves information about the files on your computer in some index files. These index files can be encrypted by Google Desktop.")]
        public string LongDescription_DesktopFileEncryption { get; set;  }

        /// <summary>
        /// The Earth triples start here; the German titles add a verb the English titles lack.
        /// </summary>
        [GermanAttribute("Google Earth Cache löschen")]
        [DefaultValue("Google Earth Cache")]
        public string Title_EarthCleanCache { get; set;  }

        [GermanAttribute("Cache mit geografischen Daten löschen")]
        [DefaultValue("Clean geographic data cache")]
        public string Description_EarthCleanCache { get; set;  }

        [GermanAttribute("Google Earth lädt aus dem Internet geografische Daten und andere Informationen herunter, um sie beim nächsten Programmstart schneller anzeigen zu können. Wenn Du über eine schnelle Internetverbindung verfügen, dann wird empfohlen, diese Daten regelmäßig zu löschen, um Speicherplatz zu sparen und ggf. neuere Daten herunterladen zu können.")]
        [DefaultValue("Google Earth downloads and saves geographical data and other information on your computer. If you have a fast internet connection it is recommended to clean the cache of Google Earth periodical.")]
        public string LongDescription_EarthCleanCache { get; set;  }

        /// <summary>
        /// The German title equals the German description of this triple, while the English ones
        /// differ. Only the English file distinguishes the two keys.
        /// </summary>
        [GermanAttribute("Nutzungsstatistiken senden")]
        [DefaultValue("Google Earth Crash Reports And Statistics")]
        public string Title_EarthUsageStatistics { get; set;  }

        [GermanAttribute("Nutzungsstatistiken senden")]
        [DefaultValue("Send crash reports and usage statistics")]
        public string Description_EarthUsageStatistics { get; set;  }

        [GermanAttribute("Google Earth kann Statistiken darüber erstellen, wie Du das Programm nutzt und diese Berichte an Google übermitteln. Wenn Du verhindern möchtest, dass Google Earth diese Statistiken und Berichte an Google sendet, dann solltest Du die Einstellung ausschalten.")]
        [DefaultValue("Google Earth can create statistics about how you are using the program and submit it to Google. If you don't want the statistics to be send to Google it is recommended to deactivate this setting.")]
        public string LongDescription_EarthUsageStatistics { get; set;  }

        [GermanAttribute("Google Earth Suchhistorie löschen")]
        [DefaultValue("Google Earth Search History")]
        public string Title_EarthCleanHistory { get; set;  }

        [GermanAttribute("Suchhistorie löschen")]
        [DefaultValue("Clean search history")]
        public string Description_EarthCleanHistory { get; set;  }

        [GermanAttribute("Google Earth speichert ab, nach welchen Orten Du im Programm gesucht hast. Wenn Du möchtest, dann kannst Du die Liste der gesuchten Orte löschen lassen.")]
        [DefaultValue("Google Earth saves what for places you were searching for. If you don’t want other user to read this information it is recommended to clean the Google Earth search history.")]
        public string LongDescription_EarthCleanHistory { get; set;  }

        /// <summary>
        /// The German title adds a verb while the English only names the ID.
        /// </summary>
        [GermanAttribute("Google Earth ID übermitteln")]
        [DefaultValue("Google Earth ID")]
        public string Title_EarthUserId { get; set;  }

        [GermanAttribute("Benutzer-ID übermitteln")]
        [DefaultValue("Transfer User ID")]
        public string Description_EarthUserId { get; set;  }

        [GermanAttribute("Google Earth erzeugt eine ID, die Dich als Anwender von Google Earth eindeutig identifiziert. Diese ID kann anonymisiert werden, damit Du nicht mehr identifizierbar bist.")]
        [DefaultValue("Google Earth generates a user ID that allows identifying you as a specific Google Earth user. This ID can be made anonymous so it’s not possible to identify you anymore.")]
        public string LongDescription_EarthUserId { get; set;  }

        /// <summary>
        /// HTTPS triple; the long texts recommend keeping the default in both languages.
        /// </summary>
        [GermanAttribute("HTTPS-Verbindungen")]
        [DefaultValue("HTTPS Connections")]
        public string Title_EarthUseHttps { get; set;  }

        [GermanAttribute("Nutze verschlüsselte HTTPS-Verbindungen")]
        [DefaultValue("Use encrypted HTTPS connections")]
        public string Description_EarthUseHttps { get; set;  }

        [GermanAttribute("Google Earth kann benötigte Daten über verschlüsselte HTTPS-Verbindungen herunterladen. Dies ist die Standardeinstellung und sollte nicht geändert werden.")]
        [DefaultValue("Google Earth can download needed data using encrypted HTTPS connections. This is the default setting and should not be changed.")]
        public string LongDescription_EarthUseHttps { get; set;  }

        /// <summary>
        /// The Picasa triples start here; Title_PicasaStatistics shares its texts with
        /// Title_ToolbarStatistics.
        /// </summary>
        [GermanAttribute("Nutzungsstatistiken")]
        [DefaultValue("Usage Statistics")]
        public string Title_PicasaStatistics { get; set;  }

        [GermanAttribute("Nutzungsstatistiken von Picasa an Google senden")]
        [DefaultValue("Send usage statistics of Picasa to Google")]
        public string Description_PicasaStatistics { get; set;  }

        [GermanAttribute("Google Picasa kann Statistiken darüber erstellen, wie Du das Programm nutzt. Wenn Du verhindern möchtest, dass die Picasa diese Statistiken an Google sendet, dann solltest Du diese Einstellung ausschalten.")]
        [DefaultValue("Google Picasa can create statistics about its usage. If you don’t want this statistics to be sent to Google, turn of this feature.")]
        public string LongDescription_PicasaStatistics { get; set;  }

        /// <summary>
        /// Identical single-word title in both attributes.
        /// </summary>
        [GermanAttribute("Cache")]
        [DefaultValue("Cache")]
        public string Title_PicasaCleanCache { get; set;  }

        [GermanAttribute("Cache von Google Picasa bereinigen")]
        [DefaultValue("Clean Google Picasa cache")]
        public string Description_PicasaCleanCache { get; set;  }

        [GermanAttribute("Google Picasa sammelt Informationen über Bilder, die sich auf Deinem Computer befinden. Wenn diese Informationen sehr viel Platz verbrauchen, empfiehlt es sich, den Google Picasa Cache zu leeren.")]
        [DefaultValue("Google Picasa collects information about pictures on your computer. If this information need a very lot disk space, so it is recommended to clean the Google Picasa cache.")]
        public string LongDescription_PicasaCleanCache { get; set;  }

        /// <summary>
        /// The updater triples end the sets of three; the key suffix is spelled Userid.
        /// </summary>
        [GermanAttribute("Benutzer-ID")]
        [DefaultValue("User ID")]
        public string Title_UpdateUserid { get; set;  }

        [GermanAttribute("Nicht anonymisierte Benutzer-ID übertragen")]
        [DefaultValue("Send a user ID that is not anonymous")]
        public string Description_UpdateUserid { get; set;  }

        [GermanAttribute("Der Google Updater versendet bei Update-Anfragen eine eindeutige Benutzer-ID in das Internet. Darüber kann Google erkennen, welche Google-Programme Du persönlich auf Deinem Rechner installiert hast. Du kannst diese ID anonymisieren, sodass sie Dir nicht mehr direkt zugeordnet werden kann.")]
        [DefaultValue("The Google Updater sends a unique user ID into the internet while scanning for updates. Using this ID Google can find out what for Google Applications you are running. You can make this ID anonymous to prevent this.")]
        public string LongDescription_UpdateUserid { get; set;  }

        [GermanAttribute("Benutzungsstatistiken")]
        [DefaultValue("Usage Statistics")]
        public string Title_UpdateStatistics { get; set;  }

        [GermanAttribute("Statisiken über die Benutzung von Google Updater übertragen")]
        [DefaultValue("Send usage statistics")]
        public string Description_UpdateStatistics { get; set;  }

        [GermanAttribute("Der Google Updater kann Statistiken versenden, die Informationen darüber beinhalten, wie Du das Programm benutzt. Wenn Du dies nicht wünschst, dann kannst Du diese Option deaktivieren.")]
        [DefaultValue("The Google Updater can generate usage statistics for the Google Updater application. These statistics can be sent to Google if you don’t turn off this feature.")]
        public string LongDescription_UpdateStatistics { get; set;  }

        /// <summary>
        /// Same texts as BuyFeatures3 near the end, apart from the capitalisation of the English.
        /// </summary>
        [GermanAttribute("Automatische Updates")]
        [DefaultValue("Automatic Updates")]
        public string Title_UpdateAutoupdate { get; set;  }

        [GermanAttribute("Automatisch nach Updates für installierte Google-Programme suchen")]
        [DefaultValue("Search for updates of installed Google applications automatically")]
        public string Description_UpdateAutoupdate { get; set;  }

        [GermanAttribute("Der Google Updater kann nach neuen Versionen von Google-Programmen suchen. Dies geschieht entweder automatisch oder manuell über das Google Update - Programm. Um Sicherheitslücken durch veraltete Google-Programme zu vermeiden wird empfohlen die automatische Updatesuche zu einzuschalten.")]
        [DefaultValue("The Google Updater can search for new versions of Google applications. To prevent security risks because of old Google applications it is recommended to turn on this feature.")]
        public string LongDescription_UpdateAutoupdate { get; set;  }

        /// <summary>
        /// The cookie manager keys start here, with no Title_ prefix.
        /// </summary>
        [GermanAttribute("Cookie-Manager")]
        [DefaultValue("Cookie Manager")]
        public string CookieManager { get; set;  }

        [GermanAttribute("Was ist der Cookie-Manager?")]
        [DefaultValue("What is the Cookie Manager?")]
        public string CookieManagerWhat { get; set;  }

        /// <summary>
        /// Long description; CookieManagerWhat above is its question key.
        /// </summary>
        [GermanAttribute("Einige Webseiten speichern Informationen über Deinen Besuch einer Seite in sogenannten Cookies auf Deinem Computer. Mit dem Cookie-Manager kannst Du bestimmen, ob und welche Cookies von der Reinigung ausgenommen sind.")]
        [DefaultValue("Some websites store information about your browser, your computer or customer information in cookies on your computer. The Cookie Manager allows you to choose cookies which should not be deleted.")]
        public string CookieManagerDescription { get; set;  }

        [GermanAttribute("Cookie-Manager schließen")]
        [DefaultValue("Close Cookie Manager")]
        public string CloseCookieManager { get; set;  }

        /// <summary>
        /// The protected and unprotected texts come as four separate keys.
        /// </summary>
        [GermanAttribute("Alle ungeschützten Cookies löschen")]
        [DefaultValue("Delete all unprotected cookies")]
        public string DeleteAllUnprotectedCookies { get; set;  }

        [GermanAttribute("Ungeschützte Cookies")]
        [DefaultValue("Unprotected Cookies")]
        public string UnprotectedCookies { get; set;  }

        [GermanAttribute("Geschützte Cookies")]
        [DefaultValue("Protected Cookies")]
        public string ProtectedCookies { get; set;  }

        [GermanAttribute("Markierte Cookies schützen")]
        [DefaultValue("Protect Marked Cookies")]
        public string ProtectMarkedCookies { get; set;  }

        [GermanAttribute("Markierte Cookies nicht schützen")]
        [DefaultValue("Unprotect Marked Cookies")]
        public string UnprotectMarkedCookies { get; set;  }

        /// <summary>
        /// Caption for a select-all button, with no placeholder.
        /// </summary>
        [GermanAttribute("Alles markieren")]
        [DefaultValue("Mark all")]
        public string MarkAllDataButton { get; set;  }

        /// <summary>
        /// BrowserRunning and BrowserRunningDesc are separate keys; the button captions follow.
        /// </summary>
        [GermanAttribute("Browser geöffnet")]
        [DefaultValue("Browser running")]
        public string BrowserRunning { get; set;  }

        [GermanAttribute("Bitte schließe aktive Browser, damit sie von GClean optimiert werden können.")]
        [DefaultValue("Please close active browsers, so GClean can optimize them.")]
        public string BrowserRunningDesc { get; set;  }

        [GermanAttribute("Offene Browser schließen")]
        [DefaultValue("Close running browsers")]
        public string CloseRunningBrowserButton { get; set;  }

        [GermanAttribute("Offene Browser ignorieren")]
        [DefaultValue("Ignore running browsers")]
        public string IgnoreRunningBrowserButton { get; set;  }

        [GermanAttribute("GClean beenden")]
        [DefaultValue("Exit GClean")]
        public string CloseGoogleCleanButton { get; set;  }

        /// <summary>
        /// Long checkbox-style sentence; the German and English end differently with punctuation.
        /// </summary>
        [GermanAttribute("Browser zum Beenden zwingen, wenn sich ein Browser nicht von alleine schließt.")]
        [DefaultValue("Kill the browser processes if a browser does not close by itself.")]
        public string KillBrowserProcesses { get; set;  }

        [GermanAttribute("Google Chrome wird geschlossen")]
        [DefaultValue("Closing Google Chrome")]
        public string ClosingGoogleChrome { get; set;  }

        /// <summary>
        /// The key says RefreshData and the texts describe a refresh in progress.
        /// </summary>
        [GermanAttribute("Daten werden aktualisiert")]
        [DefaultValue("Performing Refresh")]
        public string RefreshData { get; set;  }

        /// <summary>
        /// The ValidationErrorMessage keys share one prefix. Each text is a full sentence with no
        /// placeholder.
        /// </summary>
        [GermanAttribute("Bitte gebe eine korrekte E-Mail-Adresse an.")]
        [DefaultValue("Please enter a valid email address.")]
        public string ValidationErrorMessageEmail { get; set;  }

        [GermanAttribute("Bitte gebe eine korrekte Postleitzahl an.")]
        [DefaultValue("Please enter a valid zip code.")]
        public string ValidationErrorMessagePLZ { get; set;  }

        [GermanAttribute("Bitte fülle dieses Formularfeld aus.")]
        [DefaultValue("Please fill in this form field.")]
        public string ValidationErrorMessageEmptyString { get; set;  }

        [GermanAttribute("Bitte gebe eine Nummer ein.")]
        [DefaultValue("Please enter a number.")]
        public string ValidationErrorMessageOnlyNumbers { get; set;  }

        /// <summary>
        /// The Buy texts use %1-style placeholders, not {0}. String.Format leaves "%1" untouched,
        /// so something outside String.Format must replace it. A translation must keep %1 as it is.
        /// </summary>
        [GermanAttribute("Bestelle jetzt die Vollversion von %1")]
        [DefaultValue("Order the full version of %1 now")]
        public string BuyTitle { get; set;  }

        [GermanAttribute("Features:")]
        [DefaultValue("Features:")]
        public string BuyFeatures { get; set;  }

        [GermanAttribute("Die Vollversion bietet viele Vorteile:")]
        [DefaultValue("The full version comes with many benefits:")]
        public string BuyFeaturesTitle { get; set;  }

        /// <summary>
        /// Same %1 placeholder, followed by a colon in both languages.
        /// </summary>
        [GermanAttribute("Kaufe jetzt %1:")]
        [DefaultValue("Buy %1 now:")]
        public string BuyNow { get; set;  }

        [GermanAttribute("Jetzt kaufen für %1")]
        [DefaultValue("Buy now for %1")]
        public string BuyYesButton { get; set;  }

        /// <summary>
        /// Holds both %1 and %2. The German and English keep them in the same order, so whatever
        /// fills them is not affected by the language.
        /// </summary>
        [GermanAttribute("Jetzt kaufen für %1 statt %2")]
        [DefaultValue("Buy now for %1 instead of %2")]
        public string BuyYesOfferButton { get; set;  }

        [GermanAttribute("Ich möchte jetzt nicht bestellen")]
        [DefaultValue("I don't want to order now")]
        public string BuyNoTitle { get; set;  }

        /// <summary>
        /// %1 opens the English text but sits in the middle of the German. A replacement by marker
        /// handles both, which a fixed position would not.
        /// </summary>
        [GermanAttribute("Es verbleiben noch %1 Tage zum Testen")]
        [DefaultValue("%1 days remaining for testing")]
        public string BuyDaysLeft { get; set;  }

        /// <summary>
        /// The BuyFeatures keys are numbered from 0. Each is a separate entry and no code here
        /// counts them.
        /// </summary>
        [GermanAttribute("Enthält GRadar - läuft im Hintergrund und löscht Google-Spuren")]
        [DefaultValue("Including GRadar - runs in the background and removes Google traces")]
        public string BuyFeatures0 { get; set;  }

        [GermanAttribute("Immer auf der sicheren Seite durch einfache Bedienung")]
        [DefaultValue("Always on the safe side with easy handling")]
        public string BuyFeatures1 { get; set;  }

        /// <summary>
        /// The English and German versions promise different kinds of support; each file keeps its
        /// own attribute.
        /// </summary>
        [GermanAttribute("Erstklassiger Support per E-Mail, telefonisch oder per Post")]
        [DefaultValue("Outstanding personal support and personal login on our website")]
        public string BuyFeatures2 { get; set;  }

        [GermanAttribute("Automatische Updates")]
        [DefaultValue("Automatic updates")]
        public string BuyFeatures3 { get; set;  }

        [GermanAttribute("Lieferung wahlweise online oder auf einem USB-Stick")]
        [DefaultValue("Deliverable online or on a USB stick")]
        public string BuyFeatures4 { get; set;  }

        [GermanAttribute("Keine zeitliche Beschränkung")]
        [DefaultValue("Unrestricted version - no time limit")]
        public string BuyFeatures5 { get; set;  }

        /// <summary>
        /// Builds a settings property name from the language code and reads it by reflection from
        /// C.S; code "de" looks up BuyLink_de. An unknown name makes GetProperty return null, so
        /// GetValue throws, and the catch returns an empty string for that or any other failure. A
        /// null code looks up "BuyLink_".
        /// </summary>
        public string GetBuyLink()
        {
            try
            {
                return (string)typeof(Properties.Settings).GetProperty("BuyLink_" + GetLanguageShortLettersLowercase()).GetValue(C.S, null);
            }
            catch (Exception)
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Same lookup with the prefix "WebsiteLink_". A code such as "en-us" gives
        /// "WebsiteLink_en-us", which cannot name a C# property, so only plain codes like "en" or
        /// "de" can match.
        /// </summary>
        public string GetProgramWebsiteLink()
        {
            try
            {
                return (string)typeof(Properties.Settings).GetProperty("WebsiteLink_" + GetLanguageShortLettersLowercase()).GetValue(C.S, null);
            }
            catch (Exception)
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// The prefix is "WebSiteCompany_", with a capital S unlike "WebsiteLink_". GetProperty
        /// without binding flags matches case exactly, so the settings property must be spelled the
        /// same way.
        /// </summary>
        public string GetCompanyWebsiteLink()
        {
            try
            {
                return (string)typeof(Properties.Settings).GetProperty("WebSiteCompany_" + GetLanguageShortLettersLowercase()).GetValue(C.S, null);
            }
            catch (Exception)
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Same pattern with the prefix "ManualName_". Missing settings, a null code or a
        /// non-string value all end in an empty string instead of an exception.
        /// </summary>
        public string GetManualName()
        {
            try
            {
                string manualName = "ManualName_" + GetLanguageShortLettersLowercase();
                return (string)typeof(Properties.Settings).GetProperty(manualName).GetValue(C.S, null);
            }
            catch (Exception)
            {
                return string.Empty;
            }

        }

        /// <summary>
        /// Recomputed on every read by a full reflection lookup, so it follows language switches.
        /// Being public, it is in m_properties and is notified by allPropertyChanged. Its type is
        /// not string, so the file writer ignores it.
        /// </summary>
        public bool HasManual
        {
            get
            {
                return !(String.IsNullOrEmpty(GetManualName()));
            }
        }

        /// <summary>
        /// Properties declared after the helper methods are still collected, because reflection
        /// does not depend on their position in the class.
        /// </summary>
        [GermanAttribute("Einfach reinigen")]
        [DefaultValue("Easy Cleanup")]
        public string ProgramTitle { get; set;  }

        /// <summary>
        /// DeleteIndexDatTitle and DeleteIndexDatButton hold the same texts under separate keys.
        /// </summary>
        [GermanAttribute("Index.dat löschen")]
        [DefaultValue("Delete Index.dat files")]
        public string DeleteIndexDatTitle { get; set;  }

        [GermanAttribute("Index.dat löschen")]
        [DefaultValue("Delete Index.dat files")]
        public string DeleteIndexDatButton { get; set;  }

        [GermanAttribute("Die Index.dat-Dateien werden beim nächsten Start von Windows automatisch gelöscht.")]
        [DefaultValue("Delete all index.dat files on the next Windows startup.")]
        public string DeleteIndexDatTooltip { get; set;  }

        /// <summary>
        /// The do-nothing caption and tooltip pair with the delete caption and tooltip above.
        /// </summary>
        [GermanAttribute("Keine Dateien löschen")]
        [DefaultValue("Do nothing")]
        public string DoNothingButton { get; set;  }

        [GermanAttribute("Die Index.dat-Dateien werden nicht gelöscht.")]
        [DefaultValue("Don't delete any index.dat files.")]
        public string DoNothingTooltip { get; set;  }

        [GermanAttribute("Die Windows Index.dat-Dateien beinhalten die Adressen aller von Dir besuchten Webseiten. Da die Index.dat-Dateien von Windows geschützt werden, kannst Du nur bei einem Neustart des Computers gelöscht werden.")]
        [DefaultValue("The Windows index.dat files contain data about every website you visited. Because these files are write protected they can only be deleted on the Windows startup.")]
        public string DeleteIndexDatDescription { get; set;  }

        /// <summary>
        /// IndexDatFilesDeletingTitle and IndexDatFilesDeletingDescription form a title-and-text
        /// pair.
        /// </summary>
        [GermanAttribute("Index.dat-Dateien werden gelöscht")]
        [DefaultValue("Index files will be deleted")]
        public string IndexDatFilesDeletingTitle { get; set;  }

        [GermanAttribute("Die Index.dat-Dateien sind zum Löschen markiert und werden beim nächsten Start von Windows entfernt.")]
        [DefaultValue("Index.dat files are marked to be deleted the next time Windows will start.")]
        public string IndexDatFilesDeletingDescription { get; set;  }

        /// <summary>
        /// ProgramTitle_Decrypt and ProgramTitle_Encrypt share the ProgramTitle prefix with
        /// ProgramTitle above but are separate keys.
        /// </summary>
        [GermanAttribute("Index-Dateien entschlüsseln")]
        [DefaultValue("Decrypting Index Files")]
        public string ProgramTitle_Decrypt { get; set;  }

        [GermanAttribute("Index-Dateien verschlüsseln")]
        [DefaultValue("Encrypting Index Files")]
        public string ProgramTitle_Encrypt { get; set;  }

        /// <summary>
        /// A short, generic key. Keys are unique within this class, so no other text can be named
        /// Desc.
        /// </summary>
        [GermanAttribute("Bitte warte während die Index-Dateien verschlüsselt werden. Dies kann einige Minuten dauern.")]
        [DefaultValue("Please wait while files are encrypted. This may take some minutes.")]
        public string Desc { get; set;  }

        /// <summary>
        /// Encrypted and Decrypted both end with a colon, with the count placed after them.
        /// </summary>
        [GermanAttribute("Dateien verschlüsselt:")]
        [DefaultValue("Files encrypted:")]
        public string Encrypted { get; set;  }

        [GermanAttribute("Dateien entschlüsselt:")]
        [DefaultValue("Files decrypted:")]
        public string Decrypted { get; set;  }

        [GermanAttribute("Übersicht")]
        [DefaultValue("Overview")]
        public string MainWindow_Overview { get; set;  }

        /// <summary>
        /// The GoogleRadar keys start here; Desc1 is a question and Desc2 its answer.
        /// </summary>
        [GermanAttribute("Was ist GRadar?")]
        [DefaultValue("What is GRadar?")]
        public string GoogleRadarDesc1 { get; set;  }

        [GermanAttribute("GRadar ist ein Programm, um Google-Spuren nach deren Entstehung zu löschen. Zu den Google-Spuren zählen Cookies oder Datenmüll von Google-Programmen. Du kannst GRadar über sein Symbol in der Taskleiste kontrollieren.")]
        [DefaultValue("GRadar is a small program that helps you by deleting Google traces on your computer. GRadar can watch out for Google data like cookies or garbage files while you are working and can delete this data as soon as it is not needed anymore.")]
        public string GoogleRadarDesc2 { get; set;  }

        /// <summary>
        /// The two status words are separate keys with no placeholder.
        /// </summary>
        [GermanAttribute("Aktiv")]
        [DefaultValue("Active")]
        public string ActiveString { get; set;  }

        [GermanAttribute("Inaktiv")]
        [DefaultValue("Inactive")]
        public string InactiveString { get; set;  }

        [GermanAttribute("GRadar aktivieren")]
        [DefaultValue("Activate GRadar")]
        public string GoogleRadarActivateButton { get; set;  }

        [GermanAttribute("GRadar deaktivieren")]
        [DefaultValue("Deactivate GRadar")]
        public string GoogleRadarDeactivateButton { get; set;  }

        [GermanAttribute("Diese Meldung nicht mehr anzeigen")]
        [DefaultValue("Don't shot this message again")]
        public string GoogleRadarDialogTracesDeletedCBDesc { get; set;  }

        /// <summary>
        /// Started title and description come as a pair; the description ends with a colon.
        /// </summary>
        [GermanAttribute("GRadar wurde gestartet")]
        [DefaultValue("GRadar has been started")]
        public string GoogleRadarStartedTitle { get; set;  }

        [GermanAttribute("GRadar wurde gestartet und läuft nun unauffällig im Hintergrund. Du kannst GRadar über sein Symbol in der Taskleiste kontrollieren:")]
        [DefaultValue("GRadar has been started and is running as a background process now. You can control GRadar by the tray icon at your task bar:")]
        public string GoogleRadarStartedDesc { get; set;  }

        /// <summary>
        /// The start-automatically question title and description are followed by the settings keys
        /// for the same option.
        /// </summary>
        [GermanAttribute("Automatisch starten?")]
        [DefaultValue("Start automatically?")]
        public string GoogleRadarStartAutomaticallyTitle { get; set;  }

        [GermanAttribute("Soll GRadar beim Systemstart automatisch gestartet werden?")]
        [DefaultValue("Do you want GRadar to start automatically every time your computer starts?")]
        public string GoogleRadarStartAutomaticallyDesc { get; set;  }

        [GermanAttribute("Automatischer Start")]
        [DefaultValue("Automatic Start")]
        public string Settings_AutoStartTitle { get; set;  }

        [GermanAttribute("GRadar beim Windows-Start automatisch aktivieren")]
        [DefaultValue("Activate GRadar automatically after Windows start")]
        public string Settings_AutoStartDescription { get; set;  }

        /// <summary>
        /// Contains {0} twice in each text. String.Format fills both places from the same first
        /// argument.
        /// </summary>
        [GermanAttribute("Die Anwendung {0} läuft noch. Willst Du diese beenden und {0} erneut öffnen?")]
        [DefaultValue("The application {0} is running. Do you want to terminate it and open {0} again?")]
        public string IsRunning { get; set;  }

        [GermanAttribute("GRadar")]
        [DefaultValue("GRadar")]
        public string GoogleRadar { get; set;  }

        /// <summary>
        /// BrowserContainerTitle and ActionContainerTitle are short headings with no placeholder.
        /// </summary>
        [GermanAttribute("Browser")]
        [DefaultValue("Browser")]
        public string BrowserContainerTitle { get; set;  }

        [GermanAttribute("Aktionen")]
        [DefaultValue("Actions")]
        public string ActionContainerTitle { get; set;  }

        /// <summary>
        /// The three browser state words (not installed, not active, active) are separate keys.
        /// </summary>
        [GermanAttribute("Nicht installiert")]
        [DefaultValue("Not installed")]
        public string BrowserNotInstalled { get; set;  }

        [GermanAttribute("Nicht aktiv")]
        [DefaultValue("Not running")]
        public string BrowserNotActive { get; set;  }

        [GermanAttribute("Momentan aktiv")]
        [DefaultValue("Now running")]
        public string BrowserActive { get; set;  }

        /// <summary>
        /// BrowserIsActive, BrowserWasClosed and BrowserIsAnonymized begin in lower case and have
        /// no subject of their own in either language.
        /// </summary>
        [GermanAttribute("wurde gestartet.")]
        [DefaultValue("is running.")]
        public string BrowserIsActive { get; set;  }

        [GermanAttribute("wurde geschlossen.")]
        [DefaultValue("has been closed.")]
        public string BrowserWasClosed { get; set;  }

        [GermanAttribute("wurde anonymisiert.")]
        [DefaultValue("has been anonymized.")]
        public string BrowserIsAnonymized { get; set;  }

        /// <summary>
        /// The tray icon captions start here, each a separate key with no placeholder.
        /// </summary>
        [GermanAttribute("Browser-Tarnkappe anzeigen")]
        [DefaultValue("Show StealthBrowser")]
        public string TrayIconShowBrowserMask { get; set;  }

        [GermanAttribute("GClean starten")]
        [DefaultValue("Start GClean")]
        public string TrayIconStartGoogleClean { get; set;  }
        
        [GermanAttribute("GRadar anzeigen")]
        [DefaultValue("Show GRadar")]
        public string TrayIconShow { get; set;  }

        [GermanAttribute("GRadar beenden")]
        [DefaultValue("Close GRadar")]
        public string TrayIconClose { get; set;  }
        
        /// <summary>
        /// The radar status texts follow, all sharing the GoogleRadar prefix.
        /// </summary>
        [GermanAttribute("GRadar Einstellungen")]
        [DefaultValue("GRadar Settings")]
        public string GoogleRadarSettings { get; set;  }

        [GermanAttribute("GRadar - Aktiv")]
        [DefaultValue("GRadar - Active")]
        public string GoogleRadarActive { get; set;  }

        [GermanAttribute("GRadar - Google-Spuren gefunden")]
        [DefaultValue("GRadar - Google Traces found")]
        public string GoogleRadarWarning { get; set;  }

        [GermanAttribute("GRadar - Spuren werden gelöscht")]
        [DefaultValue("GRadar - Deleting Traces")]
        public string GoogleRadarWorking { get; set;  }

        /// <summary>
        /// GoogleRadarDialogTracesFoundTitle and Title2 differ in wording and are separate keys.
        /// </summary>
        [GermanAttribute("Google-Spuren gefunden")]
        [DefaultValue("Found Google Traces")]
        public string GoogleRadarDialogTracesFoundTitle { get; set;  }

        [GermanAttribute("GRadar hat Google-Spuren gefunden")]
        [DefaultValue("GRadar found Google Traces")]
        public string GoogleRadarDialogTracesFoundTitle2 { get; set;  }

        [GermanAttribute("GRadar hat Daten von Google auf Deinem Computer gefunden. Du kannst diese Daten jetzt löschen.")]
        [DefaultValue("GRadar found Google data files on your system. You may delete this data now.")]
        public string GoogleRadarDialogTracesFoundDesc { get; set;  }

        [GermanAttribute("Google-Spuren")]
        [DefaultValue("Google Traces")]
        public string GoogleRadarTraces { get; set;  }

        [GermanAttribute("Google-Spuren Reinigungsoptionen")]
        [DefaultValue("Google Traces Cleaning Options")]
        public string GoogleRadarTracesCleaningOptionsTitle { get; set;  }

        [GermanAttribute("Folgende Reinigungsoptionen sind verfügbar:")]
        [DefaultValue("The following cleaning options are available:")]
        public string GoogleRadarTracesCleaningOptionsDesc { get; set;  }

        /// <summary>
        /// GoogleRadarTracesDesc and Desc2 are separate keys; Desc2 states a minimum in its text,
        /// which nothing in this class uses as a value.
        /// </summary>
        [GermanAttribute("Diese Funktion prüft das System regelmäßigen Abständen auf Google-Spuren und löscht diese, falls gewünscht.")]
        [DefaultValue("This function checks the system for Google traces and deletes them, if requested.")]
        public string GoogleRadarTracesDesc { get; set;  }

        [GermanAttribute("Du kannst das Intervall weiter unten anpassen. Das Minimum beträgt 10 Sekunden.")]
        [DefaultValue("You can customize the interval below. The minimum value is 10 seconds.")]
        public string GoogleRadarTracesDesc2 { get; set;  }

        [GermanAttribute("Google-Spuren löschen aktivieren/deaktivieren")]
        [DefaultValue("Activate/Deactivate Deletion of Google Traces")]
        public string GoogleRadarTracesToggle { get; set;  }

        [GermanAttribute("Reinigungsoptionen")]
        [DefaultValue("Cleaning Options")]
        public string GoogleRadarTracesCleaningOptions { get; set;  }

        /// <summary>
        /// The escaped \" in both texts puts literal double quotes into the stored text, around the
        /// name of the section.
        /// </summary>
        [GermanAttribute("Die Reinigungsoptionen findest Du im Bereich \"Google-Spuren Reinigungsoptionen\"")]
        [DefaultValue("The cleaning options are located in the section \"Google Traces Cleaning Options\"")]
        public string GoogleRadarTracesCleaningLink { get; set;  }

        [GermanAttribute("Zum Bereich \"Google-Spuren Reinigungsoptionen\"")]
        [DefaultValue("Go to \"Google Traces Cleaning Options\"")]
        public string GoogleRadarTracesCleaningLinkButton { get; set;  }

        /// <summary>
        /// The interval text is split around a number: GoogleRadarTracesInterval comes before it
        /// and GoogleRadarTracesInterval2 after it, and neither holds a placeholder.
        /// </summary>
        [GermanAttribute("Prüfe nach Google-Spuren alle")]
        [DefaultValue("Check for Google Traces every")]
        public string GoogleRadarTracesInterval { get; set;  }

        [GermanAttribute("Sekunden")]
        [DefaultValue("seconds")]
        public string GoogleRadarTracesInterval2 { get; set;  }

        /// <summary>
        /// Delete and cancel captions of the traces-found dialog, followed by the checkbox text.
        /// </summary>
        [GermanAttribute("Google-Spuren löschen")]
        [DefaultValue("Delete Google Traces")]
        public string GoogleRadarDialogTracesFoundDeleteButton { get; set;  }

        [GermanAttribute("Nichts löschen")]
        [DefaultValue("Don't delete anything")]
        public string GoogleRadarDialogTracesFoundCancelButton { get; set;  }

        [GermanAttribute("Immer die oben gewählte Aktion ausführen")]
        [DefaultValue("Always perform the selected action")]
        public string GoogleRadarDialogTracesFoundCBDesc { get; set;  }

        /// <summary>
        /// The traces-deleted dialog keys: title, second title and description.
        /// </summary>
        [GermanAttribute("Löschen beendet")]
        [DefaultValue("Clean finished")]
        public string GoogleRadarDialogTracesDeletedTitle { get; set;  }

        [GermanAttribute("Das Löschen der Google-Spuren ist beendet")]
        [DefaultValue("GRadar finished cleaning Google Traces")]
        public string GoogleRadarDialogTracesDeletedTitle2 { get; set;  }

        [GermanAttribute("Google-Spuren wurden auf Deinem Computer gefunden. GRadar hat diese Spuren gelöscht.")]
        [DefaultValue("Google Traces were found on your computer. GRadar finished cleaning this traces.")]
        public string GoogleRadarDialogTracesDeletedDesc { get; set;  }

        /// <summary>
        /// The settings dialog texts follow, numbered CB1 and CB2 for the two notification options.
        /// </summary>
        [GermanAttribute("Änder die Einstellungen von GRadar, indem Du die Kontrollkästchen an- oder ausschaltest.")]
        [DefaultValue("Change the settings of GRadar by clicking on the checkboxes.")]
        public string GoogleRadarDialogSettingsDesc { get; set;  }

        [GermanAttribute("Funktionen")]
        [DefaultValue("Features")]
        public string GoogleRadarDialogSettingsFeatures { get; set;  }

        [GermanAttribute("Meldungen")]
        [DefaultValue("Notifications")]
        public string GoogleRadarDialogSettingsNotifications { get; set;  }

        [GermanAttribute("Nachfragen, ob Google-Spuren gelöscht werden sollen")]
        [DefaultValue("Ask if cleanup should be performed")]
        public string GoogleRadarDialogSettingsNotificationsCB1 { get; set;  }

        [GermanAttribute("Meldung anzeigen, wenn Spuren gelöscht wurden")]
        [DefaultValue("Notify whenever cleanup is finished")]
        public string GoogleRadarDialogSettingsNotificationsCB2 { get; set;  }

        [GermanAttribute("Programmstart")]
        [DefaultValue("Startup")]
        public string GoogleRadarDialogSettingsStart { get; set;  }

        [GermanAttribute("GRadar beim Systemstart ausführen")]
        [DefaultValue("Start GRadar at system start")]
        public string GoogleRadarDialogSettingsStartCB { get; set;  }
        
        /// <summary>
        /// The BrowserMask keys; the German and English texts give the feature different names.
        /// </summary>
        [GermanAttribute("Browser-Tarnkappe")]
        [DefaultValue("StealthBrowser")]
        public string BrowserMask { get; set;  }

        [GermanAttribute("Die Browser-Tarnkappe ändert beim Beenden des Browsers bestimmte Merkmale, um eine Wiedererkennung zu erschweren.")]
        [DefaultValue("The StealthBrowser conducts changes after closing a browser to make user tracking more difficult.")]
        public string BrowserMaskDesc { get; set;  }
        
        [GermanAttribute("Browser-Tarnkappe aktivieren/deaktivieren")]
        [DefaultValue("Activate/Deactivate StealthBrowser")]
        public string BrowserMaskToggle { get; set;  }

        /// <summary>
        /// Identical text in both attributes.
        /// </summary>
        [GermanAttribute("BrowserCheck")]
        [DefaultValue("BrowserCheck")]
        public string BrowserCheck { get; set;  }

        [GermanAttribute("BrowserCheck aktivieren/deaktivieren")]
        [DefaultValue("Activate/Deactivate BrowserCheck")]
        public string BrowserCheckToggle { get; set;  }

        [GermanAttribute("Automatisch optimieren, wenn nötig")]
        [DefaultValue("Optimize automatically when required")]
        public string BrowserCheckPerformAutomatically { get; set;  }

        /// <summary>
        /// Escaped quotes put a quoted name inside the text in both languages.
        /// </summary>
        [GermanAttribute("\"Einstellungen optimiert\"-Meldung anzeigen")]
        [DefaultValue("Show \"Settings optimized\" notification")]
        public string BrowserCheckShowOptimizedNotification { get; set;  }

        /// <summary>
        /// Long description; both versions name the same trigger for the check.
        /// </summary>
        [GermanAttribute("BrowserCheck prüft beim Beenden von Google Chrome, ob alle Einstellungen wie vorgegeben eingestellt sind oder angepasst werden sollten.")]
        [DefaultValue("When closing Google Chrome, BrowserCheck checks if the settings of Google Chrome are still optimized or if they have to be optimized.")]
        public string BrowserCheckDesc { get; set;  }

        /// <summary>
        /// The change-setting window texts: a title, a description ending in a colon and a button
        /// caption.
        /// </summary>
        [GermanAttribute("Einstellungen wurden verändert")]
        [DefaultValue("Settings have changed")]
        public string BrowserCheckChangeSettingWindowTitle { get; set;  }

        [GermanAttribute("Folgende Einstellung(en) sind nicht mehr wie empfohlen eingestellt:")]
        [DefaultValue("The following settings are not optimized anymore:")]
        public string BrowserCheckChangeSettingWindowDesc { get; set;  }

        [GermanAttribute("Jetzt optimieren")]
        [DefaultValue("Optimize Now")]
        public string BrowserCheckChangeSettingWindowOptimizeNow { get; set;  }

        /// <summary>
        /// The cleaning-item titles begin; most have identical or near-identical texts in both
        /// languages.
        /// </summary>
        [GermanAttribute("Google Chrome Cookies")]
        [DefaultValue("Google Chrome Cookies")]
        public string GoogleChromeCookiesTitle { get; set;  }

        [GermanAttribute("Google Chrome DOM-Cookies")]
        [DefaultValue("Google Chrome DOM Cookies")]
        public string GoogleChromeDOMCookiesTitle { get; set;  }

        [GermanAttribute("Google Chrome Cache")]
        [DefaultValue("Google Chrome Cache")]
        public string GoogleChromeCacheTitle { get; set;  }

        [GermanAttribute("Google Chrome Downloadliste")]
        [DefaultValue("Google Chrome Download List")]
        public string GoogleChromeDownloadListTitle { get; set;  }

        [GermanAttribute("Google Chrome Browserverlauf")]
        [DefaultValue("Google Chrome History")]
        public string GoogleChromeHistoryTitle { get; set;  }

        [GermanAttribute("Google Earth Cache")]
        [DefaultValue("Google Earth Cache")]
        public string GoogleEarthCacheTitle { get; set;  }

        [GermanAttribute("Google Earth Verlauf")]
        [DefaultValue("Google Earth History")]
        public string GoogleEarthHistoryTitle { get; set;  }

        /// <summary>
        /// The key is spelled GooglePicaseCacheTitle, and every lookup and file entry must use that
        /// exact spelling.
        /// </summary>
        [GermanAttribute("Google Picasa Cache")]
        [DefaultValue("Google Picasa Cache")]
        public string GooglePicaseCacheTitle { get; set;  }

        /// <summary>
        /// The settings-optimized pair: a title and a description ending in a colon.
        /// </summary>
        [GermanAttribute("Einstellungen optimiert")]
        [DefaultValue("Settings optimized")]
        public string BrowserCheckSettingsOptimizedTitle { get; set;  }

        [GermanAttribute("Folgende Einstellung(en) wurden optimiert:")]
        [DefaultValue("The following settings have been optimized:")]
        public string BrowserCheckSettingsOptimizedDesc { get; set;  }

        /// <summary>
        /// Suggested and Currently are the last keys. Both texts end with a colon, with the value
        /// shown next to them.
        /// </summary>
        [GermanAttribute("Empfohlen:")]
        [DefaultValue("Suggested:")]
        public string Suggested { get; set; }

        [GermanAttribute("Jetzt:")]
        [DefaultValue("Currently:")]
        public string Currently { get; set; }
        #endregion
    }
}
