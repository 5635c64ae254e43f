// Stand-in for the maker's WCCNativeDroid.NativeDeviceCamera (not in the repository): the base of RALRIVEL.Droid.DeviceCamera.
using System;
using WCCExtensions.Interfaces;

namespace WCCNativeDroid
{
    public class NativeDeviceCamera
    {
        class CameraSettings : IDeviceCameraEventArgs
        {
            public bool isCameraAvailable { get; set; }
        }

        public event EventHandler<IDeviceCameraEventArgs> cameraSettingsObtained;

        public void ObtainCameraSettings()
        {
            cameraSettingsObtained?.Invoke(this, new CameraSettings { isCameraAvailable = Android.Hardware.Camera.NumberOfCameras > 0 });
        }
    }
}
