/*
 * A view model that adds nothing to BaseViewModel except GetViewModel, which returns the instance
 * itself.
 */
using Enums;
using WCCMobileServiceAgent.Services;
using Services;
using Interfaces;
using DraviRia.ViewModels;

namespace RALRIVEL.ViewModels
{
    public class PageViewModel : BaseViewModel
    {
		public object GetViewModel()
		{
			return this;
		}

		public PageViewModel()
        {
        }
    }
}
