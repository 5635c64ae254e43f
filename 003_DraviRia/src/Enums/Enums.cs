/*
 * Shared enumerations. Plain C# enums number their members from 0 in declaration order, so
 * inserting a member moves every later value. TELMEVOEnum is a class-based enumeration: each
 * subclass has a private constructor and a fixed set of static readonly instances, each pairing an
 * int Value with a Name. Equality is not overridden here, so == on two instances compares
 * references. That matches by value only because each value is created once, in its static field.
 */
namespace Enums
{
    /// <summary>
    /// HOME is 0 and WICRESOURCES is 10. Any stored or sent integer form depends on this order.
    /// </summary>
    public enum MenuType { HOME, MYAPPOINTMENTS, MYBENEFITS, NOTIFICATIONS, CLINICS, STORES, CHANGEPASSWORD, LOGOUT, UPC, UPCCamera, WICRESOURCES }

    public enum UserLoginType { WCCMOBILE, FACEBOOK, GOOGLE, TWITTER }

    public enum AlertType { INFO, ERROR, SUCCESS, FAILURE, UPDATE, FORCEUPDATE }

    public enum PermissionType { CAMERA, LOCATION, NOTIFICATIONS }

    public enum LessonSlideType { IMAGE, AUDIO, VIDEO }

    public enum ContentType { IMAGE, AUDIO, VIDEO }

    public enum NetworkStatusType { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaWiFiNetwork }

    /// <summary>
    /// The members run from 0 in the order written across these lines, so new ones belong at the
    /// end to keep existing numbers.
    /// </summary>
    public enum WebServiceRequestType
    {
        MYNEXTAPPOINTMENT, MYNEXTAPPOINTMENTINFO, GETEDUCATIONALMESSAGES, MYBENEFITSBYMONTH, CURRENTMONTHBENEFITS, MYBENEFITSMONTHS,
        UPCSCAN, UPCSTATUS, UPCSTATUS1, UPCSUBMIT, VALIDATEUSER, MYPROFILE, GETBROADCASTMESSAGES, GETANALYTICSSTATUSES, GETAPPVERSION,
        GETFILTERPARAMS, GETLESSIONS, GETSLIDE, GETNERESOURCES, SUBMITFEEDBACK, GETLESSON, VALIDATEOTP, RESENDOTP, ADDACCOUNT,
        ADDEBTCARD, ALLACCOUNT, MANAGEACCOUNT, VERIFYACCOUNT, SELECTACCOUNT, RESOURCELINKS, UPLOADDOCUMENT, CHANGEPASSWORD, SIGNUP,
        GetVersionInformation, GetVersionTitlesIcons, GetTeleRALRIVELPortalLink
    }

    /// <summary>
    /// Base of the enumeration classes: a named value compared through Value.
    /// </summary>
    public class TELMEVOEnum
    {
        /// <summary>
        /// Value is the number used for comparison and for the int conversion that subclasses
        /// define.
        /// </summary>
        public int Value { get; }
        public string Name { get; }

        protected TELMEVOEnum(int value, string name)
        {
            Value = value;
            Name = name;
        }

        /// <summary>
        /// ToString gives the Name, so NavigationType.STORESNAVIGATION prints as
        /// "STORESNAVIGATION".
        /// </summary>
        public override string ToString()
        {
            return Name;
        }
    }

    public class NavigationType : TELMEVOEnum
    {
        /// <summary>
        /// The values run 0 to 10 with no gaps, and each Name repeats its field name.
        /// </summary>
        public static readonly NavigationType CLINICSNAVIGATION = new NavigationType(0, "CLINICSNAVIGATION");
        public static readonly NavigationType STORESNAVIGATION = new NavigationType(1, "STORESNAVIGATION");
        public static readonly NavigationType SETTINGSNAVIGATION = new NavigationType(2, "SETTINGSNAVIGATION");
        public static readonly NavigationType WICRESOURCESNAVIGATION = new NavigationType(3, "WICRESOURCESNAVIGATION");
        public static readonly NavigationType FORGOTPASSWORDNAVIGATION = new NavigationType(4, "FORGOTPASSWORDNAVIGATION");
        public static readonly NavigationType SIGNUPNAVIGATION = new NavigationType(5, "SIGNUPNAVIGATION");
        public static readonly NavigationType SUBMITUPCNAVIGATION = new NavigationType(6, "SUBMITUPCNAVIGATION");
        public static readonly NavigationType UPCSCANNAVIGATION = new NavigationType(7, "UPCSCANNAVIGATION");
        public static readonly NavigationType CUSTOMZXINGUPCSCANNAVIGATION = new NavigationType(8, "CUSTOMZXINGUPCSCANNAVIGATION");
        public static readonly NavigationType NAVIGATEToSubmitDocPage = new NavigationType(9, "NAVIGATEToSubmitDocPage");
        public static readonly NavigationType MYBENEFITSMONTHSNAVIGATION = new NavigationType(10, "MYBENEFITSMONTHSNAVIGATION");

        /// <summary>
        /// The private constructor keeps these eleven fields as the only NavigationType instances.
        /// </summary>
        NavigationType(int value, string name) : base(value, name) { }
    }

    public class DeviceType : TELMEVOEnum
    {
        /// <summary>
        /// Numbering starts at 1 here, so no DeviceType has Value 0.
        /// </summary>
        public static readonly DeviceType IOS = new DeviceType(1, "IOS");
        public static readonly DeviceType ANDROID = new DeviceType(2, "ANDROID");

        DeviceType(int value, string name) : base(value, name) { }
    }

    public class ExceptionType : TELMEVOEnum
    {
        public static readonly ExceptionType WCCInternetException = new ExceptionType(0, "WCCInternetException");
        public static readonly ExceptionType WCCNotAvailableException = new ExceptionType(1, "WCCNotAvailableException");
        public static readonly ExceptionType WCCServiceException = new ExceptionType(2, "WCCServiceException");

        ExceptionType(int value, string name) : base(value, name) { }

        /// <summary>
        /// The fixed 3 matches the three fields above; adding a field means changing this number by
        /// hand.
        /// </summary>
        public static int Count()
        {
            return 3;
        }

        /// <summary>
        /// This lets an ExceptionType stand where an int is expected, so WCCServiceException
        /// converts to 2. A null reference throws NullReferenceException when Value is read.
        /// </summary>
        public static implicit operator int(ExceptionType type)
        {
            return type.Value;
        }
    }
}
