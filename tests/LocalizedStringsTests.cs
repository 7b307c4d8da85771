using System.Linq;
using Custom_Dialog.Lang;
using Xunit;

public class LocalizedStringsTests
{
    private static readonly string[] Keys =
    {
        "buttonNo", "buttonOkay", "buttonYes", "messageAllowed", "messageBreak", "messageDenied",
        "messageDialogInternetError", "messageError", "messageGameOver", "messageIgnored", "messageKillTabs",
        "messageMonitorOff", "messageScreenTime", "messageSuccess", "titleAllowed", "titleBreak", "titleDenied",
        "titleGameOver", "titleKillTabs", "titleMonitorOff", "titleScreenTime",
    };

    [Theory]
    [InlineData("en-US")]
    [InlineData("de-DE")]
    [InlineData("zh-TW")]
    public void EveryKeyHasATextOfItsOwnLanguage(string culture)
    {
        LocalizedStrings.Instance.SetCulture("en-US");
        var english = Keys.Select(key => LocalizedStrings.Instance[key]).ToArray();

        LocalizedStrings.Instance.SetCulture(culture);

        for (int i = 0; i < Keys.Length; i++)
        {
            string text = LocalizedStrings.Instance[Keys[i]];
            Assert.False(string.IsNullOrEmpty(text), culture + ": " + Keys[i]);
            if (culture != "en-US")
                Assert.True(text != english[i], culture + " falls back to English: " + Keys[i]);
        }
    }
}
