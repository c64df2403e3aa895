/*
 * Holds the program's interface texts as public string properties, each tagged with an English
 * DefaultValue and a German attribute. AbSettings.LanguageFactory.FillInstance is called with this
 * type, a target object and Prefix to load the values. One shared object is reached through
 * Instance and created on first access. Each constructed object subscribes to
 * G.CurrentLanguageChanged, refills its properties when that event fires and then raises
 * PropertyChanged for every public instance property, so bound controls re-read their text. The
 * language checks lowercase G.Language.LanguageCultureName and compare it with "en" or "de".
 */
using AbSettings;
using System;
using System.ComponentModel;
using System.Linq;
using System.Reflection;

namespace GoogleRadar
{
    /// <summary>
    /// Implements INotifyPropertyChanged so that data bindings on these string properties update
    /// when the language changes at run time, not only when the window is first built.
    /// </summary>
    public class LanguageStrings : INotifyPropertyChanged
    {
        #region public prefix for Instance.GetType().FullName

        /// <summary>
        /// Equals the namespace plus a dot, so Prefix + "LanguageStrings" gives
        /// "GoogleRadar.LanguageStrings", the type's full name; every FillInstance call in this
        /// class passes it.
        /// </summary>
        public const string Prefix = "GoogleRadar.";

        #endregion

        #region Singleton

        /// <summary>
        /// Written both here in ResetInstance and in the constructor, so whichever LanguageStrings
        /// object was constructed last becomes the shared instance, including any created outside
        /// Instance.
        /// </summary>
        private static LanguageStrings mInstance = null; // Singleton

        /// <summary>
        /// Lazily creates the shared object on first read; later reads return the stored field
        /// without adding further subscriptions.
        /// </summary>
        public static LanguageStrings Instance
        {
            get
            {
                // Only the first access, or any access after mInstance becomes null, takes this
                // branch and adds the extra language-change handler below.
                if (mInstance == null)
                {
                    ResetInstance();

                    // The delegate reads the static field when the event fires, not when it is
                    // attached, so it refills whatever object mInstance points to at that moment;
                    // it raises no PropertyChanged itself, which is left to the constructor's
                    // handler.
                    G.CurrentLanguageChanged += delegate
                    {
                        AbSettings.LanguageFactory.FillInstance(typeof(LanguageStrings), mInstance, Prefix);
                    };
                }

                return LanguageStrings.mInstance;
            }

            // Private, so outside code can change the shared object only by constructing a new
            // LanguageStrings, whose constructor overwrites mInstance.
            private set
            {
                mInstance = value;
            }
        }

        #endregion

        /// <summary>
        /// Field initializers, including mProperties, run before this body, so the property name
        /// list already exists before the first fill or notification.
        /// </summary>
        public LanguageStrings()
        {
            // create new language option strings
            AbSettings.LanguageFactory.FillInstance(typeof(LanguageStrings), this, Prefix);
            // Set after the fill, so the shared field never points to an object whose strings are
            // still null.
            mInstance = this;

            // The lambda captures this specific object, so every constructed instance keeps its
            // own handler and is refilled on each language change. Refilling before notifying
            // matters: reversed, bindings would re-read the old texts.
            G.CurrentLanguageChanged += (d, e) =>
            {
                AbSettings.LanguageFactory.FillInstance(typeof(LanguageStrings), this, Prefix);
                NotifyAllPropertyChanged();
            };
        }

        /// <summary>
        /// Builds a fresh shared instance; it is called from the Instance getter when no instance
        /// exists yet.
        /// </summary>
        static void ResetInstance()
        {
            // The constructor already stores the new object in mInstance and fills it, so this
            // assignment stores that same object again.
            mInstance = new LanguageStrings();
            AbSettings.LanguageFactory.FillInstance(typeof(LanguageStrings), mInstance, Prefix);

            // Anscheinend wird für den Sprachcache noch eine Instanz ohne Events benötigt
            // windows system beim aktualisieren von L.MainWindow_Overview meldet einen fehler - von daher die Abfrage
            if (mInstance.PropertyChanged != null)
                mInstance.NotifyAllPropertyChanged();
        }

