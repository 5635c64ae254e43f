/*
 * Holds plain data models: a menu entry, a set of static analytics switches shared across the app,
 * and the resource-link shapes, one of which also hands out the theme manager.
 */
using Enums;
using Interfaces;
using Xamarin.Forms;

namespace Extensions
{
    public class MenuModel : IMenuModel
    {
        public string Title { get; set; }
        public string Icon { get; set; }
        public MenuType Type { get; set; }
    }

    public static class AnalyticsReportModel
    {
        /// <summary>
        /// These are static fields, so every reader in the process sees the same switches.
        /// </summary>
        public static bool AnalyticsCrashReportStatus;
        public static bool AnalyticsMethodReportStatus;
        public static bool AnalyticsReportStatus;
        public static bool AnalyticsScreenReportStatus;
        public static bool AnalyticsServicesReportStatus;
    }

    /// <summary>
    /// One row of the resources page: its title, its tag and the link it opens.
    /// </summary>
    public class RALRIVELResourcesLinkModel
    {
        public RALRIVELResourcesLinkModel(string message, string tag, string link)
        {
            Message = message;
            Tag = tag;
            Link = link;
        }

        public string Message { get; set; }
        public string Tag { get; set; }
        public string Link { get; set; }
        /// <summary>
        /// Looks up the registered IThemeManager through DependencyService each time it is read;
        /// nothing is stored on the model.
        /// </summary>
        public IThemeManager ThemeManager => DependencyService.Get<IThemeManager>();
    }

    public class ResourceLinksModel
    {
        public string Title { get; set; }
        public string Link { get; set; }
    }
}
