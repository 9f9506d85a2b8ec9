using System.Windows.Controls;

namespace calApp.Model
{
    /// <summary>
    /// Фотография для договора
    /// </summary>
    public class Img
    {
        public Image Image { get; set; }
    }
}
