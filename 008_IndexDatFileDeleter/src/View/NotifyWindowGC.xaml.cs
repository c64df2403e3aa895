using System.Windows;
using IndexDatFileDeleter.ViewModel;

namespace IndexDatFileDeleter.View
{
    public partial class NotifyWindowGC : Window
    {
        public NotifyWindowGC()
        {
            InitializeComponent();
            // In the designer no view model is built, since building one hooks the header and
            // starts the work of the window.
            if (!System.ComponentModel.DesignerProperties.GetIsInDesignMode(this))
            {
                DataContext = new NotifyWindowViewModel(this);
            }
        }
    }
}
