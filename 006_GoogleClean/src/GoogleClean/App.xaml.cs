using AbFlexTrans;
using AbGui;
using AbSettings;
using AbSettingsKeeper;
using AbSettingsKeeper.Managers;
using System.Configuration;
using System.Windows;

namespace GoogleClean
{
    public partial class App : Application
    {
        /// <summary>
        /// Copies the program's string settings into AbSettings, by name; the others go to
        /// G.S_OtherSettings.
        /// </summary>
        static App()
        {
            foreach (SettingsProperty property in GoogleClean.Properties.Settings.Default.Properties)
            {
                var target = typeof(AbSettings.Properties.Settings).GetProperty(property.Name);
                if (target != null)
                {
                    target.SetValue(AbSettings.Properties.Settings.Default, property.DefaultValue);
                }
                else
                {
                    G.S_OtherSettings[property.Name] = property.DefaultValue as string;
                }
            }
        }

        private void Application_Startup(object sender, StartupEventArgs e)
        {
            WpfSingleInstance.Make("Obrotia.GoogleClean", this);
            LanguageManager.InitializeLanguageManager(new SettingsKeeper(ManagerType.XML, G.S.AppName, true));
            new View.MainWindow().Show();
        }
    }
}
