/*
 * Declares two attached bindable properties owned by AccessibilityEffect, a bool that defaults to
 * true and a string that defaults to null, plus static setters that store a value on any
 * BindableObject.
 */
using Xamarin.Forms;

namespace ExtendedViews
{
    /// <summary>
    /// Accessibility settings that the platform effect applies to a view.
    /// </summary>
    public static class AccessibilityEffect
    {
        /// <summary>
        /// Defaults to true, so a view that was never given a value counts as being in the
        /// accessible tree.
        /// </summary>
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
