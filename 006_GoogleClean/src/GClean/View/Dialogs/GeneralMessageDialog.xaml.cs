/*
 * Modal message window showing a title and a description. Both are dependency properties whose
 * setters also raise PropertyChanged. While the window is open, the main window's blur is on; it
 * is turned off again when the window closes.
 */
using System.Windows;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System;

namespace GClean.View.Dialogs
{
    public partial class GeneralMessageDialog : Window, INotifyPropertyChanged
    {
        public GeneralMessageDialog()
        {
            InitializeComponent();
            App.GCleanBaseViewModel.MainWindowViewModel.ShowBlurEffect = true;
        }
        #region Dependency Properties

        /// <summary>
        /// The setter, and so the PropertyChanged event, runs only when the property is set from
        /// code; WPF bindings write through SetValue directly.
        /// </summary>
        public string MessageTitle
        {
            get => (string)GetValue(MessageTitleProperty);
            set
            {
                SetValue(MessageTitleProperty, value);
                InvokePropertyChanged();
            }
        }

        public static readonly DependencyProperty MessageTitleProperty =
            DependencyProperty.Register("MessageTitle", typeof(string), typeof(GeneralMessageDialog));


        public string Description
        {
            get => (string)GetValue(DescriptionProperty);
            set
            {
                SetValue(DescriptionProperty, value);
                InvokePropertyChanged();
            }
        }

        public static readonly DependencyProperty DescriptionProperty =
            DependencyProperty.Register("Description", typeof(string), typeof(GeneralMessageDialog));

        #endregion Dependency Properties

        /// <summary>
        /// Marks the dialog as confirmed, so a caller's ShowDialog returns true, then closes it.
        /// </summary>
        private void CloseDialog(object sender, RoutedEventArgs e)
        {
            DialogResult = true;
            Close();
        }

        /// <summary>
        /// Runs on every way of closing, including the title-bar button, so the blur turned on in
        /// the constructor is always cleared.
        /// </summary>
        protected override void OnClosed(EventArgs e)
        {
            App.GCleanBaseViewModel.MainWindowViewModel.ShowBlurEffect = false;
            base.OnClosed(e);
        }

        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// CallerMemberName fills in the calling property's name, so the setters pass nothing.
        /// </summary>
        protected void InvokePropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
