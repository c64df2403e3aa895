using System.Windows;
using System.Windows.Controls;

namespace GClean.Commons.Controls
{
    /// <summary>
    /// One entry of a page's sub menu, drawn as a text tab (Themes/Generic.xaml) instead of a
    /// radio circle. The entries of one menu share a GroupName, so one is selected at a time.
    /// </summary>
    public class SubMenuRadioButton : RadioButton
    {
        static SubMenuRadioButton()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(SubMenuRadioButton), new FrameworkPropertyMetadata(typeof(SubMenuRadioButton)));
        }
    }
}
