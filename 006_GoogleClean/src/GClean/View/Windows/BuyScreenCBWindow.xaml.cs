/*
 * Hosts the BuyScreenCB control in a window and fills it from a TrialScreenParameter. The
 * parameter becomes the window's data context before the XAML loads, and the constructor then
 * copies the discount flag, feature resource keys and Language onto the control. On Loaded the
 * window is sized to the control.
 */
using AbDefault.Helper;
using AbDefault.Model.TrialScreen;
using AbLanguage.Model;
using System;
using System.Windows;

namespace GClean.View.Windows
{
    /// <summary>
    /// Interaction logic for BuyScreenCBWindow.xaml
    /// </summary>
    public partial class BuyScreenCBWindow : Window
    {
        public BuyScreenCBWindow(TrialScreenParameter parameter, bool firstTimeDiscount)
        {
            // The window starts at int.MaxValue in both dimensions; the Loaded handler later sizes
            // it to the control through ResizeToContent.
            Width = int.MaxValue;
            Height = int.MaxValue;

            this.DataContext = parameter;
            InitializeComponent();

            if (parameter?.WindowStartupLocation == WindowStartupLocation.CenterScreen)
            {
                WindowStartupLocation = WindowStartupLocation.CenterScreen;
            }

            this.BuyScreen.FirstTimeDiscount = firstTimeDiscount;

            // SetResourceReference keeps each feature text tied to its resource key, so the text
            // updates when that resource changes. An empty key or a null parameter leaves the
            // property untouched.
            if (!string.IsNullOrEmpty(parameter?.Feature1Key))
            {
                this.BuyScreen.SetResourceReference(Controls.BuyScreenCB.Feature1Property, parameter.Feature1Key);
            }

            if (!string.IsNullOrEmpty(parameter?.Feature2Key))
            {
                this.BuyScreen.SetResourceReference(Controls.BuyScreenCB.Feature2Property, parameter.Feature2Key);
            }

            if (!string.IsNullOrEmpty(parameter?.Feature3Key))
            {
                this.BuyScreen.SetResourceReference(Controls.BuyScreenCB.Feature3Property, parameter.Feature3Key);
            }

            if (!string.IsNullOrEmpty(parameter?.Feature4Key))
            {
                this.BuyScreen.SetResourceReference(Controls.BuyScreenCB.Feature4Property, parameter.Feature4Key);
            }

            if (!string.IsNullOrEmpty(parameter?.Feature5Key))
            {
                this.BuyScreen.SetResourceReference(Controls.BuyScreenCB.Feature5Property, parameter.Feature5Key);
            }

            // Assigning the Language subscribes the control to LanguageChanged, and a null
            // parameter assigns null.
            BuyScreen.Language = parameter?.Language;
        }


        private void TrialOverScreen_OnLoaded(object sender, RoutedEventArgs e)
        {
            AbCommons.Helper.WindowHelper.ResizeToContent(this, BuyScreen, false);
        }

        private void TrialOverScreen_OnClosed(object sender, EventArgs e)
        {
            Close();
        }
    }
}
