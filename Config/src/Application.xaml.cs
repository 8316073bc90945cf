namespace Config
{
    /// <summary>
    /// The WPF application object; it opens MainWindow (StartupUri in Application.xaml).
    /// </summary>
    public partial class Application : System.Windows.Application
    {
    }
}
