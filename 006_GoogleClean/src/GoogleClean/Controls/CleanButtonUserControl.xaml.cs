/*
 * Drives a cleaning button whose colour, caption and click action follow a browser cleaning type
 * and its last result. Status changes push a brush and a label through StatusChangedCallback,
 * while the ButtonColor and Command getters recompute from
 * CleaningManager.IsCleaningRecommended(CleaningType) and Status on every read. When cleaning is
 * not recommended, clicks go to ShowLayerCommand, which opens NotPreferredCleaningOptionsDialog
 * with the stored command. The constructor subscribes to C.L and to
 * SettingBase.PreferredStatusChanged so that Label, ButtonColor and Command notifications are
 * raised again when those sources change.
 */
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using AntiBrowserSpyLibrary.Manager;
using AntiBrowserSpyLibrary.Setting;
using AntiBrowserSpyLibrary.Utils;

namespace GoogleClean.Controls
{
    /// <summary>
    /// Interaction logic for CleanButtonUserControl.xaml
    /// </summary>
    public partial class CleanButtonUserControl : UserControl, INotifyPropertyChanged
    {
        private string _label;
        public ICommand ShowLayerCommand { get; set; }
        /// <summary>
        /// The real click action, set through the Command setter, and returned by the getter only
        /// when cleaning is recommended.
        /// </summary>
        private ICommand _command;
        private Brush _buttonColor;

        public CleanButtonUserControl()
        {
            InitializeComponent();

            // Created once per control, this command reads _command at click time, so it always
            // passes the currently stored action on to the dialog.
            ShowLayerCommand = new RelayCommand(ShowLayer);

            // Any property change on C.L re-raises Label so that bindings read it again.
            C.L.PropertyChanged += delegate { OnPropertyChanged("Label"); };
            // The event's arguments are ignored: every preferred-status change makes bindings
            // re-query ButtonColor and Command, whose getters recheck the recommendation.
            SettingBase.PreferredStatusChanged +=
                (type, action, value) =>
                {
                    OnPropertyChanged("ButtonColor");
                    OnPropertyChanged("Command");
                };
        }

        #region INotifyPropertyChanged
        public event PropertyChangedEventHandler PropertyChanged;

