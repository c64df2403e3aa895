using System.Windows;

// The default looks of the controls (SubMenuRadioButton, DescriptionToolTip) are in
// Themes/Generic.xaml of this assembly.
[assembly: ThemeInfo(ResourceDictionaryLocation.None, ResourceDictionaryLocation.SourceAssembly)]
