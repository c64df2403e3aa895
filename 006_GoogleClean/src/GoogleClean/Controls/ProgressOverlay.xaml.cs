/*
 * An overlay that treats ContainerTitle as a language key, translates it and shows the result as
 * the title of the Container named in its XAML.
 */
using AbSettings;
using System.Windows;
using System.Windows.Controls;

namespace GoogleClean.Controls
{
    /// <summary>
    /// Interaction logic for ProgressOverlay.xaml
    /// </summary>
    public partial class ProgressOverlay : UserControl
    {
        public ProgressOverlay()
        {
            InitializeComponent();
        }

        #region -- Container Title --

        /// <summary>
        /// Null or whitespace keys are skipped and leave the current title unchanged. Any other key
        /// is looked up through G.Language.GetEntry, and the translated entry is what
        /// Container.Title receives.
        /// </summary>
        public static readonly DependencyProperty ContainerTitleProperty = DependencyProperty.Register(nameof(ContainerTitle), typeof(string), typeof(ProgressOverlay), new UIPropertyMetadata(ContainerTitleCallback));
        private static void ContainerTitleCallback(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var titleKey = (string)e.NewValue;
            if (!string.IsNullOrWhiteSpace(titleKey))
            {
                ((ProgressOverlay)d).Container.Title = AbSettings.G.Language.GetEntry(titleKey);
            }
        }

        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.Category("Common")]
        public string ContainerTitle
        {
            get => (string)GetValue(ContainerTitleProperty);
            set => SetValue(ContainerTitleProperty, value);
        }

        #endregion
    }
}
