/*
 * Builds the side menu as a list of menu items, each with a title chosen by the current language
 * number, an icon and a menu type. Titles are fixed when GenerateMenu runs, so a later change of
 * language or user shows only after another call.
 */
using System;
using System.Collections.Generic;

using static Config.BaseConfiguration;

using static Enums.MenuType;
using Extensions;
using Interfaces;

namespace Config
{
    public class BaseMenu : List<IMenuModel>, IMenu
    {
        public BaseMenu()
        {
        }
        public void GenerateMenu()
        {
            // Clearing first makes each call replace the items rather than append a second set.
            Clear();
            Add(new Extensions.MenuModel { Title = TextHome[LangNum], Icon = SideMenuHomeImageURL, Type = HOME });
            Add(new Extensions.MenuModel { Title = TextAppointments[LangNum], Icon = SideMenuAppointmentsImageURL, Type = MYAPPOINTMENTS });
            Add(new Extensions.MenuModel { Title = TextBenefits[LangNum], Icon = SideMenuBenefitsImageURL, Type = MYBENEFITS });
            Add(new Extensions.MenuModel { Title = TextNotifications[LangNum], Icon = SideMenuPushNotificationImageURL, Type = NOTIFICATIONS });
            Add(new Extensions.MenuModel { Title = TextClinics[LangNum], Icon = SideMenuClinicsImageURL, Type = CLINICS });
            Add(new Extensions.MenuModel { Title = TextStores[LangNum], Icon = SideMenuStoresImageURL, Type = STORES });
            // Change password appears only for WCCMOBILE logins. With no current user, the
            // null-conditional gives null, the test fails, and the menu has seven items instead of
            // eight.
            if (DraviRia.Extensions.CurrentUserSingleton.Instance.CurrentUser?.UserLoginType == Enums.UserLoginType.WCCMOBILE)
            {
                Add(new Extensions.MenuModel { Title = TextChangePassword[LangNum], Icon = SideMenuChangePasswordImageURL, Type = CHANGEPASSWORD });
            }
            Add(new Extensions.MenuModel { Title = TextLogout[LangNum], Icon = SideMenuLogoutImageURL, Type = LOGOUT });
        }
    }
}
