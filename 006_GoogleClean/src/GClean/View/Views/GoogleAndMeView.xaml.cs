namespace GClean.View.Views
{
    /// <summary>
    /// The Google &amp; Me page, shown in the German UI only: links to Google's activity page and
    /// search-removal form, and the Street View steps.
    /// </summary>
    public partial class GoogleAndMeView
    {
        public GoogleAndMeView()
        {
            InitializeComponent();
        }
    }
}
