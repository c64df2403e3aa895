using GoogleRadar.Helper;

namespace GoogleRadar.ViewModel
{
    public class TabGeneralSettingsViewModel:ViewModelBase
    {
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
