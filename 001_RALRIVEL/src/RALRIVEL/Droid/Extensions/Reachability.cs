/*
 * Registers an Android IReachable implementation with DependencyService. Each of its three status
 * queries returns the NetworkStatusType computed by the NativeReachability member of the same
 * name.
 */
using Android.Content;
using Android.Net;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using WCCNativeDroid.Extensions;

[assembly: Dependency(typeof(RALRIVEL.Droid.Extensions.Reachability))]

namespace RALRIVEL.Droid.Extensions
{
    public class Reachability : NativeReachability, Interfaces.IReachable
    {
        #region Constructors
        public Reachability()
        {
        }
        #endregion

        #region IReachable

        /// <summary>
        /// Explicit members cannot be called by their simple name, so this.RemoteHostStatus binds
        /// to the inherited member and does not recurse.
        /// </summary>
        Enums.NetworkStatusType Interfaces.IReachable.RemoteHostStatus()
        {
            return this.RemoteHostStatus();
        }

        Enums.NetworkStatusType Interfaces.IReachable.InternetConnectionStatus()
        {
            return this.InternetConnectionStatus();
        }

        Enums.NetworkStatusType Interfaces.IReachable.LocalWifiConnectionStatus()
        {
            return this.LocalWifiConnectionStatus();
        }

        #endregion
    }
}
