/*
 * Backs the purchase window with three commands. Buying starts a process for a shop link, while
 * closing and minimizing act on the shared BuyFormViewer window instance; none of the commands
 * uses its parameter.
 */
using System.Windows;
using System.Windows.Input;
using AbGui;
using AbSettings;
using AntiBrowserSpyLibrary.Utils;
using GoogleClean.View;

namespace GoogleClean.ViewModel
{
    public class BuyFormViewModel : AbSettings.ViewModelBase
    {
        #region Deklaration
        public ICommand BuyCommandButton { get; set; }
        public ICommand CloseButton { get; set; }
        public ICommand MinimizeButton { get; set; }
        #endregion

        public BuyFormViewModel()
        {
            BuyCommandButton = new RelayCommand(BuyCommand);
            CloseButton = new RelayCommand(CloseApplication);
            MinimizeButton = new RelayCommand(MinimizeApplication);
        }

        private static void BuyCommand(object obj)
        {
            // A German UI language selects the German link; every other language gets the English
            // one.
            Helper.CreateProcess(C.L.IsGerman() ? G.S.BuyLink_de : G.S.BuyLink_en);
        }

        private static void CloseApplication(object obj)
        {
            BuyFormViewer.Instance.Close();
        }

        private static void MinimizeApplication(object obj)
        {
            BuyFormViewer.Instance.WindowState = WindowState.Minimized;
        }
    }
}
