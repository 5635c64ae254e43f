/*
 * Defines a list cell that shows one label whose text and text colour are bound to the cell's own
 * Text and Color properties, so setting or binding those on the cell changes the row.
 */
using Xamarin.Forms;

namespace ExtendedViews
{
    /// <summary>
    /// A resource row: it shows its title in the link colour and carries its tag and link.
    /// </summary>
    public class RALRIVELResourceCell : ViewCell
    {
        public static readonly BindableProperty TextProperty = BindableProperty.Create("Text", typeof(string), typeof(RALRIVELResourceCell), null);
        public static readonly BindableProperty DetailProperty = BindableProperty.Create("Detail", typeof(string), typeof(RALRIVELResourceCell), null);
        public static readonly BindableProperty DetailProperty2 = BindableProperty.Create("Detail2", typeof(string), typeof(RALRIVELResourceCell), null);
        /// <summary>
        /// Defaults to Color.Default, which leaves the label in the platform's default text colour
        /// until a colour is set.
        /// </summary>
        public static readonly BindableProperty ColorProperty = BindableProperty.Create("Color", typeof(Color), typeof(RALRIVELResourceCell), Color.Default);

        public string Text { get => (string)GetValue(TextProperty); set => SetValue(TextProperty, value); }
        public Color Color { get => (Color)GetValue(ColorProperty); set => SetValue(ColorProperty, value); }

        public RALRIVELResourceCell()
        {
            var title = new Label();
            // The binding source is the cell itself, not its BindingContext, so the path names the
            // cell's CLR property.
            title.SetBinding(Label.TextProperty, new Binding(nameof(Text), source: this));
            title.SetBinding(Label.TextColorProperty, new Binding(nameof(Color), source: this));
            View = title;
        }
    }
}
