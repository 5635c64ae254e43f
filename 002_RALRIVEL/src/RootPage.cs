using DraviRia;
using Factories;
using Interfaces;

namespace RALRIVEL
{
    /// <summary>
    /// The app's master-detail root: the side menu and the section pages.
    /// </summary>
    public class RootPage : BaseRootPage
    {
        public RootPage(IViewFactory viewFactory, IDialogProvider dialogProvider, IAppContext appContext)
            : base(viewFactory, dialogProvider, appContext)
        {
        }
    }
}
