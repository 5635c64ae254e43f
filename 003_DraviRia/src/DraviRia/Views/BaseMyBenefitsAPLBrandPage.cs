/*
 * Shows one approved-brand benefit: an 80-high icon bound to Benefit.IconImage, then one centred
 * label for each path in the array, in array order. Four paths read from the Benefit object and
 * the last one, BenefitsPeriod, reads from the binding context itself.
 */
using ExtendedViews;
using Interfaces;
using Xamarin.Forms;

namespace DraviRia.Views
{
    /// <summary>
    /// Approved brands: the selected benefit's icon, category, description, remaining quantity,
    /// package size and period.
    /// </summary>
    public class BaseMyBenefitsAPLBrandPage : BaseGradientContentPage
    {
        public BaseMyBenefitsAPLBrandPage(IAppContext appContext) : base(appContext)
        {
            this.SetBinding(TitleProperty, "Title");
            var image = new Image { HeightRequest = 80 };
            image.SetBinding(Image.SourceProperty, "Benefit.IconImage");
            var layout = new StackLayout { Padding = 20, Children = { image } };
            // Reordering this array reorders the labels on screen. A path the context lacks leaves
            // its label blank.
            foreach (var path in new[] { "Benefit.CategoryDescription", "Benefit.FoodDescription", "Benefit.RemainingQuantityString", "Benefit.FoodPackageSize", "BenefitsPeriod" })
            {
                var label = new Label { HorizontalTextAlignment = TextAlignment.Center };
                label.SetBinding(Label.TextProperty, path);
                layout.Children.Add(label);
            }
            Content = new ScrollView { Content = layout };
        }
    }
}
