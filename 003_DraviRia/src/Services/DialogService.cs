/*
 * Shows alerts by calling DisplayAlert on the page returned by a supplied function.
 */
using System;
using System.Threading.Tasks;
using Interfaces;
using Xamarin.Forms;

namespace Services
{
    /// <summary>
    /// Shows alerts on the page now shown.
    /// </summary>
    public class DialogService : IDialogProvider
    {
        /// <summary>
        /// Invoked on every alert, so the alert appears on whichever page the function returns at
        /// that moment, not on the page that was current at construction.
        /// </summary>
        readonly Func<Page> _currentPage;

        public DialogService(Func<Page> currentPage)
        {
            _currentPage = currentPage;
        }

        public Task<bool> DisplayAlert(string title, string message, string accept, string cancel)
        {
            return _currentPage().DisplayAlert(title, message, accept, cancel);
        }

        public Task DisplayAlert(string title, string message, string cancel)
        {
            return _currentPage().DisplayAlert(title, message, cancel);
        }
    }
}
