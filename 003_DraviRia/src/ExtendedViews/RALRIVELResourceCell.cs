using Xamarin.Forms;

namespace ExtendedViews
{
    /// <summary>
    /// A resource row: its title, tag and link, in the link colour.
    /// </summary>
    public class RALRIVELResourceCell : TextCell
    {
        public static readonly BindableProperty DetailProperty2 = BindableProperty.Create("Detail2", typeof(string), typeof(RALRIVELResourceCell), null);
        public static readonly BindableProperty ColorProperty = BindableProperty.Create("Color", typeof(Color), typeof(RALRIVELResourceCell), Color.Default);

        public string Detail2 { get => (string)GetValue(DetailProperty2); set => SetValue(DetailProperty2, value); }
        public Color Color { get => (Color)GetValue(ColorProperty); set => SetValue(ColorProperty, value); }
    }
}
