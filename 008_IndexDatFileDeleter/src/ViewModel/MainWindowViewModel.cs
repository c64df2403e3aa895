/*
 * Drives the main window. The close command just closes it. The delete command disables the button
 * and hides the window, then runs index.dat cleaning and URL history clearing on a
 * BackgroundWorker, and closes the window once the worker completes. Header dragging is wired at
 * construction, based on App.AppDesign.
 */
using System.ComponentModel;
using System.Windows;
using System.Windows.Input;
using AbSettings;
using AntiBrowserSpyLibrary.IndexDatFileDeleter;
using AntiBrowserSpyLibrary.Utils;

namespace IndexDatFileDeleter.ViewModel
{
    // ReSharper disable once ClassNeverInstantiated.Global
    public class MainWindowViewModel : ViewModelBase<Window>
    {
        private ICommand mCloseButton;
        private ICommand mDeleteButton;
        /// <summary>
        /// DeleteFiles sets this to false, and nothing in this class sets it back, because the
        /// window closes after the work.
        /// </summary>
        private bool mButtonEnabled = true;
        private bool mIsGerman;

        public ICommand CloseButton { get => mCloseButton; set => mCloseButton = value; }

        public ICommand DeleteButton { get => mDeleteButton; set => mDeleteButton = value; }

        public bool ButtonEnabled
        {
            get { return mButtonEnabled; }
            set
            {
                if (value == mButtonEnabled) return;

                mButtonEnabled = value;
                OnPropertyChanged();
            }
        }

        public bool IsGerman
        {
            get { return mIsGerman; }
            set
            {
                if (value == mIsGerman) return;

                mIsGerman = value;
                OnPropertyChanged();
            }
        }

        public MainWindowViewModel(Window window)
            : base(window)
        {
            InitWindowDragging();
            InitCommands();
            // Set through the field, so no PropertyChanged is raised; bindings read the value once
            // the view model becomes the DataContext.
            mIsGerman = LanguageFactory.IsGerman();
        }

        private void InitWindowDragging()
        {
            // The cast needs the window passed in to match App.AppDesign: a MainWindowGC for
            // GoogleClean, otherwise a MainWindow, or it throws InvalidCastException.
            if (App.AppDesign == App.Design.GoogleClean)

                ((View.MainWindowGC)Model).Header.MouseLeftButtonDown += (sender, e) => { Model.DragMove(); };
            else
                ((View.MainWindow)Model).Header.MouseLeftButtonDown += (sender, e) => { Model.DragMove(); };
        }

        private void InitCommands()
        {
            CloseButton = new RelayCommand(CloseApplication);
            DeleteButton = new RelayCommand(DeleteFiles);
        }

        private void CloseApplication(object obj)
        {
            Model.Close();
        }

        private void DeleteFiles(object obj)
        {
            ButtonEnabled = false;
            // Hidden rather than closed, so the window stays alive until WorkerCompleted closes
            // it.
            Model.Visibility = Visibility.Hidden;
            DoBackgroundWork();
        }

        private void DoBackgroundWork()
        {
            BackgroundWorker worker = new BackgroundWorker();
            worker.RunWorkerCompleted += WorkerCompleted;
            worker.DoWork += (DoWork);
            // Started from the UI thread, so BackgroundWorker raises RunWorkerCompleted back on
            // that thread, where Model.Close is allowed.
            worker.RunWorkerAsync();
        }

        private void DoWork(object sender, DoWorkEventArgs e)
        {
            FileCleaner.CleanIndexFiles(Settings.SkIndexDatFileDeleter);
            UrlHistoryWrapper.ClearEntryList();
        }

        private void WorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            Model.Close();
        }
    }

}
