/*
 * Does the same job as BuyScreenCBWindow, but for the BuyScreen control. The TrialScreenParameter
 * is set as data context before InitializeComponent so XAML bindings see it. The discount flag,
 * feature resource keys and Language are then pushed onto the control, and the window is fitted to
 * it once loaded.
 */
using AbDefault.Helper;
using AbDefault.Model.TrialScreen;
using AbLanguage.Model;
using System;
using System.Windows;

namespace GClean.View.Windows
{
    /// <summary>
    /// Interaction logic for BuyScreenWindow.xaml
    /// </summary>
    public partial class BuyScreenWindow : Window
    {
        public BuyScreenWindow(TrialScreenParameter parameter, bool firstTimeDiscount)
        {
            Width = int.MaxValue;
            Height = int.MaxValue;

            this.DataContext = parameter;
            InitializeComponent();

            // Only CenterScreen is copied from the parameter. Any other value, or a null
            // parameter, keeps the startup location from the XAML or the default.
            if (parameter?.WindowStartupLocation == WindowStartupLocation.CenterScreen)
            {
                WindowStartupLocation = WindowStartupLocation.CenterScreen;
            }

            this.BuyScreen.FirstTimeDiscount = firstTimeDiscount;

            // Each non-empty key becomes a dynamic resource reference on the matching
            // Controls.BuyScreen property, so the text follows changes to that resource.
            if (!string.IsNullOrEmpty(parameter?.Feature1Key))
            {
                this.BuyScreen.SetResourceReference(Controls.BuyScreen.Feature1Property, parameter.Feature1Key);
            }

            if (!string.IsNullOrEmpty(parameter?.Feature2Key))
            {
                this.BuyScreen.SetResourceReference(Controls.BuyScreen.Feature2Property, parameter.Feature2Key);
            }

            if (!string.IsNullOrEmpty(parameter?.Feature3Key))
            {
                this.BuyScreen.SetResourceReference(Controls.BuyScreen.Feature3Property, parameter.Feature3Key);
            }

            if (!string.IsNullOrEmpty(parameter?.Feature4Key))
            {
                this.BuyScreen.SetResourceReference(Controls.BuyScreen.Feature4Property, parameter.Feature4Key);
            }

            if (!string.IsNullOrEmpty(parameter?.Feature5Key))
            {
                this.BuyScreen.SetResourceReference(Controls.BuyScreen.Feature5Property, parameter.Feature5Key);
            }

            BuyScreen.Language = parameter?.Language;
        }


        /// <summary>
        /// Runs once the window is loaded and sizes it from its int.MaxValue start size to the
        /// control through ResizeToContent.
        /// </summary>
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
