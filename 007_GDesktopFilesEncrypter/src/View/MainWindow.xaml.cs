/*
 * Code-behind for the main window: it publishes itself in the static Handle and, outside the
 * designer, gets a MainWindowViewModel that starts the work at once.
 */
using System.ComponentModel;
using System.Windows;
using GDesktopFilesEncrypter.ViewModel;

namespace GDesktopFilesEncrypter.View
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {
        public static MainWindow Handle { get; set; }

        public MainWindow()
        {
            InitializeComponent();
            // Set before the view model is built, since its constructor reaches controls through
            // MainWindow.Handle.
            Handle = this;
            if (!DesignerProperties.GetIsInDesignMode(this))
            {
                DataContext = new MainWindowViewModel();
            }

        }
    }
}
