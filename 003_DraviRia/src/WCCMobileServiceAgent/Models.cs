using System.Collections.Generic;

namespace WCCMobileServiceAgent.Models
{
    /// <summary>
    /// The string pairs of one request; sent as a JSON object.
    /// </summary>
    public class RequestParams : Dictionary<string, string>
    {
    }

    /// <summary>
    /// The answer of an operation that only reports an outcome (uploads, submits, OTP, accounts).
    /// </summary>
    public class WebServiceResponse
    {
        public string Status { get; set; }
        public string Message { get; set; }
    }

    /// <summary>One group of resource links (GetResourceLinks).</summary>
    public class MobileGroupResourceLinkModel
    {
        public int SortOrder { get; set; }
        public string Description { get; set; }
        public List<Extensions.ResourceLinksModel> ResourceLinks { get; set; }
    }
}
