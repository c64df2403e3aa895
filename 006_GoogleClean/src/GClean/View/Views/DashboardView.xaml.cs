/*
 * Code-behind for the dashboard view; it only loads the XAML-defined content.
 */
using System.Windows;
using System.Windows.Controls;
using GClean.Helper;
using MessageBox = System.Windows.MessageBox;

namespace GClean.View.Views
{
    public partial class DashboardView
    {
        public DashboardView()
        {
            InitializeComponent();
        }
    }
}
