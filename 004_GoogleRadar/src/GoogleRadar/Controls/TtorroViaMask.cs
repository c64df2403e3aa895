/*
 * A user control whose code-behind only loads its XAML and records itself in the public static
 * Instance, so that field points at the latest one built.
 */
using System.Windows;
using System.Windows.Controls;
using AbSettings;
using GoogleRadar.Helper;
using GoogleRadar.ViewModel;
using Hardcodet.Wpf.TaskbarNotification;

namespace GoogleRadar.Controls
{
  /// <summary>
  ///   Логика взаимодействия для TtorroViaMask.
  /// </summary>
  public partial class TtorroViaMask : UserControl
  {
    public static TtorroViaMask Instance;

    public TtorroViaMask()
    {
      InitializeComponent();
      Instance = this;
    }
  }
}
