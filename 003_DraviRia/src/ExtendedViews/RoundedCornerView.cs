using Xamarin.Forms;

namespace ExtendedViews
{
    /// <summary>
    /// A grid drawn with rounded corners and a border.
    /// </summary>
    public class RoundedCornerView : Grid
    {
        public double BorderWidth { get; set; }
        public Color BackGroundColor { get; set; }
        public double RoundedCornerRadius { get; set; }
        public Color BorderColor { get; set; }
    }
}
