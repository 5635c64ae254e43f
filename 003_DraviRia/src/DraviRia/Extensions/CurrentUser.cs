/*
 * Keeps one MobileUser in a single lazily created instance. The private constructor leaves
 * Instance as the only way in, and Instance creates the object on first read.
 */
using Core;
using Interfaces;
using Xamarin.Forms;
using ViewModels;

namespace DraviRia.Extensions
{
    public class CurrentUser
    {
        private static CurrentUser instance;
		private MobileUser _user;
		public MobileUser User {
			get {
                return _user;
			}
			set {
                _user = value;
			}
		}

        private CurrentUser()
        {
        }

        public static CurrentUser Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new CurrentUser();
                }
                return instance;
            }
        }
    }
}
