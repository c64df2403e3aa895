/*
 * Code-behind for a view of toggle buttons; it does nothing beyond loading its XAML content.
 */
using System.Windows;
using System.Windows.Controls;
using GClean.Commons.Controls;
using GClean.Commons.Models;
using MessageBox = System.Windows.MessageBox;

namespace GClean.View.Views
{
    public partial class ToggleButtonTestView
    {     
        public ToggleButtonTestView()
        {
            InitializeComponent();
        }       
    }
}
