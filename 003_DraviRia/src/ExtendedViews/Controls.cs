using System;
using Xamarin.Forms;

namespace ExtendedViews
{
    /// <summary>
    /// Lays its children out in rows, starting a new row when the width is used up.
    /// </summary>
    public class WrapLayoutLatest : Layout<View>
    {
        public double RowSpacing { get; set; }
        public double ColumnSpacing { get; set; }

        protected override SizeRequest OnMeasure(double widthConstraint, double heightConstraint)
        {
            var height = Arrange(widthConstraint, false);
            return new SizeRequest(new Size(double.IsInfinity(widthConstraint) ? 0 : widthConstraint, height));
        }

        protected override void LayoutChildren(double x, double y, double width, double height)
        {
            Arrange(width, true, x, y);
        }

        double Arrange(double width, bool place, double left = 0, double top = 0)
        {
            double x = 0, y = 0, rowHeight = 0;
            foreach (var child in Children)
            {
                if (!child.IsVisible)
                    continue;
                var size = child.Measure(width, double.PositiveInfinity).Request;
                if (x > 0 && x + size.Width > width)
                {
                    x = 0;
                    y += rowHeight + RowSpacing;
                    rowHeight = 0;
                }
                if (place)
                    LayoutChildIntoBoundingRegion(child, new Rectangle(left + x, top + y, size.Width, size.Height));
                x += size.Width + ColumnSpacing;
                rowHeight = Math.Max(rowHeight, size.Height);
            }
            return y + rowHeight;
        }
    }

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

    /// <summary>
    /// A list row of up to three benefits: category, quantity, unit and description of each.
    /// </summary>
    public class BenefitCell : ViewCell
    {
        static BindableProperty Text(string name) => BindableProperty.Create(name, typeof(string), typeof(BenefitCell), null);

        public static readonly BindableProperty BenefitCategoryProperty1 = Text("BenefitCategory1");
        public static readonly BindableProperty BenefitQuantityProperty1 = Text("BenefitQuantity1");
        public static readonly BindableProperty BenefitUnitProperty1 = Text("BenefitUnit1");
        public static readonly BindableProperty BenefitDescriptionProperty1 = Text("BenefitDescription1");
        public static readonly BindableProperty BenefitCategoryProperty2 = Text("BenefitCategory2");
        public static readonly BindableProperty BenefitQuantityProperty2 = Text("BenefitQuantity2");
        public static readonly BindableProperty BenefitUnitProperty2 = Text("BenefitUnit2");
        public static readonly BindableProperty BenefitDescriptionProperty2 = Text("BenefitDescription2");
        public static readonly BindableProperty BenefitCategoryProperty3 = Text("BenefitCategory3");
        public static readonly BindableProperty BenefitQuantityProperty3 = Text("BenefitQuantity3");
        public static readonly BindableProperty BenefitUnitProperty3 = Text("BenefitUnit3");
        public static readonly BindableProperty BenefitDescriptionProperty3 = Text("BenefitDescription3");
        public static readonly BindableProperty Tag1Property = Text("Tag1");
        public static readonly BindableProperty Tag2Property = Text("Tag2");
        public static readonly BindableProperty Tag3Property = Text("Tag3");

        public BenefitCell()
        {
            var row = new StackLayout { Orientation = StackOrientation.Horizontal };
            foreach (var benefit in new[] { new[] { BenefitQuantityProperty1, BenefitUnitProperty1, BenefitDescriptionProperty1 },
                                            new[] { BenefitQuantityProperty2, BenefitUnitProperty2, BenefitDescriptionProperty2 },
                                            new[] { BenefitQuantityProperty3, BenefitUnitProperty3, BenefitDescriptionProperty3 } })
            {
                var tile = new StackLayout();
                foreach (var property in benefit)
                {
                    var label = new Label();
                    label.SetBinding(Label.TextProperty, new Binding(property.PropertyName, source: this));
                    tile.Children.Add(label);
                }
                row.Children.Add(tile);
            }
            View = row;
        }
    }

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

    /// <summary>
    /// Accessibility settings that the platform effect applies to a view.
    /// </summary>
    public static class AccessibilityEffect
    {
        public static readonly BindableProperty InAccessibleTreeProperty = BindableProperty.CreateAttached("InAccessibleTree", typeof(bool), typeof(AccessibilityEffect), true);
        public static readonly BindableProperty AccessibilityLabelProperty = BindableProperty.CreateAttached("AccessibilityLabel", typeof(string), typeof(AccessibilityEffect), null);

        public static void SetInAccessibleTree(BindableObject view, bool value)
        {
            view.SetValue(InAccessibleTreeProperty, value);
        }

        public static void SetAccessibilityLabel(BindableObject view, string value)
        {
            view.SetValue(AccessibilityLabelProperty, value);
        }
    }
}
