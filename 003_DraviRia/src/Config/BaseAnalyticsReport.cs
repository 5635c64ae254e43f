/*
 * Registers this class with the Xamarin.Forms dependency service as the IAnalyticsReport
 * implementation. It copies five reporting flags from Extensions.AnalyticsReportModel into
 * instance properties and logs method events to Flurry when reporting is enabled.
 */
using WCCExtensions.Interfaces;
[assembly: Xamarin.Forms.Dependency(typeof(Config.BaseAnalyticsReport))]
namespace Config
{
    public class BaseAnalyticsReport : IAnalyticsReport
    {
        /// <summary>
        /// Each field is read once, when the instance is created. Later changes to
        /// AnalyticsReportModel do not reach these properties, and setting the properties does not
        /// change the model.
        /// </summary>
        bool _analyticsCrashReportStatus = Extensions.AnalyticsReportModel.AnalyticsCrashReportStatus;
        bool _analyticsMethodReportStatus = Extensions.AnalyticsReportModel.AnalyticsMethodReportStatus;
        bool _analyticsReportStatus = Extensions.AnalyticsReportModel.AnalyticsReportStatus;
        bool _analyticsScreenReportStatus = Extensions.AnalyticsReportModel.AnalyticsScreenReportStatus;
        bool _analyticsServicesReportStatus = Extensions.AnalyticsReportModel.AnalyticsServicesReportStatus;
        public bool AnalyticsCrashReportStatus { get => _analyticsCrashReportStatus; set => _analyticsCrashReportStatus = value; }
        public bool AnalyticsMethodReportStatus { get => _analyticsMethodReportStatus; set => _analyticsMethodReportStatus = value; }
        public bool AnalyticsReportStatus { get => _analyticsReportStatus; set => _analyticsReportStatus = value; }
        public bool AnalyticsScreenReportStatus { get => _analyticsScreenReportStatus; set => _analyticsScreenReportStatus = value; }
        public bool AnalyticsServicesReportStatus { get => _analyticsServicesReportStatus; set => _analyticsServicesReportStatus = value; }

        public void LogMethodEvent(string screenName, string methodName)
        {
            // The gate reads the static model flags rather than this instance's properties. Both
            // names must be non-empty.
            if (Extensions.AnalyticsReportModel.AnalyticsReportStatus && Extensions.AnalyticsReportModel.AnalyticsMethodReportStatus && (!string.IsNullOrEmpty(screenName) && !string.IsNullOrEmpty(methodName)))
            {
                // The event name joins the two names with a hyphen, so "Home" and "Save" give
                // "Home-Save".
                Flurry.Analytics.Portable.AnalyticsApi.LogEvent(screenName + "-" + methodName);
            }
        }
    }
}
