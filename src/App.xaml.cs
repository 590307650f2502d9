using System.Windows;

namespace WpfApplication6
{
    public partial class App : Application
    {
    }
}
