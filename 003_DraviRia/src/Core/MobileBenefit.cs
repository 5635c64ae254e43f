/*
 * Models the benefit screens. MobileBenefit is one item, BenefitsFactory lays an array of items
 * out in rows of three MobileBenefitGroup, and MobileBenefitList is one month whose date is
 * derived from its issue fields. A group copies only text from each item, so the Tag string,
 * holding the item's index in the source array, is what leads from a row slot back to
 * benefits[Tag]. Only MobileBenefitList notifies, and only for its two frame colours.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Xamarin.Forms;

namespace Core
{
    /// <summary>
    /// One benefit item of a month. Dates are "MM/dd/yyyy" text, IssueMonth/IssueYear numeric text.
    /// </summary>
    public class MobileBenefit
    {
        public string IssueYear { get; set; }
        public string IssueMonth { get; set; }
        public string BenefitStartDate { get; set; }
        public string BenefitEndDate { get; set; }
        public string CategoryCode { get; set; }
        public string SubCategoryCode { get; set; }
        public string CategoryDescription { get; set; }
        public string FoodDescription { get; set; }
        public string FoodPackageSize { get; set; }
        public string UnitOfMeasure { get; set; }
        /// <summary>
        /// Rows built by BenefitsFactoryManager show RemainingQuantityString, not this int.
        /// </summary>
        public int RemainingQuantity { get; set; }
        public string RemainingQuantityString { get; set; }
        public string RedeemedQuantityString { get; set; }
        public string IconImage { get; set; }
    }

    /// <summary>
    /// One row of the benefits list: up to three benefits side by side.
    /// </summary>
    public class MobileBenefitGroup
    {
        public string BenefitCategory1 { get; set; }
        public string BenefitQuantity1 { get; set; }
        public string BenefitUnit1 { get; set; }
        public string BenefitDescription1 { get; set; }
        public string Tag1 { get; set; }
        public string BenefitCategory2 { get; set; }
        public string BenefitQuantity2 { get; set; }
        public string BenefitUnit2 { get; set; }
        public string BenefitDescription2 { get; set; }
        public string Tag2 { get; set; }
        public string BenefitCategory3 { get; set; }
        public string BenefitQuantity3 { get; set; }
        public string BenefitUnit3 { get; set; }
        public string BenefitDescription3 { get; set; }
        public string Tag3 { get; set; }
    }

    public static class BenefitsFactory
    {
        /// <summary>
        /// Puts the benefits in rows of three; a Tag is the benefit's index in the array.
        /// </summary>
        public static IEnumerable<MobileBenefitGroup> BenefitsFactoryManager(MobileBenefit[] benefits)
        {
            // Steps through the array three at a time, and each step makes one group whose slot 1
            // is always filled. With seven items, i takes 0, 3 and 6, giving three groups; the
            // last holds only item 6 (Tag1 "6"), with slots 2 and 3 left null. An empty array
            // gives an empty list, and a null array throws at benefits.Length.
            var groups = new List<MobileBenefitGroup>();
            for (int i = 0; i < benefits.Length; i += 3)
            {
                var g = new MobileBenefitGroup();
                MobileBenefit b = benefits[i];
                g.BenefitCategory1 = b.CategoryDescription; g.BenefitQuantity1 = b.RemainingQuantityString; g.BenefitUnit1 = b.UnitOfMeasure; g.BenefitDescription1 = b.FoodDescription; g.Tag1 = i.ToString();
                // The bounds checks leave a slot's fields null rather than reading past the end.
                if (i + 1 < benefits.Length)
                {
                    b = benefits[i + 1];
                    g.BenefitCategory2 = b.CategoryDescription; g.BenefitQuantity2 = b.RemainingQuantityString; g.BenefitUnit2 = b.UnitOfMeasure; g.BenefitDescription2 = b.FoodDescription; g.Tag2 = (i + 1).ToString();
                }
                if (i + 2 < benefits.Length)
                {
                    b = benefits[i + 2];
                    g.BenefitCategory3 = b.CategoryDescription; g.BenefitQuantity3 = b.RemainingQuantityString; g.BenefitUnit3 = b.UnitOfMeasure; g.BenefitDescription3 = b.FoodDescription; g.Tag3 = (i + 2).ToString();
                }
                groups.Add(g);
            }
            // The list is fully built before returning, so the caller gets no deferred evaluation.
            return groups;
        }
    }

    /// <summary>
    /// One benefit month (GetFutureBenefitList). FutureDate is the first day of IssueYear/IssueMonth.
    /// The frame colours notify, because the page recolours the tapped month.
    /// </summary>
    public class MobileBenefitList : INotifyPropertyChanged
    {
        /// <summary>
        /// Raised only by the two frame colour setters. The other properties change silently, so a
        /// binding to them sees only the value present when it first reads.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        public string IssueYear { get; set; }
        public string IssueMonth { get; set; }
        public string BenefitStartDate { get; set; }
        public string BenefitEndDate { get; set; }
        public string FutureDateFormatted { get; set; }
        public string FutureShortDateFormatted { get; set; }
        public double BorderWidthBene { get; set; }
        public int AppointmentFontSize { get; set; }
        public Color GridBackground { get; set; }

        public DateTime FutureDate
        {
            get
            {
                int year, month;
                // Recomputed on each read. Both texts must parse as integers or the result is
                // DateTime.MinValue. A month that parses but lies outside 1 to 12, such as "13",
                // makes the DateTime constructor throw ArgumentOutOfRangeException instead.
                return int.TryParse(IssueYear, out year) && int.TryParse(IssueMonth, out month) ? new DateTime(year, month, 1) : DateTime.MinValue;
            }
        }

        Color _backgroundColorFrame, _borderColorFrame;
        public Color BackgroundColorFrame
        {
            get { return _backgroundColorFrame; }
            // Raises on every set, even when the colour is unchanged. The name passed must stay
            // equal to the property name for bindings to update.
            set { _backgroundColorFrame = value; PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("BackgroundColorFrame")); }
        }
        public Color BorderColorFrame
        {
            get { return _borderColorFrame; }
            set { _borderColorFrame = value; PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("BorderColorFrame")); }
        }
    }
}
