// Stand-in for WPFLocalizeExtension's ResxLocalizationProvider: the assembly and dictionary that {lex:Loc} reads, set on a window.
using System.Windows;

namespace WPFLocalizeExtension.Providers
{
    public static class ResxLocalizationProvider
    {
        public static readonly DependencyProperty DefaultAssemblyProperty =
            DependencyProperty.RegisterAttached("DefaultAssembly", typeof(string), typeof(ResxLocalizationProvider));

        public static readonly DependencyProperty DefaultDictionaryProperty =
            DependencyProperty.RegisterAttached("DefaultDictionary", typeof(string), typeof(ResxLocalizationProvider));

        public static string GetDefaultAssembly(DependencyObject obj) { return (string)obj.GetValue(DefaultAssemblyProperty); }

        public static void SetDefaultAssembly(DependencyObject obj, string value) { obj.SetValue(DefaultAssemblyProperty, value); }

        public static string GetDefaultDictionary(DependencyObject obj) { return (string)obj.GetValue(DefaultDictionaryProperty); }

        public static void SetDefaultDictionary(DependencyObject obj, string value) { obj.SetValue(DefaultDictionaryProperty, value); }
    }
}
