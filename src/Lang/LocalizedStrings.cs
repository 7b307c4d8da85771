using System.Globalization;
using WPFLocalizeExtension.Engine;

namespace Custom_Dialog.Lang
{
    internal class LocalizedStrings
    {
        private LocalizedStrings() { }

        private static LocalizedStrings _instance = new LocalizedStrings();
        public static LocalizedStrings Instance { get { return _instance; } }

        public void SetCulture(string cultureCode)
        {
            var ci = new CultureInfo(cultureCode);
            LocalizeDictionary.Instance.Culture = ci;
        }

        public string this[string key]
        {
            get
            {
                return LocalizeDictionary.Instance.GetLocalizedObject("Custom Dialog", "Strings", key, LocalizeDictionary.Instance.Culture) as string;
            }
        }
    }
}
