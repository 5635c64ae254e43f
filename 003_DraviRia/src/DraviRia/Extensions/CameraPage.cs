/*
 * The page reports to OnPhotoResult subscribers. SetPhotoResult sends image bytes with Success
 * true, and Cancel sends empty arguments with Success false. If no handler is attached, either
 * call does nothing.
 */
using System;
using ViewModels;
using Xamarin.Forms;

namespace DraviRia.Extensions
{
    public class CameraPage : ExtendedViews.BaseGradientContentPage2
    {
        public event PhotoResultEventHandler OnPhotoResult;

        public CameraPage()
        {
            NavigationPage.SetHasNavigationBar(this, true);
        }

        public delegate void PhotoResultEventHandler(PhotoResultEventArgs result);

        /// <summary>
        /// Width and height stay -1 when the caller leaves them out.
        /// </summary>
        public void SetPhotoResult(byte[] image, int width = -1, int height = -1)
        {
            OnPhotoResult?.Invoke(new PhotoResultEventArgs(image, width, height));
        }

        public void Cancel()
        {
            OnPhotoResult?.Invoke(new PhotoResultEventArgs());
        }
    }

    public class PhotoResultEventArgs : EventArgs
    {
        /// <summary>
        /// Only Success is set here, so Image stays null and Width and Height stay 0.
        /// </summary>
        public PhotoResultEventArgs()
        {
            Success = false;
        }

        public PhotoResultEventArgs(byte[] image, int width, int height)
        {
            Success = true;
            Image = image;
            Width = width;
            Height = height;
        }

        public byte[] Image { get; private set; }
        public int Width { get; private set; }
        public int Height { get; private set; }
        public bool Success { get; private set; }
    }
}
