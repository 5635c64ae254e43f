/*
 * Adapts the Android base camera class to IDeviceCamera for shared Xamarin.Forms code, which finds
 * it through the assembly dependency attribute.
 */
using System;
using WCCExtensions.Interfaces;
using Android.Hardware;
using RALRIVEL;

[assembly: Xamarin.Forms.Dependency(typeof(RALRIVEL.Droid.DeviceCamera))]

namespace RALRIVEL.Droid
{
    public class DeviceCamera : WCCNativeDroid.NativeDeviceCamera, IDeviceCamera
    {
        /// <summary>
        /// Handlers are added to and removed from the base class event itself rather than a
        /// separate one.
        /// </summary>
        event EventHandler<IDeviceCameraEventArgs> IDeviceCamera.cameraSettingsObtained
        {
            add { base.cameraSettingsObtained += value; }
            remove { base.cameraSettingsObtained -= value; }
        }

        ~DeviceCamera()
        {
        }

        public DeviceCamera() : base()
        {
        }

        void IDeviceCamera.ObtainCameraSettings()
        {
            base.ObtainCameraSettings();
        }
    }
}
