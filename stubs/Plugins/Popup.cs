// Stand-in for Rg.Plugins.Popup: Popup.Init (Android start-up), PopupPage and PopupNavigation.Instance.
// PopupStack is the public list of open popups, the last one on top.
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Plugins;
using Rg.Plugins.Popup.Pages;
using Xamarin.Forms;

namespace Rg.Plugins.Popup
{
    public static class Popup
    {
        public static void Init(object context) => PluginLog.Add("Popup.Init");
    }
}

namespace Rg.Plugins.Popup.Pages
{
    public class PopupPage : ContentPage
    {
    }
}

namespace Rg.Plugins.Popup.Services
{
    public class PopupNavigation
    {
        public static PopupNavigation Instance { get; } = new PopupNavigation();

        readonly List<PopupPage> stack = new List<PopupPage>();

        public IReadOnlyList<PopupPage> PopupStack => stack;

        /// <summary>
        /// The same page can be pushed twice here, and animate is ignored; Rg.Plugins.Popup throws
        /// InvalidOperationException for a page already in the stack.
        /// </summary>
        public Task PushAsync(PopupPage page, bool animate = true)
        {
            stack.Add(page);
            page.SendAppearing();
            return Task.CompletedTask;
        }

        public Task PopAsync(bool animate = true)
        {
            if (stack.Count == 0) return Task.FromException(new IndexOutOfRangeException("No Page in PopupStack"));
            var page = stack[stack.Count - 1];
            stack.RemoveAt(stack.Count - 1);
            page.SendDisappearing();
            return Task.CompletedTask;
        }
    }
}
