// Stand-in for WPFLocalizeExtension's {lex:Loc key}: the text of key from the DefaultAssembly and DefaultDictionary
// set on the window being loaded, in LocalizeDictionary.Instance.Culture.
using System;
using System.Windows;
using System.Windows.Markup;
using System.Xaml;
using WPFLocalizeExtension.Engine;
using WPFLocalizeExtension.Providers;

[assembly: XmlnsDefinition("http://wpflocalizeextension.codeplex.com", "WPFLocalizeExtension.Engine")]
[assembly: XmlnsDefinition("http://wpflocalizeextension.codeplex.com", "WPFLocalizeExtension.Extensions")]
[assembly: XmlnsDefinition("http://wpflocalizeextension.codeplex.com", "WPFLocalizeExtension.Providers")]

namespace WPFLocalizeExtension.Extensions
{
    [MarkupExtensionReturnType(typeof(object))]
    public class LocExtension : MarkupExtension
    {
        public LocExtension() { }

        public LocExtension(string key) { Key = key; }

        [ConstructorArgument("key")]
        public string Key { get; set; }

        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            var root = (DependencyObject)((IRootObjectProvider)serviceProvider.GetService(typeof(IRootObjectProvider))).RootObject;
            var dictionary = LocalizeDictionary.Instance;
            return dictionary.GetLocalizedObject(ResxLocalizationProvider.GetDefaultAssembly(root),
                ResxLocalizationProvider.GetDefaultDictionary(root), Key, dictionary.Culture);
        }
    }
}
