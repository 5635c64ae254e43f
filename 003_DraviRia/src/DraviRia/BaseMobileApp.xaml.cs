using Config;
using Factories;
using Interfaces;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DraviRia
{
    public partial class BaseMobileApp : TELMEVOApplication
    {
        /// <summary>
        /// All behaviour comes from TELMEVOApplication.
        /// </summary>
        public BaseMobileApp()
        {
        }
    }
}
