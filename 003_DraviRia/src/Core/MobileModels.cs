namespace Core
{
    /// <summary>One settings value (GetSParamValue, GetAppVersion).</summary>
    public class MobileSParams
    {
        public string SParamName { get; set; }
        public string SParamValue { get; set; }
    }

    public class MobileBroadcastMessage
    {
        public string MessageId { get; set; }
        public string Title { get; set; }
        public string Message { get; set; }
        public string MessageDate { get; set; }
    }

    /// <summary>One EBT card of the signed-in user (AllAccounts).</summary>
    public class MobileAllAccounts
    {
    }

    /// <summary>One product (UPCLookup), or one submitted product and its review status
    /// (UPCSubmit, UPCLookupStatus).</summary>
    public class MobileUPC
    {
        public string UPCCode { get; set; }
        public string Description { get; set; }
        public string CategoryCode { get; set; }
        public string SubCategoryCode { get; set; }
        public string CategoryDescription { get; set; }
        public bool IsEligible { get; set; }
        public string IconImage { get; set; }
        public string Status { get; set; }
        public string SubmittedDate { get; set; }
    }

    /// <summary>One "what's new" entry of an app version (GetVersionInformation).</summary>
    public class MobileVersionInformation
    {
        public string AppVersion { get; set; }
        public string Title { get; set; }
        public string Description { get; set; }
        public string IconImage { get; set; }
    }

    public static class Constants
    {
    }
}