        /// <summary>
        /// Stays null until something such as a WPF binding subscribes, and the null checks below
        /// depend on that.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raises the event for one property name; with no subscribers it does nothing, because
        /// invoking a null delegate would throw NullReferenceException.
        /// </summary>
        void NotifyPropertyChanged(string info)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(info));
            }
        }

        /// <summary>
        /// Built once per object by reflection, listing the names of all public instance
        /// properties, meaning every localized string, for example "MainWindow_Overview" and
        /// "GoogleRadarDesc1". Being a field, mProperties is not in its own list.
        /// </summary>
        public string[] mProperties = typeof(LanguageStrings).GetProperties(BindingFlags.Public | BindingFlags.Instance).Select(item => item.Name).ToArray();

        /// <summary>
        /// Sends one PropertyChanged per name in mProperties; the order follows what GetProperties
        /// returned, which the framework does not guarantee to be declaration order.
        /// </summary>
        void NotifyAllPropertyChanged()
        {
            foreach (var property in mProperties)
            {
                NotifyPropertyChanged(property);
            }
        }

        /// <summary>
        /// Exact comparison with "en": a culture name such as "en-US" lowercases to "en-us" and
        /// returns false, and a null name gives null, which also returns false.
        /// </summary>
        public bool IsEnglish()
        {
            return GetLanguageShortLettersLowercase() == "en";
        }

        /// <summary>
        /// Same rule as IsEnglish with "de"; "DE" lowercases to "de" and matches, while "de-DE"
        /// becomes "de-de" and does not.
        /// </summary>
        public bool IsGerman()
        {
            return GetLanguageShortLettersLowercase() == "de";
        }

        /// <summary>
        /// Goes through Instance, so a first call here creates the shared object and attaches its
        /// language-change handlers as a side effect.
        /// </summary>
        public static bool IsGermanStatic()
        {
            return LanguageStrings.Instance.GetLanguageShortLettersLowercase() == "de";
        }

        /// <summary>
        /// Returns null when either G.Language or its LanguageCultureName is null, so callers must
        /// allow a null result; otherwise ToLower uses the current culture's casing rules.
        /// </summary>
        public string GetLanguageShortLettersLowercase()
        {
            if ((G.Language == null) || (G.Language.LanguageCultureName == null)) { return null; }

            return G.Language.LanguageCultureName.ToLower();
        }

        /// <summary>
        /// DefaultValueAttribute only records metadata and does not assign the property, so each
        /// string stays null until FillInstance writes it. The public setter lets that call or a
        /// two-way binding replace the text.
        /// </summary>
        [DefaultValue("Overview")]
        [German("Übersicht")]
        public string MainWindow_Overview { get; set; }

        [DefaultValue("What is GRadar?")]
        [German("Was ist GRadar?")]
        public string GoogleRadarDesc1 { get; set; }

        /// <summary>
        /// The English and German texts here differ in content: the German one mentions the taskbar
        /// icon, while the English one describes deleting data once it is no longer needed.
        /// </summary>
        [DefaultValue("GRadar is a small program that helps you by deleting Google traces on your computer. GRadar can watch out for Google data like cookies or garbage files while you are working and can delete this data as soon as it is not needed anymore.")]
        [German("GRadar ist ein Programm, um Google-Spuren nach deren Entstehung zu löschen. Zu den Google-Spuren zählen Cookies oder Datenmüll von Google-Programmen. Sie können GRadar über sein Symbol in der Taskleiste kontrollieren.")]
        public string GoogleRadarDesc2 { get; set; }

        [DefaultValue("Active")]
        [German("Aktiv")]
        public string ActiveString { get; set; }

        [DefaultValue("Inactive")]
        [German("Inaktiv")]
        public string InactiveString { get; set; }

        [DefaultValue("Activate GRadar")]
        [German("GRadar aktivieren")]
        public string GoogleRadarActivateButton { get; set; }

        [DefaultValue("Deactivate GRadar")]
        [German("GRadar deaktivieren")]
        public string GoogleRadarDeactivateButton { get; set; }

        /// <summary>
        /// The German text is attached in the German attribute; the English DefaultValue holds the
        /// English text, and both are stored as they stand.
        /// </summary>
        [DefaultValue("Don't shot this message again")]
        [German("Diese Meldung nicht mehr anzeigen")]
        public string GoogleRadarDialogTracesDeletedCBDesc { get; set; }

        [DefaultValue("GRadar has been started")]
        [German("GRadar wurde gestartet")]
        public string GoogleRadarStartedTitle { get; set; }

        [DefaultValue("GRadar has been started and is running as a background process now. You can control GRadar by the tray icon at your task bar:")]
        [German("GRadar wurde gestartet und läuft nun unauffällig im Hintergrund. Sie können GRadar über sein Symbol in der Taskleiste kontrollieren:")]
        public string GoogleRadarStartedDesc { get; set; }

        [DefaultValue("Start automatically?")]
        [German("Automatisch starten?")]
        public string GoogleRadarStartAutomaticallyTitle { get; set; }

        [DefaultValue("Do you want GRadar to start automatically every time your computer starts?")]
        [German("Soll GRadar beim Systemstart automatisch gestartet werden?")]
        public string GoogleRadarStartAutomaticallyDesc { get; set; }

        [DefaultValue("Automatic Start")]
        [German("Automatischer Start")]
        public string Settings_AutoStartTitle { get; set; }

        [DefaultValue("Activate GRadar automatically after Windows start")]
        [German("GRadar beim Windows-Start automatisch aktivieren")]
        public string Settings_AutoStartDescription { get; set; }

        /// <summary>
        /// The text has the placeholder {0} twice; with string.Format and one argument, for example
        /// "GRadar", both places get that value: "The application GRadar is running. Do you want to
        /// terminate it and open GRadar again?"
        /// </summary>
        [DefaultValue("The application {0} is running. Do you want to terminate it and open {0} again?")]
        [German("Die Anwendung {0} läuft noch. Wollen Sie diese beenden und {0} erneut öffnen?")]
        public string IsRunning { get; set; }

        /// <summary>
        /// The English and German values are the same, so this string reads the same whichever
        /// language is loaded.
        /// </summary>
        [DefaultValue("GRadar")]
        [German("GRadar")]
        public string GoogleRadar { get; set; }

        [DefaultValue("Browser")]
        [German("Browser")]
        public string BrowserContainerTitle { get; set; }

        [DefaultValue("Actions")]
        [German("Aktionen")]
        public string ActionContainerTitle { get; set; }

        [DefaultValue("Not installed")]
        [German("Nicht installiert")]
        public string BrowserNotInstalled { get; set; }

        [DefaultValue("Not running")]
        [German("Nicht aktiv")]
        public string BrowserNotActive { get; set; }

        [DefaultValue("Now running")]
        [German("Momentan aktiv")]
        public string BrowserActive { get; set; }

        /// <summary>
        /// This and the next two texts start in lowercase and have no subject, so on their own they
        /// are sentence endings rather than full sentences.
        /// </summary>
        [DefaultValue("is running.")]
        [German("wurde gestartet.")]
        public string BrowserIsActive { get; set; }

        [DefaultValue("has been closed.")]
        [German("wurde geschlossen.")]
        public string BrowserWasClosed { get; set; }

        [DefaultValue("has been anonymized.")]
        [German("wurde anonymisiert.")]
        public string BrowserIsAnonymized { get; set; }

        [DefaultValue("Show StealthBrowser")]
        [German("Browser-Tarnkappe anzeigen")]
        public string TrayIconShowBrowserMask { get; set; }

        [DefaultValue("Start GClean")]
        [German("GClean starten")]
        public string TrayIconStartGoogleClean { get; set; }

        [DefaultValue("Show GRadar")]
        [German("GRadar anzeigen")]
        public string TrayIconShow { get; set; }

        [DefaultValue("Close GRadar")]
        [German("GRadar beenden")]
        public string TrayIconClose { get; set; }

        [DefaultValue("GRadar Settings")]
        [German("GRadar Einstellungen")]
        public string GoogleRadarSettings { get; set; }

        [DefaultValue("GRadar - Active")]
        [German("GRadar - Aktiv")]
        public string GoogleRadarActive { get; set; }

        [DefaultValue("GRadar - Google Traces found")]
        [German("GRadar - Google-Spuren gefunden")]
        public string GoogleRadarWarning { get; set; }

        [DefaultValue("GRadar - Deleting Traces")]
        [German("GRadar - Spuren werden gelöscht")]
        public string GoogleRadarWorking { get; set; }

        [DefaultValue("Found Google Traces")]
        [German("Google-Spuren gefunden")]
        public string GoogleRadarDialogTracesFoundTitle { get; set; }

        [DefaultValue("GRadar found Google Traces")]
        [German("GRadar hat Google-Spuren gefunden")]
        public string GoogleRadarDialogTracesFoundTitle2 { get; set; }

        /// <summary>
        /// Paired by name with GoogleRadarDialogTracesFoundTitle and Title2 above; the three are
        /// separate properties, and each one raises its own change notification.
        /// </summary>
        [DefaultValue("GRadar found Google data files on your system. You may delete this data now.")]
        [German("GRadar hat Daten von Google auf Ihrem Computer gefunden. Sie können diese Daten jetzt löschen.")]
        public string GoogleRadarDialogTracesFoundDesc { get; set; }

        [DefaultValue("Google Traces")]
        [German("Google-Spuren")]
        public string GoogleRadarTraces { get; set; }

        [DefaultValue("Google Traces Cleaning Options")]
        [German("Google-Spuren Reinigungsoptionen")]
        public string GoogleRadarTracesCleaningOptionsTitle { get; set; }

        [DefaultValue("The following cleaning options are available:")]
        [German("Folgende Reinigungsoptionen sind verfügbar:")]
        public string GoogleRadarTracesCleaningOptionsDesc { get; set; }

        /// <summary>
        /// The German text adds that the check runs at regular intervals, which the English text
        /// does not say.
        /// </summary>
        [DefaultValue("This function checks the system for Google traces and deletes them, if requested.")]
        [German("Diese Funktion prüft das System regelmäßigen Abständen auf Google-Spuren und löscht diese, falls gewünscht.")]
        public string GoogleRadarTracesDesc { get; set; }

        /// <summary>
        /// The 10-second minimum is only stated in the text; nothing in this class checks an
        /// interval value.
        /// </summary>
        [DefaultValue("You can customize the interval below. The minimum value is 10 seconds.")]
        [German("Sie können das Intervall weiter unten anpassen. Das Minimum beträgt 10 Sekunden.")]
        public string GoogleRadarTracesDesc2 { get; set; }

        [DefaultValue("Activate/Deactivate Deletion of Google Traces")]
        [German("Google-Spuren löschen aktivieren/deaktivieren")]
        public string GoogleRadarTracesToggle { get; set; }

        [DefaultValue("Cleaning Options")]
        [German("Reinigungsoptionen")]
        public string GoogleRadarTracesCleaningOptions { get; set; }

        /// <summary>
        /// The backslash-escaped quotes put literal quote characters into the string, so it holds
        /// the quoted section title "Google Traces Cleaning Options".
        /// </summary>
        [DefaultValue("The cleaning options are located in the section \"Google Traces Cleaning Options\"")]
        [German("Die Reinigungsoptionen finden Sie im Bereich \"Google-Spuren Reinigungsoptionen\"")]
        public string GoogleRadarTracesCleaningLink { get; set; }

        [DefaultValue("Go to \"Google Traces Cleaning Options\"")]
        [German("Zum Bereich \"Google-Spuren Reinigungsoptionen\"")]
        public string GoogleRadarTracesCleaningLinkButton { get; set; }

        /// <summary>
        /// This text and GoogleRadarTracesInterval2 are two separate parts of the sentence "Check
        /// for Google Traces every ... seconds", so their word order can only change by editing
        /// both.
        /// </summary>
        [DefaultValue("Check for Google Traces every")]
        [German("Prüfe nach Google-Spuren alle")]
        public string GoogleRadarTracesInterval { get; set; }

        [DefaultValue("seconds")]
        [German("Sekunden")]
        public string GoogleRadarTracesInterval2 { get; set; }

        [DefaultValue("Delete Google Traces")]
        [German("Google-Spuren löschen")]
        public string GoogleRadarDialogTracesFoundDeleteButton { get; set; }

        [DefaultValue("Don't delete anything")]
        [German("Nichts löschen")]
        public string GoogleRadarDialogTracesFoundCancelButton { get; set; }

        /// <summary>
        /// The German wording refers to the action chosen "above" ("oben"), which the English text
        /// does not say.
        /// </summary>
        [DefaultValue("Always perform the selected action")]
        [German("Immer die oben gewählte Aktion ausführen")]
        public string GoogleRadarDialogTracesFoundCBDesc { get; set; }

        [DefaultValue("Clean finished")]
        [German("Löschen beendet")]
        public string GoogleRadarDialogTracesDeletedTitle { get; set; }

        [DefaultValue("GRadar finished cleaning Google Traces")]
        [German("Das Löschen der Google-Spuren ist beendet")]
        public string GoogleRadarDialogTracesDeletedTitle2 { get; set; }

        [DefaultValue("Google Traces were found on your computer. GRadar finished cleaning this traces.")]
        [German("Google-Spuren wurden auf Ihrem Computer gefunden. GRadar hat diese Spuren gelöscht.")]
        public string GoogleRadarDialogTracesDeletedDesc { get; set; }

        [DefaultValue("Change the settings of GRadar by clicking on the checkboxes.")]
        [German("Ändern Sie die Einstellungen von GRadar, indem Sie die Kontrollkästchen an- oder ausschalten.")]
        public string GoogleRadarDialogSettingsDesc { get; set; }

        [DefaultValue("Features")]
        [German("Funktionen")]
        public string GoogleRadarDialogSettingsFeatures { get; set; }

        [DefaultValue("Notifications")]
        [German("Meldungen")]
        public string GoogleRadarDialogSettingsNotifications { get; set; }

        [DefaultValue("Ask if cleanup should be performed")]
        [German("Nachfragen, ob Google-Spuren gelöscht werden sollen")]
        public string GoogleRadarDialogSettingsNotificationsCB1 { get; set; }

        [DefaultValue("Notify whenever cleanup is finished")]
        [German("Meldung anzeigen, wenn Spuren gelöscht wurden")]
        public string GoogleRadarDialogSettingsNotificationsCB2 { get; set; }

        [DefaultValue("Startup")]
        [German("Programmstart")]
        public string GoogleRadarDialogSettingsStart { get; set; }

        [DefaultValue("Start GRadar at system start")]
        [German("GRadar beim Systemstart ausführen")]
        public string GoogleRadarDialogSettingsStartCB { get; set; }

        [DefaultValue("StealthBrowser")]
        [German("Browser-Tarnkappe")]
        public string BrowserMask { get; set; }

        [DefaultValue("The StealthBrowser conducts changes after closing a browser to make user tracking more difficult.")]
        [German("Die Browser-Tarnkappe ändert beim Beenden des Browsers bestimmte Merkmale, um eine Wiedererkennung zu erschweren.")]
        public string BrowserMaskDesc { get; set; }

        [DefaultValue("Activate/Deactivate StealthBrowser")]
        [German("Browser-Tarnkappe aktivieren/deaktivieren")]
        public string BrowserMaskToggle { get; set; }

        [DefaultValue("BrowserCheck")]
        [German("BrowserCheck")]
        public string BrowserCheck { get; set; }

        [DefaultValue("Activate/Deactivate BrowserCheck")]
        [German("BrowserCheck aktivieren/deaktivieren")]
        public string BrowserCheckToggle { get; set; }

        [DefaultValue("Optimize automatically when required")]
        [German("Automatisch optimieren, wenn nötig")]
        public string BrowserCheckPerformAutomatically { get; set; }

        /// <summary>
        /// The escaped quotes put the title "Settings optimized" inside the text;
        /// BrowserCheckSettingsOptimizedTitle further down holds that same title.
        /// </summary>
        [DefaultValue("Show \"Settings optimized\" notification")]
        [German("\"Einstellungen optimiert\"-Meldung anzeigen")]
        public string BrowserCheckShowOptimizedNotification { get; set; }

        [DefaultValue("When closing Google Chrome, BrowserCheck checks if the settings of Google Chrome are still optimized or if they have to be optimized.")]
        [German("BrowserCheck prüft beim Beenden von Google Chrome, ob alle Einstellungen wie vorgegeben eingestellt sind oder angepasst werden sollten.")]
        public string BrowserCheckDesc { get; set; }

        [DefaultValue("Settings have changed")]
        [German("Einstellungen wurden verändert")]
        public string BrowserCheckChangeSettingWindowTitle { get; set; }

        [DefaultValue("The following settings are not optimized anymore:")]
        [German("Folgende Einstellung(en) sind nicht mehr wie empfohlen eingestellt:")]
        public string BrowserCheckChangeSettingWindowDesc { get; set; }

        [DefaultValue("Optimize Now")]
        [German("Jetzt optimieren")]
        public string BrowserCheckChangeSettingWindowOptimizeNow { get; set; }

        /// <summary>
        /// The product names in this and the following title strings are the same in both
        /// languages; only the descriptive words such as "History" and "Download List" are
        /// translated.
        /// </summary>
        [DefaultValue("Google Chrome Cookies")]
        [German("Google Chrome Cookies")]
        public string GoogleChromeCookiesTitle { get; set; }

        [DefaultValue("Google Chrome DOM Cookies")]
        [German("Google Chrome DOM-Cookies")]
        public string GoogleChromeDOMCookiesTitle { get; set; }

        [DefaultValue("Google Chrome Cache")]
        [German("Google Chrome Cache")]
        public string GoogleChromeCacheTitle { get; set; }

        [DefaultValue("Google Chrome Download List")]
        [German("Google Chrome Downloadliste")]
        public string GoogleChromeDownloadListTitle { get; set; }

        [DefaultValue("Google Chrome History")]
        [German("Google Chrome Browserverlauf")]
        public string GoogleChromeHistoryTitle { get; set; }

        [DefaultValue("Google Earth Cache")]
        [German("Google Earth Cache")]
        public string GoogleEarthCacheTitle { get; set; }

        [DefaultValue("Google Earth History")]
        [German("Google Earth Verlauf")]
        public string GoogleEarthHistoryTitle { get; set; }

        [DefaultValue("Google Picasa Cache")]
        [German("Google Picasa Cache")]
        public string GooglePicaseCacheTitle { get; set; }

        [DefaultValue("Settings optimized")]
        [German("Einstellungen optimiert")]
        public string BrowserCheckSettingsOptimizedTitle { get; set; }

        [DefaultValue("The following settings have been optimized:")]
        [German("Folgende Einstellung(en) wurden optimiert:")]
        public string BrowserCheckSettingsOptimizedDesc { get; set; }

        /// <summary>
        /// Both this label and Currently end with a colon, so they come before the value they name.
        /// </summary>
        [DefaultValue("Suggested:")]
        [German("Empfohlen:")]
        public string Suggested { get; set; }

        [DefaultValue("Currently:")]
        [German("Jetzt:")]
        public string Currently { get; set; }

        [DefaultValue("Google Tracking Cookies")]
        [German("Google-Tracking-Cookies")]
        public string GoogleTrackingCookies { get; set; }

        [DefaultValue("YouTube Cookies")]
        [German("YouTube-Cookies")]
        public string YouTubeCookies { get; set; }

        /// <summary>
        /// Plain button captions; like every other property, they are refreshed on a language
        /// change through NotifyAllPropertyChanged.
        /// </summary>
        [DefaultValue("No")]
        [German("Nein")]
        public string MsgBox_No { get; set; }

        [DefaultValue("Ok")]
        [German("Ok")]
        public string MsgBox_OK { get; set; }

        [DefaultValue("Settings")]
        [German("Einstellungen")]
        public string MainWindow_Settings { get; set; }

        /// <summary>
        /// The last localized property; any property added to this class is included in mProperties
        /// through reflection, and so in change notifications, without further code.
        /// </summary>
        [DefaultValue("Close")]
        [German("Schließen")]
        public string MainWindow_Close { get; set; }
    }
}
