using System.Windows;

namespace Custom_Dialog
{
    /// <summary>
    /// App
    /// </summary>
    public partial class App : Application
    {
    }
}
