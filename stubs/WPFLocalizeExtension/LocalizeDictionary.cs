// Stand-in for WPFLocalizeExtension's LocalizeDictionary: the culture in use and the lookup of a key in a resx dictionary.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Resources;

namespace WPFLocalizeExtension.Engine
{
    public class LocalizeDictionary
    {
        private readonly Dictionary<string, ResourceManager> _managers = new Dictionary<string, ResourceManager>();

        private LocalizeDictionary() { }

        public static LocalizeDictionary Instance { get; } = new LocalizeDictionary();

        public CultureInfo Culture { get; set; } = CultureInfo.CurrentUICulture;

        public object GetLocalizedObject(string assembly, string dictionary, string key, CultureInfo culture)
        {
            ResourceManager manager;
            lock (_managers)
            {
                string id = assembly + "|" + dictionary;
                if (!_managers.TryGetValue(id, out manager))
                {
                    var asm = AppDomain.CurrentDomain.GetAssemblies().First(a => a.GetName().Name == assembly);
                    string resources = asm.GetManifestResourceNames().First(n => n.EndsWith("." + dictionary + ".resources"));
                    manager = new ResourceManager(resources.Substring(0, resources.Length - ".resources".Length), asm);
                    _managers[id] = manager;
                }
            }
            return manager.GetObject(key, culture);
        }
    }
}
