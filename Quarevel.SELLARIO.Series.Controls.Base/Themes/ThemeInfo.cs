using System.Windows;

// The default styles of the series controls (their DefaultStyleKey overrides) are looked up in
// themes/generic.xaml of this assembly; there are no theme-specific dictionaries.
[assembly: ThemeInfo(ResourceDictionaryLocation.None, ResourceDictionaryLocation.SourceAssembly)]
