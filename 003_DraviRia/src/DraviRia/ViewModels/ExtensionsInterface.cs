/*
 * Declares callback delegates for benefit lists, button, notification-count and info-button
 * events, plus the LoginResponseType login outcomes.
 */
using System.Collections.ObjectModel;
using ViewModels;

namespace DraviRia.ViewModels
{
    /// <summary>
    /// ListRefreshHandler1 and ListRefreshHandler share a signature but are distinct types, so one
    /// cannot be assigned to the other.
    /// </summary>
    public delegate void ListRefreshHandler1(ObservableCollection<Core.MobileBenefitGroup> benefits);
    public delegate void ListRefreshHandler(ObservableCollection<Core.MobileBenefitGroup> benefits);
    public delegate void HandleButton(bool isRALRIVEL);
    public delegate void OnBenefitListHandler(ObservableCollection<Core.MobileBenefit> list);
    public delegate void OnNotificationChange(string NotificationCount);
    public delegate void InfoButtonTouchUpInsideEvent();

    internal enum LoginResponseType
    {
        None,
        SocialLoginError,
        RALRIVELLoginError,
        RALRIVELLoginUnAuthorized,
        RALRIVELLoginAuthorized
    };
}
