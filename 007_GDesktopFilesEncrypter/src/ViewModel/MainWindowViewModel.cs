/*
 * Drives the window through one background run. The constructor sets the title and counter label
 * for the chosen direction, lets the header drag the window, hooks the file counter and starts a
 * BackgroundWorker. The worker closes the external process, encrypts or decrypts the tree,
 * restarts the process if it had been running, and closing the window ends the run.
 */
using System.ComponentModel;
using System.Globalization;
using System.Windows.Input;
using AbSettings;
using AntiBrowserSpyLibrary.Utils;
using GDesktopFilesEncrypter.Helper;
using GDesktopFilesEncrypter.View;
using System.Threading;

namespace GDesktopFilesEncrypter.ViewModel
{
    public class MainWindowViewModel : ViewModelBase
    {
        public ICommand CloseButton { get; set; }

        public MainWindowViewModel()
        {
            InitTranslations();
            InitWindowDragging();
            this.CloseButton = new RelayCommand(CloseApplication);
            EncryptionHelper.FilesProcessed += FilesProcessedChanged;
            StartEncryption();
        }

        private static void InitTranslations()
        {
            // Relies on Encrypt having been set in App.Application_Startup, which happens before
            // the window is created.
            MainWindow.Handle.container.Title = EncryptionHelper.Encrypt ? LanguageStrings.Instance.ProgramTitle_Encrypt : LanguageStrings.Instance.ProgramTitle_Decrypt;
            MainWindow.Handle.processFilesTitle.Text = EncryptionHelper.Encrypt ? LanguageStrings.Instance.Encrypted : LanguageStrings.Instance.Decrypted;
        }

        private static void InitWindowDragging()
        {
            MainWindow.Handle.Header.MouseLeftButtonDown += (d, e) =>
            {
                MainWindow.Handle.DragMove();
            };
        }

        private static void CloseApplication(object obj)
        {
            MainWindow.Handle.Close();
        }

        private static void FilesProcessedChanged(int files)
        {
            // FilesProcessed fires on the worker thread, so the call is re-sent through the
            // window's dispatcher; Invoke blocks the worker until the text is set.
            if (!MainWindow.Handle.Dispatcher.CheckAccess())
            {
                MainWindow.Handle.Dispatcher.Invoke(new EncryptionHelper.d_FilesProcessed(FilesProcessedChanged), files);
                return;
            }

            MainWindow.Handle.processedFiles.Text = files.ToString(CultureInfo.InvariantCulture);
        }

        private static void StartEncryption()
        {
            BackgroundWorker worker = new BackgroundWorker();
            // BackgroundWorker raises RunWorkerCompleted through the context of the thread that
            // started it, here the UI thread, so WorkerCompleted can close the window directly.
            worker.RunWorkerCompleted += WorkerCompleted;
            worker.DoWork += DoWork;
            worker.RunWorkerAsync();
        }

        private static void DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                // If this throws, the catch skips both the file run and the restart, and the
                // window still closes when DoWork returns.
                bool restart = ProcessHelper.CloseGoogleDesktopProcess();
                EncryptionHelper.EncryptOrDecryptFiles();
                if (restart) ProcessHelper.StartGoogleDesktopProcess();
                // Leaves the final count on screen for three seconds before completion closes the
                // window.
                Thread.Sleep(3000);
            }
            catch (System.Exception ex)
            {
                G.log(ex);
            }
        }

        private static void WorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            MainWindow.Handle.Close();
        }

    }
}
