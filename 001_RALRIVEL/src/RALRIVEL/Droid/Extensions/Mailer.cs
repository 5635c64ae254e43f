/*
 * Registers an Android IMailer implementation with DependencyService. ComposeMail and CanSendEmail
 * pass their arguments straight to NativeMailer, including the completed callback, which the base
 * is left to invoke.
 */
using System;
using WCCNativeDroid.Extensions;
using WCCExtensions.Interfaces;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

[assembly: Dependency(typeof(RALRIVEL.Droid.Extensions.Mailer))]

namespace RALRIVEL.Droid.Extensions
{

    public class Mailer : NativeMailer, IMailer
    {
        #region Constructors
        public Mailer()
        {
        }
        #endregion

        #region IMailer

        void IMailer.ComposeMail(string[] recipients, string subject, string messagebody, Action<bool> completed)
        {
            base.ComposeMail(recipients, subject, messagebody, completed);
        }

        bool IMailer.CanSendEmail()
        {
            return base.CanSendEmail();
        }

        #endregion
    }
}
