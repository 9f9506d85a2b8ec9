/*
 * Builds the main window from its XAML markup and adds no other logic.
 */
using System.Windows;

namespace calApp
{
    public partial class MainWindow : Window
    {
        public MainWindow()
        {
            InitializeComponent();
        }
    }
}
