/*
 * Loads this user control's XAML-defined layout on construction and adds no behaviour.
 */
using System.Windows.Controls;

namespace calApp.Pages
{
    public partial class CalculatorPage : UserControl
    {
        public CalculatorPage()
        {
            InitializeComponent();
        }
    }
}
