using System.Windows;

namespace calApp
{
    public partial class App : Application
    {
    }
}
