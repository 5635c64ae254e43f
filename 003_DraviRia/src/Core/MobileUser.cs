using System;
using Enums;

namespace Core
{
    /// <summary>
    /// The signed-in participant as the service returns it (ValidateUser, ChangePassword,
    /// VerifyAccount, Signup), plus the app's own session fields.
    /// </summary>
    public class MobileUser
    {
        public string UserToken { get; set; }
        public string UserName { get; set; }
        public string EBTCardNumber { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string Email { get; set; }
        public UserLoginType UserLoginType { get; set; }

        // Session state kept by the app, never sent by the service.
        public MenuType MenuTypePriorToCamera { get; set; }
        public DateTime NextRetrieveDateTime { get; set; }
        public bool isFutureDateSelect { get; set; }
        public bool isSetCurrentBenefitDate { get; set; }
        public string scannedUPCCode { get; set; }
        public MobileBenefitList selectedBenefitDate { get; set; }
        public DateTime? selectedCurrentBenefitDate { get; set; }
        public MobileBenefit selectedMobileBenefit { get; set; }
    }
}
