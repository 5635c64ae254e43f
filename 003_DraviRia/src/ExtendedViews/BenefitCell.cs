/*
 * Builds a list cell whose content is a horizontal row of three vertical tiles, one for each
 * benefit slot. Each tile holds labels bound to this cell's own bindable properties. Values set or
 * bound on those properties reach the labels through bindings whose source is the cell itself, so
 * the labels do not depend on the cell's BindingContext.
 */
using Xamarin.Forms;

namespace ExtendedViews
{
    /// <summary>
    /// A list row of up to three benefits: category, quantity, unit and description of each.
    /// </summary>
    public class BenefitCell : ViewCell
    {
        /// <summary>
        /// Creates a string property with a null default, registered under the given name. That
        /// name is also the binding path used in the constructor, so the two must match exactly.
        /// </summary>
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
            // Each inner array lists one slot's properties in display order, so a tile shows
            // quantity, then unit, then description from top to bottom.
            foreach (var benefit in new[] { new[] { BenefitQuantityProperty1, BenefitUnitProperty1, BenefitDescriptionProperty1 },
                                            new[] { BenefitQuantityProperty2, BenefitUnitProperty2, BenefitDescriptionProperty2 },
                                            new[] { BenefitQuantityProperty3, BenefitUnitProperty3, BenefitDescriptionProperty3 } })
            {
                var tile = new StackLayout();
                foreach (var property in benefit)
                {
                    var label = new Label();
                    // A null property value leaves the label empty rather than failing.
                    label.SetBinding(Label.TextProperty, new Binding(property.PropertyName, source: this));
                    tile.Children.Add(label);
                }
                row.Children.Add(tile);
            }
            View = row;
        }
    }
}
