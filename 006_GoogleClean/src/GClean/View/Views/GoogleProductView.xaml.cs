namespace GClean.View.Views
{
    /// <summary>
    /// The page of one Google program (Earth or Toolbar): its settings and cleanings. Its
    /// DataContext is the program's GoogleViewBaseViewModel.
    /// </summary>
    public partial class GoogleProductView
    {
        public GoogleProductView()
        {
            InitializeComponent();
        }
    }
}
