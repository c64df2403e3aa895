/*
 * Code-behind for the AntiBrowserSpy main window. After loading its XAML, it sets a
 * MainWindowViewModel wrapping itself as its own data context.
 */
using System.Windows;
using System.Windows.Controls;
using IndexDatFileDeleter.ViewModel;
using AbSettings;
using AntiBrowserSpyLibrary.IndexDatFileDeleter;
using AntiBrowserSpyLibrary.Utils;
using DataObject = System.Windows.DataObject;
using DragDropEffects = System.Windows.DragDropEffects;
using DragEventArgs = System.Windows.DragEventArgs;

namespace IndexDatFileDeleter.View
{
    // ReSharper disable once RedundantExtendsListEntry
    public partial class MainWindow : Window
    {
        private static MainWindow handle;

        public static MainWindow Handle {
            get => handle;
            set => handle = value;
        }

        public MainWindow()
        {
            InitializeComponent();
            // Skipped in the designer, so design-time rendering does not run the view model's
            // dragging and command setup.
            if (!System.ComponentModel.DesignerProperties.GetIsInDesignMode(this))
            {
                DataContext = new MainWindowViewModel(this);
            }
        }
    }
}
