/*
 * Registers an Android IHelper implementation with DependencyService. Nearly every member forwards
 * through base to the NativeHelper member of the same name. PushToken is the only member with its
 * own logic: a getter that combines the current Firebase token with a value cached in
 * Xamarin.Forms application properties. As a side effect, every read also writes the current token
 * into the IConfiguration service.
 */
using Android.Content;
using Android.Widget;
using Plugin.FirebasePushNotification;
using System.Threading.Tasks;
using WCCNativeDroid.Extensions;
using Java.IO;
using Xamarin.Forms;
using Android.Views;

[assembly: Dependency(typeof(RALRIVEL.Droid.Extensions.Helper))]

namespace RALRIVEL.Droid.Extensions
{
    public class Helper : NativeHelper, Interfaces.IHelper
    {
        #region Fields

        /// <summary>
        /// Despite its place in the Fields region, this is not a plain field. Each read queries
        /// Firebase, writes the configuration and may write application properties.
        /// </summary>
        public string PushToken
        {
            get
            {
                Interfaces.IConfiguration config = DependencyService.Get<Interfaces.IConfiguration>();

                // When no stored token applies, the caller gets the current push token, which is
                // also written to the configuration.
                string returnToken = CrossFirebasePushNotification.Current.Token;
                config.PushToken = CrossFirebasePushNotification.Current.Token;

                // If the "user.PushToken" key is missing, nothing is stored and the current
                // Firebase token is returned.
                if (Application.Current.Properties.ContainsKey("user.PushToken"))
                {
                    // A non-empty stored token wins over the current Firebase token, even if
                    // Firebase has since issued a new one.
                    if (!string.IsNullOrEmpty((string)Application.Current.Properties["user.PushToken"]))
                    {
                        returnToken = (string)Application.Current.Properties["user.PushToken"];
                    }
                    else
                    {
                        // set push token
                        Application.Current.Properties["user.PushToken"] = CrossFirebasePushNotification.Current.Token;
                        // The same token is also stored under a second key, "Fcmtocken". Both keys
                        // are written only when the stored value is empty.
                        Application.Current.Properties["Fcmtocken"] = CrossFirebasePushNotification.Current.Token;
                        // The returned task is not awaited, so the getter returns before the save
                        // finishes.
                        Application.Current.SavePropertiesAsync();
                    }
                }

                return returnToken;
            }
        }
        #endregion
        #region Constructors
        public Helper()
        {
        }
        #endregion

        #region Methods
        #region IHelper
        /// <summary>
        /// Each explicit member calls through base. so the call reaches NativeHelper's member and
        /// does not re-enter the interface member.
        /// </summary>
        Task<bool> Interfaces.IHelper.Dial(string number)
        {
            return base.Dial(number);
        }

        bool Interfaces.IHelper.OpenURL(string filename, string extension)
        {
            return base.OpenURL(filename, extension);
        }

        bool Interfaces.IHelper.OpenLink(string appScheme)
        {
            return base.OpenLink(appScheme);
        }
        bool Interfaces.IHelper.SetFontSize()
        {
            return base.SetFontSize();
        }

        string Interfaces.IHelper.GetPath(Enums.LessonSlideType slideType, Enums.ContentType contentType, string slideID, bool imageSlideWithAudio)
        {
            return base.GetPath(slideType, contentType, slideID, imageSlideWithAudio);
        }
        void Interfaces.IHelper.GenerateAudioFile(string audioString, Enums.LessonSlideType slideType, string slideID)
        {
            base.GenerateAudioFile(audioString, slideType, slideID);
        }

        void Interfaces.IHelper.GenerateImageFile(string imageString, Enums.LessonSlideType slideType, string slideName, string slideID)
        {
            base.GenerateImageFile(imageString, slideType, slideName, slideID);
        }

        void Interfaces.IHelper.GenerateVideoFile(string videoString, Enums.LessonSlideType slideType, string slideID)
        {
            base.GenerateVideoFile(videoString, slideType, slideID);
        }

        string Interfaces.IHelper.GetLessonImageFile(string lessonName, string name)
        {
            return base.GetLessonImageFile(lessonName, name);
        }

        void Interfaces.IHelper.ClearTempFloder(string tempPath)
        {
            base.ClearTempFloder(tempPath);
        }

        void Interfaces.IHelper.ShowUserRatingDialog()
        {
            base.ShowUserRatingDialog();
        }

        bool Interfaces.IHelper.DeviceNotchIsAvailable
        {
            get
            {
                return base.DeviceNotchIsAvailable;
            }
        }
        #endregion
        #endregion
    }
}