        private void OnPropertyChanged(string value)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(value));
        }
        #endregion

        #region Properties

        public string Label
        {
            get
            {
                // The caption is cached lazily. The first read picks it from Status, and later
                // reads return the cache until the setter or StatusChangedCallback replaces it.
                // For example, Deleted gives "CleanButton1Title" and any other status gives
                // "CleanButton2Title".
                return _label ?? (_label = (Status == CleaningResult.Deleted
                                                ? "CleanButton1Title"
                                                : "CleanButton2Title"));
            }

            set
            {
                // Null and repeated values are ignored, and no notification is raised for them.
                if (value != null && _label != value)
                {
                    _label = value;
                    OnPropertyChanged("Label");
                }
            }
        }

        public ICommand Command
        {
            get
            {
                // When IsCleaningRecommended returns false for CleaningType, a click opens the
                // not-preferred dialog instead of running _command directly.
                if (!CleaningManager.IsCleaningRecommended(CleaningType))
                    return ShowLayerCommand;

                return _command;
            }
            set
            {
                // For GoogleCookies the incoming value is replaced by a command that opens the
                // cookie manager, so the bound command is not stored for that type.
                _command = CleaningType == BrowserCleaningType.GoogleCookies ?
                        new RelayCommand(StartCookieManager) : value;
                OnPropertyChanged("Command");
            }
        }

        public Brush ButtonColor
        {
            get
            {
                // This is recomputed on every read. Recommended with Deleted gives GC_Red,
                // recommended with any other status gives GC_Green, and not recommended gives
                // GC_Yellow whatever the status. FindResource throws if a key cannot be resolved.
                return CleaningManager.IsCleaningRecommended(CleaningType)
                    ? (Status == CleaningResult.Deleted
                        ? (Brush) FindResource("GC_Red")
                        : (Brush) FindResource("GC_Green"))
                    : (Brush) FindResource("GC_Yellow");
            }
            set
            {
                // The stored brush only decides whether a notification is raised, because the
                // getter rebuilds the brush from resources.
                if (value != null && !Equals(_buttonColor, value))
                {
                    _buttonColor = value;
                    OnPropertyChanged("ButtonColor");
                }
            }
        }

        #endregion

        #region Private Methods

        private void StartCookieManager(object obj)
        {
            // Opens a modal cookie manager for this control's BrowserType, always with
            // Cookies_Google as the cleaning type.
            var dialog = new CookieManagerDialog(BrowserType, BrowserCleaningType.Cookies_Google);
            dialog.ShowDialog();
        }

        private void ShowLayer(object obj)
        {
            // Passes _command rather than the Command getter, so the dialog receives the real
            // action and not this layer command.
            var layer = new NotPreferredCleaningOptionsDialog(CleaningType, _command);
            layer.ShowDialog();
        }
        #endregion

        #region Dependency Properties

        private static void IconChangedCallback(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
        }

        // Using a DependencyProperty as the backing store for Icon.  This enables animation, styling, binding, etc...
        public static readonly DependencyProperty IconProperty =
            DependencyProperty.Register("Icon", typeof (ImageSource), typeof (CleanButtonUserControl),
                                        new PropertyMetadata(IconChangedCallback));

        [Browsable(true)]
        [Category("Common")]
        public ImageSource Icon
        {
            get { return (ImageSource) GetValue(IconProperty); }
            set { SetValue(IconProperty, value); }
        }


        /// <summary>
        /// Runs only when Status changes. At the default status nothing fires, and the lazy Label
        /// getter and the computed ButtonColor getter supply the initial look.
        /// </summary>
        private static void StatusChangedCallback(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var status = (CleaningResult) e.NewValue;
            var control = (CleanButtonUserControl) d;

            // TryFindResource on a detached element falls back to application and theme resources,
            // and a missing key yields null, which the ButtonColor setter ignores.
            var dummy = new FrameworkElement();
            if (CleaningManager.IsCleaningRecommended(control.CleaningType))
                control.ButtonColor = status == CleaningResult.Deleted
                                          ? (Brush) dummy.TryFindResource("GC_Red")
                                          : (Brush) dummy.TryFindResource("GC_Green");
            else
                control.ButtonColor = (Brush) dummy.TryFindResource("GC_Yellow");

            control.Label = status == CleaningResult.Deleted
                                ? "CleanButton1Title"
                                : "CleanButton2Title";
        }

        // Using a DependencyProperty as the backing store for Status.  This enables animation, styling, binding, etc...
        public static readonly DependencyProperty StatusProperty =
            DependencyProperty.Register("Status", typeof (CleaningResult), typeof (CleanButtonUserControl),
                                        new PropertyMetadata(StatusChangedCallback));

        [Browsable(true)]
        [Category("Common")]
        public CleaningResult Status
        {
            get { return (CleaningResult) GetValue(StatusProperty); }
            set { SetValue(StatusProperty, value); }
        }

        private static void BrowserTypeCallback(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
        }

        // Using a DependencyProperty as the backing store for BrowserType.  This enables animation, styling, binding, etc...
        public static readonly DependencyProperty BrowserTypeProperty =
            DependencyProperty.Register("BrowserType", typeof (BrowserType), typeof (CleanButtonUserControl),
                                        new PropertyMetadata(BrowserTypeCallback));

        [Browsable(true)]
        [Category("Common")]
        public BrowserType BrowserType
        {
            get { return (BrowserType) GetValue(BrowserTypeProperty); }
            set { SetValue(BrowserTypeProperty, value); }
        }

        private static void CleaningTypeCallback(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
        }

        // Using a DependencyProperty as the backing store for CleaningType.  This enables animation, styling, binding, etc...
        public static readonly DependencyProperty CleaningTypeProperty =
            DependencyProperty.Register("CleaningType", typeof (BrowserCleaningType), typeof (CleanButtonUserControl),
                                        new PropertyMetadata(CleaningTypeCallback));

        /// <summary>
        /// Selects the recommendation check and the GoogleCookies substitution. Its callback is
        /// empty, so a change here raises no ButtonColor or Command notification by itself.
        /// </summary>
        [Browsable(true)]
        [Category("Common")]
        public BrowserCleaningType CleaningType
        {
            get { return (BrowserCleaningType) GetValue(CleaningTypeProperty); }
            set { SetValue(CleaningTypeProperty, value); }
        }

        /// <summary>
        /// Routes the bound command through the Command setter so that the GoogleCookies
        /// substitution and the notification apply.
        /// </summary>
        private static void ClickCommandCallback(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((CleanButtonUserControl) d).Command = (ICommand) e.NewValue;
        }

        // Using a DependencyProperty as the backing store for ClickCommand.  This enables animation, styling, binding, etc...
        public static readonly DependencyProperty ClickCommandProperty =
            DependencyProperty.Register("ClickCommand", typeof (ICommand), typeof (CleanButtonUserControl),
                                        new PropertyMetadata(ClickCommandCallback));

        [Browsable(true)]
        [Category("Common")]
        public ICommand ClickCommand
        {
            get { return (ICommand) GetValue(ClickCommandProperty); }
            set { SetValue(ClickCommandProperty, value); }
        }

        /// <summary>
        /// Only raises a ButtonColor notification so that bindings re-read the brush.
        /// </summary>
        private static void PreferredValueChangedCallback(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((CleanButtonUserControl)d).OnPropertyChanged("ButtonColor");
        }

        // Using a DependencyProperty as the backing store for PreferredValue.  This enables animation, styling, binding, etc...
        public static readonly DependencyProperty PreferredValueProperty =
            DependencyProperty.Register("PreferredValue", typeof(bool), typeof(CleanButtonUserControl),
                new PropertyMetadata(false, PreferredValueChangedCallback));

        [Browsable(true)]
        [Category("Common")]
        public bool PreferredValue
        {
            get { return (bool)GetValue(PreferredValueProperty); }
            set { SetValue(PreferredValueProperty, value); }
        }
        #endregion
    }
}
