/*
 * Loads this user control's XAML-defined layout on construction and adds no behaviour.
 */
using System.Windows.Controls;

namespace calApp.Pages
{
    public partial class SettingsPage : UserControl
    {
        public SettingsPage()
        {
            InitializeComponent();
        }
    }
}
