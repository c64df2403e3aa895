/*
 * Runs the browser mask for this tab and keeps a newest-first list of timestamped action items for
 * the UI. Setting BrowserMaskEnabled, directly or through the toggle command, stores the setting
 * and then starts or stops a background task. Enabling first marks every installed browser as
 * closed, then creates the browser observer and settings changer once and reuses them on later
 * enables. Events from the observer and changer reach the three handlers, which build a message
 * and pass it to AddActionItemToList, and that method marshals the call to the UI thread. The
 * _initializing flag mutes the list while either background task runs.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;
using AntiBrowserSpyLibrary.BrowserMask;
using AntiBrowserSpyLibrary.Manager;
using AntiBrowserSpyLibrary.Utils;
using GoogleCleanResources.Controls.Icons;
using GoogleRadar.Helper;
using Chrome = GoogleCleanResources.Controls.Icons.Chrome;

namespace GoogleRadar.ViewModel
{
    public class TtorroViaMaskViewModel:ViewModelBase
    {
        #region Membervariables
        /// <summary>
        /// Starts as Unknown and is only ever set to Running or NotRunning by the Chrome handlers.
        /// </summary>
        private BrowserState _chromeActive = BrowserState.Unknown;
        /// <summary>
        /// True while the init or deactivate task runs; AddActionItemToList drops every item while
        /// it is set, including the closed messages that CheckBrowserStatus produces.
        /// </summary>
        private bool _initializing;
        /// <summary>
        /// Created on the first enable and kept afterwards; later enables only start it again.
        /// </summary>
        private BrowserObserver _browserObserver;
        private BrowserSettingsChanger _browserSettingsChanger;

        /// <summary>
        /// Display name put in front of each Chrome message.
        /// </summary>
        private const string ChromeString = "Google Chrome";

        #endregion

        #region Properties

        /// <summary>
        /// Collection of supported Browsers for Browser Mask
        /// </summary>
        private static readonly List<BrowserType> _supportedBrowser = new List<BrowserType>
                                                                       {
                                                                           BrowserType.Chrome
                                                                       };
        /// <summary>
        /// All installed Browsers
        /// </summary>
        public static List<BrowserType> InstalledBrowser
        {
            get
            {
                if (_installedBrowser == null)
                {
                    // Only fills the cache the first time it is read.
                    GetInstalledBrowser();
                }
                return _installedBrowser;
            }
        }

        /// <summary>
        /// Cache filled on the first read of InstalledBrowser; an empty list also counts as filled,
        /// so installation is checked once per process.
        /// </summary>
        private static List<BrowserType> _installedBrowser;
    
        /// <summary>
        /// Collection of Actioncollections
        /// </summary>
        public ObservableCollection<ActionItem> Items { get; set; }

        /// <summary>
        /// Browsertype for State Chrome
        /// </summary>
        public BrowserState ChromeActive
        {
            get { return _chromeActive; }
            set
            {
                // Raises the change notification only when the state actually changes, so a
                // repeated running event for a browser already marked running does not update
                // bindings.
                if (value != _chromeActive)
                {
                    _chromeActive = value;
                    OnPropertyChanged("ChromeActive");
                }
            }
        }

        /// <summary>
        /// Command for disabling / enabling Browser Mask
        /// </summary>
        public ICommand ToggleBrowserMaskCommand { get; set; }

        /// <summary>
        /// Is Browsermask active?
        /// </summary>
        public bool BrowserMaskEnabled
        {
            get
            {
                return GoogleRadarSettings.BrowserMaskEnabled;
            }
            set
            {
                // The setting is stored before the background work starts, and the setter starts
                // init or deactivation on every assignment, even when the value is unchanged.
                GoogleRadarSettings.BrowserMaskEnabled = value;
                if (value)
                {
                    InitBrowserMask();
                }
                else
                {
                    DeactivateBrowserMask();
                }
                OnPropertyChanged("BrowserMaskEnabled");
            }
        }
        #endregion

        #region Constructor
        public TtorroViaMaskViewModel()
        {
            // In the designer the constructor returns before Items and the command are created.
            if(HelpProvider.IsDesign)
                return;
            Items = new ObservableCollection<ActionItem>();
            ToggleBrowserMaskCommand = new RelayCommand(ToggleBrowserMask);
            // With the mask disabled in settings nothing starts, and the observer and changer stay
            // null until the first enable.
            if(!BrowserMaskEnabled)
                return;
            InitBrowserMask();
        }
        #endregion

        #region Privatemethods
        /// <summary>
        /// Initialize Browser Mask (background task)
        /// </summary>
        private void InitBrowserMask()
        {
            // start task
            _initializing = true;
            // StartNew runs the setup on a thread-pool thread, so probing browsers and starting
            // the observer does not block the caller.
            Task.Factory.StartNew(() =>
                                      {
                                          // Runs before the observer starts, so ChromeActive
                                          // begins at NotRunning; the list items it produces are
                                          // muted by _initializing.
                                          CheckBrowserStatus();
                                          if (_browserObserver == null)
                                          {
                                              _browserObserver = new BrowserObserver(InstalledBrowser);
                                              _browserObserver.BrowserClosedDetected += BrowserClosedDetected;
                                              _browserObserver.BrowserRunningDetected += BrowserRunningDetected;
                                          }

                                          _browserObserver.Start();

                                          if (_browserSettingsChanger == null)
                                          {
                                              _browserSettingsChanger = new BrowserSettingsChanger();
                                              // The changer subscribes to the observer only here;
                                              // on later enables it is just reactivated and keeps
                                              // that subscription.
                                              _browserSettingsChanger.RegisterEvents(_browserObserver);
                                              _browserSettingsChanger.BrowserAnonymized += BrowserAnonymized;
                                          }
                                          else
                                          {
                                              // Re-enables the existing changer instead of
                                              // creating a second one.
                                              _browserSettingsChanger.Active = true;
                                          }
                                      }).ContinueWith(d =>
                                                          {
                                                              // ContinueWith runs whether the task finished or
                                                              // threw, so the flag is reset once the work has
                                                              // ended.
                                                              _initializing = false;
                                                          });
        }

        /// <summary>
        /// Deactive Browser Mask (background task)
        /// </summary>
        private void DeactivateBrowserMask()
        {
            // start task
            _initializing = true;
            Task.Factory.StartNew(() =>
                                      {
                                          _browserObserver.Stop();
                                          _browserSettingsChanger.Active = false;
                                          // Invoke runs synchronously on the UI thread, so the
                                          // list is already empty when App.DisableUserAgentChanges
                                          // is called.
                                          Application.Current.Dispatcher.Invoke(Items.Clear);
                                          App.DisableUserAgentChanges();
                                      }).ContinueWith(d =>
                                      {
                                          _initializing = false;
                                      });
        }
        /// <summary>
        /// Toggle Function
        /// </summary>
        /// <param name="obj"></param>
        private void ToggleBrowserMask(object obj)
        {
            // Goes through the property, so a toggle also stores the setting and starts the
            // matching background task.
            BrowserMaskEnabled = !BrowserMaskEnabled;
        }

        private static void GetInstalledBrowser()
        {
            _installedBrowser = new List<BrowserType>();
            // Only types in _supportedBrowser are probed; with that list holding only Chrome, the
            // result has at most one entry.
            foreach (var browserType in _supportedBrowser)
            {
                if (InstallManager.IsBrowserInstalled(browserType))
                {
                    _installedBrowser.Add(browserType);
                }
            }
        }

        /// <summary>
        /// Background task to check item after enabling browser mask
        /// </summary>
        private void CheckBrowserStatus()
        {
            foreach (var browserType in InstalledBrowser)
            {
                // Reuses the closed handler to reset each browser's state before observation
                // begins.
                BrowserClosedDetected(browserType);
            }
        }

        /// <summary>
        /// Add Notification to Collection for Open-Event
        /// </summary>
        /// <param name="browserType"></param>
        private void BrowserRunningDetected(BrowserType browserType)
        {
            var browserName = "";
            switch (browserType)
            {
                // Only Chrome is handled; any other type returns before the state or the list
                // changes.
                case BrowserType.Chrome:
                    ChromeActive = BrowserState.Running;
                    browserName = ChromeString;
                    break;
                default:
                    return;
            }
            try
            {
                // Exceptions from building the text or adding the item are written to the console
                // and do not leave this handler.
                AddActionItemToList(browserName + " " + C.L.BrowserIsActive, browserType);
            }
            catch (Exception e)
            {
                Console.WriteLine(e);
            }
            
        }

        /// <summary>
        /// Add Notification to Collection for Close-Event
        /// </summary>
        /// <param name="browserType"></param>
        private void BrowserClosedDetected(BrowserType browserType)
        {
            var browserName = "";
            switch (browserType)
            {
                case BrowserType.Chrome:
                    // Sets NotRunning even when no running event came first, for example when
                    // called from CheckBrowserStatus.
                    ChromeActive = BrowserState.NotRunning;
                    browserName = ChromeString;
                    break;
                default:
                    return;
            }
            try
            {
                AddActionItemToList(browserName + " " + C.L.BrowserWasClosed, browserType);
            }
            catch(Exception e)
            {
                Console.WriteLine(e);
            }
            
        }

        /// <summary>
        /// Add Notification to Collection for Anomize-Event
        /// </summary>
        /// <param name="browserType"></param>
        private void BrowserAnonymized(BrowserType browserType)
        {
            var browserName = "";
            switch (browserType)
            {
                case BrowserType.Chrome:
                    // Anonymized events leave ChromeActive unchanged and only add a list item.
                    browserName = ChromeString;
                    break;
                default:
                    return;
            }
            try
            {
                // Goes through the same muting and marshalling as the open and close messages.
                AddActionItemToList(browserName + " " + C.L.BrowserIsAnonymized, browserType);
            }
            catch (Exception e)
            {
                Console.WriteLine(e);
            }
        }

        /// <summary>
        /// Thread Safe Dic Method
        /// </summary>
        /// <param name="text"></param>
        /// <param name="type"></param>
        private delegate void DAddActionItemToList(string text, BrowserType type);

        /// <summary>
        /// Wrapper to Add Notification to ObservableCollection from within other if statement
        /// </summary>
        /// <param name="text"></param>
        /// <param name="browserType"></param>
        private void AddActionItemToList(string text, BrowserType browserType)
        {
            // don't add items while initializing (especially not for "Browser opened" messages)
            if (_initializing)
            {
                return;
            }

            //Check if Action is calles from another Thread
            if (!Application.Current.Dispatcher.CheckAccess())
            {
                // Posts the same call to the UI thread and returns. The posted call repeats the
                // _initializing check there, so an item posted just before a task starts can still
                // be dropped.
                Application.Current.Dispatcher.BeginInvoke(new DAddActionItemToList(AddActionItemToList), text, browserType);
                return;
            }

            // "hh" is a 12-hour clock without an AM/PM marker, so 14:05:09 is shown as 02:05:09.
            // add item in downside down order
            Items.Insert(0, new ActionItem(browserType, DateTime.Now.ToString("hh:mm:ss") + " " + text,
                                           GetIconForBrowserType(browserType)));
        }

        /// <summary>
        /// Returns corresponding Icon for Browsertype 
        /// </summary>
        /// <param name="browserType"></param>
        /// <returns></returns>
        private static UserControl GetIconForBrowserType(BrowserType browserType)
        {
            switch (browserType)
            {
                case BrowserType.Chrome:
                    // A new control is built for each item, because one WPF element instance
                    // cannot appear in two places in the visual tree.
                    return new Chrome{Color = Brushes.Black, MouseOverColor = Brushes.Black};
                default:
                    // Any other type gets a null icon.
                    return null;
            }
        }
        #endregion
    }

}
