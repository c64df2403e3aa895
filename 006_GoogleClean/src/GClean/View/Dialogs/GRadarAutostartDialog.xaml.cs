namespace GClean.View.Dialogs
{
    /// <summary>
    /// Asks, when GRadar is switched on, whether it should also start with Windows. DataContext
    /// is the GCleanBaseViewModel.
    /// True: switch GRadar on and start it with Windows. False: switch it on only. Null: leave GRadar
    /// as it is.
    /// </summary>
    public partial class GRadarAutostartDialog
    {
        public GRadarAutostartDialog()
        {
            InitializeComponent();
        }
    }
}
