/*
 * Places visible children from left to right and starts a new row when the next child would pass
 * the available width. A single routine serves both measuring and arranging, so the measured
 * height matches the placement.
 */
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

        /// <summary>
        /// With place false it only returns the total height. For example, with width 100,
        /// ColumnSpacing 10 and three children 40 wide, the first two sit at x 0 and 50; the third
        /// would end at 140, so it starts a second row. A child wider than the whole width still
        /// gets a row of its own, because wrapping needs x above zero.
        /// </summary>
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
}
