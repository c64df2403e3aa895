using System.Collections.Generic;
using AbFlexTrans;
using AbSettings;
using AbSettingsKeeper;
using AbSettingsKeeper.Managers;
using GoogleRadar.Helper;

namespace GoogleRadar.ViewModel
{
    public class TabGeneralSettingsViewModel:ViewModelBase
    {
        /// <summary>
        /// Takes the language the user chose last, kept with GoogleClean's.
        /// </summary>
        public TabGeneralSettingsViewModel()
        {
            LanguageManager.InitializeLanguageManager(new SettingsKeeper(ManagerType.XML, G.S.AppName, true));
        }

        public List<string> Cultures => LanguageManager.Instance.GetSupportedLanguages();

        /// <summary>
        /// The culture name of the current language; choosing another one switches every text.
        /// </summary>
        public string Culture
        {
            get { return G.Language?.LanguageCultureName; }
            set
            {
                LanguageManager.Instance.SetLanguage(value);
                OnPropertyChanged("Culture");
            }
        }

        /// <summary>
        /// Start GRadar after System boot
        /// </summary>
        public bool StartAtLogon
        {
            get { return GoogleRadarSettings.StartAtLogon; }
            set
            {
                // No autostart write happens when the value is unchanged.
                if (GoogleRadarSettings.StartAtLogon == value)
                {
                    return;
                }
                //Set AutoStart Registry to true / false
                if (StartAtLogonHelper.SetAutoStart(value))
                {
                    //Chance IsChecked Value of Checkbox
                    GoogleRadarSettings.StartAtLogon = value;                    
                }
                // Raised even when SetAutoStart failed, so the checkbox rereads the stored value,
                // which is still the old one.
                OnPropertyChanged("StartAtLogon");
            }
        }
    }
}
