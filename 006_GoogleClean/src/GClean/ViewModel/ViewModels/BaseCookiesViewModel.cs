/*
 * Provides the shared view-model for cookie panels: WPF commands that mark, protect, unprotect and
 * delete cookies, plus a cookie count capped at 99. Mark, protect and unprotect are done here.
 * They work on controls that are looked up by name inside the Grid passed as the command
 * parameter. The delete commands and the count refresh are virtual hooks that do nothing here and
 * are filled in by subclasses. Protect and unprotect apply the selected list items to every
 * profile of the currently selected browser.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;
using System.Windows.Input;
using AbCommons.Commands;
using AntiBrowserSpyLibrary.Models.Cookies;

namespace GClean.ViewModel.ViewModels
{
    public class BaseCookiesViewModel : SlideInPanelBaseViewModel
    {
        private BrowserEntityViewModel _selectedBrowserEntityViewModel;
        private int _cookieCount;

        public BrowserEntityViewModel SelectedBrowserEntityViewModel
        {
            get => _selectedBrowserEntityViewModel;
            set
            {
                // After storing the browser, asking WPF to requery makes every command re-run its
                // CanExecute predicate, so buttons that depend on the selected browser update.
                SetProperty(ref _selectedBrowserEntityViewModel, value);
                CommandManager.InvalidateRequerySuggested();
            }
        }

        public int CookieCount
        {
            get => _cookieCount;
            set
            {
                // Values above 99 are clamped, so setting 150 stores 99. Zero and negative values
                // pass through unchanged.
                if (value > 99)
                {
                    value = 99;
                }
                SetProperty(ref _cookieCount, value);
            }
        }

        public ICommand MarkAllCookiesCommand { get; set; }

        public ICommand ProtectMarkedCookiesCommand { get; set; }

        public ICommand UnprotectMarkedCookiesCommand { get; set; }

        public ICommand DeleteAllUnprotectedCookiesCommand { get; set; }

        public ICommand DeleteAllCookiesCommand { get; set; }

        public BaseCookiesViewModel(GCleanBaseViewModel gCleanBaseViewModel, string defaultView) : base(gCleanBaseViewModel, defaultView)
        {
            // Commands are created first so they already exist when the selected-browser setter
            // below asks WPF to requery command states.
            InitCommands();

            // Null when no browser is installed.
            SelectedBrowserEntityViewModel = gCleanBaseViewModel.BrowserEntityViewModels.FirstOrDefault(x => x.IsInstalled);
        }

        private void InitCommands()
        {
            // The mark-all command has no predicate, so it can always execute. The two delete
            // commands use predicates that return false in this class.
            DeleteAllUnprotectedCookiesCommand = new RelayCommand(DeleteAllUnprotectedCookies, CanDeleteAllUnprotectedCookies);
            DeleteAllCookiesCommand = new RelayCommand(DeleteAllCookies, CanDeleteAllCookies);
            MarkAllCookiesCommand = new RelayCommand(MarkAllCookies);
            ProtectMarkedCookiesCommand = new RelayCommand(ProtectMarkedCookies, CanProtectMarkedCookies);
            UnprotectMarkedCookiesCommand = new RelayCommand(UnprotectMarkedCookies, CanUnprotectMarkedCookies);
        }
        /// <summary>
        /// Returns false, which keeps the delete-all command disabled unless a subclass overrides
        /// it.
        /// </summary>
        protected virtual bool CanDeleteAllCookies(object obj)
        {
            return false;
        }
        protected virtual void DeleteAllCookies(object obj)
        {
        }

        /// <summary>
        /// Returns false, which keeps the delete-unprotected command disabled unless a subclass
        /// overrides it.
        /// </summary>
        protected virtual bool CanDeleteAllUnprotectedCookies(object obj)
        {
            return false;
        }
        protected virtual void DeleteAllUnprotectedCookies(object obj)
        {
        }

        /// <summary>
        /// Ignores senders that are not a BrowserEntityViewModel. Otherwise it recomputes the count
        /// and then raises a change notification for CookieCount once more.
        /// </summary>
        protected void OnActiveStatusChanged(object sender)
        {
            if (!(sender is BrowserEntityViewModel))
            {
                return;
            }

            GetCookieCount();

            InvokePropertyChanged(nameof(CookieCount));
        }
        /// <summary>
        /// Unlike the active-status handler, this one neither checks the sender type nor raises an
        /// extra notification.
        /// </summary>
        protected void OnCookiesChanged(object sender)
        {
            GetCookieCount();
        }
        protected virtual void GetCookieCount()
        {
        }

        /// <summary>
        /// The Grid's Name picks which list box and mark-all checkbox pair is used. A Grid with any
        /// other name, or a non-Grid parameter, does nothing.
        /// </summary>
        private void MarkAllCookies(object obj)
        {
            if (!(obj is Grid parent))
            {
                return;
            }

            if (parent.Name.Equals("UnprotectedCookies"))
            {
                SelectListBox(parent, "UnprotectedCookiesListBox", "UnprotectedCookiesMarkAll");
            }
            else if (parent.Name.Equals("ProtectedCookies"))
            {
                SelectListBox(parent, "ProtectedCookiesListBox", "ProtectedCookiesMarkAll");
            }
        }

        /// <summary>
        /// Enabled only when the parameter is a Grid holding the unprotected list box and at least
        /// one item is selected. A SelectedIndex of -1 means nothing is selected.
        /// </summary>
        private bool CanProtectMarkedCookies(object obj)
        {
            ListBox listBox = GetListBox(obj, "UnprotectedCookiesListBox");
            if (listBox == null)
            {
                return false;
            }

            return listBox.SelectedIndex != -1;
        }
        private void ProtectMarkedCookies(object obj)
        {
            AbDefault.AbstractApplication.Log?.Info("[CMD] Add marked cookies to protected list");

            ListBox listBox = GetListBox(obj, "UnprotectedCookiesListBox");
            if (listBox == null)
            {
                return;
            }

            // Selected items are copied into a list before use. The cast throws if any selected
            // item is not a CookieListItem.
            List<CookieListItem> unprotectedCookiesSelectedItems = listBox.SelectedItems.Cast<CookieListItem>().ToList();

            foreach (BrowserProfileViewModel profile in SelectedBrowserEntityViewModel.Profiles)
            {
                profile.CookieProvider.ProtectCookies(unprotectedCookiesSelectedItems);
            }

            // Clears the mark-all checkbox after protecting, since the selection it stood for has
            // been acted on.
            CheckBox checkBox = GetCheckBox(obj, "UnprotectedCookiesMarkAll");
            if (checkBox != null)
            {
                checkBox.IsChecked = false;
            }
        }

        /// <summary>
        /// Same rule as the protect check, but applied to the protected list box.
        /// </summary>
        private bool CanUnprotectMarkedCookies(object obj)
        {
            ListBox listBox = GetListBox(obj, "ProtectedCookiesListBox");
            if (listBox == null)
            {
                return false;
            }

            return listBox.SelectedIndex != -1;
        }
        private void UnprotectMarkedCookies(object obj)
        {
            AbDefault.AbstractApplication.Log?.Info("[CMD] Remove marked cookies from protected list");

            ListBox listBox = GetListBox(obj, "ProtectedCookiesListBox");
            if (listBox == null)
            {
                return;
            }

            // Mirrors ProtectMarkedCookies: it copies the protected list's selection, unprotects
            // it in every profile, and then clears that list's mark-all checkbox.
            List<CookieListItem> protectedCookiesSelectedItems = listBox.SelectedItems.Cast<CookieListItem>().ToList();

            foreach (BrowserProfileViewModel profile in SelectedBrowserEntityViewModel.Profiles)
            {
                profile.CookieProvider.UnprotectCookies(protectedCookiesSelectedItems);
            }

            CheckBox checkBox = GetCheckBox(obj, "ProtectedCookiesMarkAll");
            if (checkBox != null)
            {
                checkBox.IsChecked = false;
            }
        }

        /// <summary>
        /// Returns without change if either named control is missing. A checked box selects all
        /// items. An unchecked or indeterminate (null) box unselects all.
        /// </summary>
        private void SelectListBox(Grid parent, string listBoxName, string checkBoxName)
        {
            if (!(parent.FindName(listBoxName) is ListBox listbox))
            {
                return;
            }

            if (!(parent.FindName(checkBoxName) is CheckBox checkbox))
            {
                return;
            }

            if (checkbox.IsChecked != null && (bool)checkbox.IsChecked)
            {
                listbox.SelectAll();
            }
            else
            {
                listbox.UnselectAll();
            }
        }

        /// <summary>
        /// Returns null when the parameter is not a Grid or has no ListBox of that name. Callers
        /// treat null as disabled or as a no-op.
        /// </summary>
        private ListBox GetListBox(object obj, string listBoxName)
        {
            if (!(obj is Grid parent))
            {
                return null;
            }

            if (!(parent.FindName(listBoxName) is ListBox listbox))
            {
                return null;
            }

            return listbox;
        }
        /// <summary>
        /// Uses the same lookup rules as GetListBox, but for a CheckBox.
        /// </summary>
        private CheckBox GetCheckBox(object obj, string checkBoxName)
        {
            if (!(obj is Grid parent))
            {
                return null;
            }

            if (!(parent.FindName(checkBoxName) is CheckBox checkbox))
            {
                return null;
            }

            return checkbox;
        }
    }
}
