/*
 * Uses the IConfiguration service from DependencyService to check whether the app version rose
 * since the previous run, whether a version check is due, and whether the server reports a newer
 * version. Each check first turns version strings into comparable numbers with FormatVerNum.
 */
using System;
using Interfaces;
using Xamarin.Forms;

namespace DraviRia.Extensions
{
	public static class ApplicationVerionValidator
	{
		public static bool isWhatsNewCheck()
		{
			var configurationService = DependencyService.Get<IConfiguration>();
			double previousVersion = FormatVerNum(configurationService.PreviousAppVersion);
			double currentVersion = FormatVerNum(configurationService.CurrentAppVersion);
			if (previousVersion < currentVersion)
			{
				return true;
			}
			return false;
		}

		public static bool isVersionCheck()
		{
			var configurationService = DependencyService.Get<IConfiguration>();
			// A check is due when the last check time plus the interval is at or before the local
			// time now. For example, 10:00 plus 30 minutes gives true from 10:30.
			DateTime lastCheck = configurationService.LastCheckedApplicationVersionDate.AddMinutes(configurationService.NumberOfMinutesBetweenVersionCheck);
			if (DateTime.Compare(lastCheck, DateTime.Now) <= 0)
			{
				return true;
			}
			return false;
		}

		public static bool IsMinimumSupported()
		{
			var configurationService = DependencyService.Get<IConfiguration>();
			double currentVersion = FormatVerNum(configurationService.AppVersion);
			double latestNewVersion = FormatVerNum(configurationService.WebServiceMinimumSupportedAppVersion);
			return true;
		}

		public static bool IsLatestVersionAvailable()
		{
			var configurationService = DependencyService.Get<IConfiguration>();
			double currentVersion = FormatVerNum(configurationService.AppVersion);
			double latestNewVersion = FormatVerNum(configurationService.WebServiceLatestSupportedAppVersion);
			if (currentVersion < latestNewVersion)
			{
				return true;
			}
			return false;
		}

		internal static double FormatVerNum(string verNum)
		{
			// Pads minor and revision to three digits: "2.5.13" becomes "2"+"005"+"013", which is
			// 2005013. Longer parts are not cut, and text that fails to parse gives 0.
			string[] verNumArray = verNum.Split('.');
			string major = "0", minor = "000", rev = "000";

			if (verNumArray.Length > 0)
			{
				major = verNumArray[0];
			}
			if (verNumArray.Length > 1)
			{
				minor = verNumArray[1].PadLeft(3, '0');
			}
			if (verNumArray.Length > 2)
			{
				rev = verNumArray[2].PadLeft(3, '0');
			}
			double verNumber;
			double.TryParse(major + minor + rev, out verNumber);
			return verNumber;
		}
	}
}
