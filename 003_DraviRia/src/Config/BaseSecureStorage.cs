/*
 * Keeps string key/value pairs in one Xamarin.Auth account stored under the application name,
 * which is taken from the IConfiguration dependency on first need and cached. Reads use the first
 * account found for that name. SetValue calls pass through a shared semaphore, so each read,
 * change and save finishes before the next begins. Blocking wrappers run the async calls on the
 * thread pool, and the migration methods pass accounts from the older AccountStore to
 * SecureStorageAccountStore.MigrateAllAccountsAsync.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Collections.Generic;

using Xamarin.Forms;
using Xamarin.Auth;

[assembly: Dependency(typeof(Config.BaseSecureStorage))]
namespace Config
{
    /// <summary>
    /// The assembly-level Dependency attribute registers this class, so
    /// DependencyService.Get&lt;ISecureStorage&gt; yields an instance of it.
    /// </summary>
    public class BaseSecureStorage : Interfaces.ISecureStorage
    {
        #region Declarations

        private string applicationName;

        /// <summary>
        /// One SetValue at a time reads, changes and saves the account, so none drops another's key.
        /// </summary>
        private static readonly SemaphoreSlim saveGate = new SemaphoreSlim(1, 1);

        #endregion

        #region Secure Storage Methods

        //Get Value
        public async Task<string> GetValueAsync(string key)
        {
            if (applicationName == null)
            {
                var iConfiguration = DependencyService.Get<Interfaces.IConfiguration>();
                applicationName = iConfiguration.ApplicationName;
            }

            // Only the first account for the service is used; any others are left as they are.
            Account account = (await SecureStorageAccountStore.FindAccountsForServiceAsync(applicationName)).FirstOrDefault();
            if (account != null)
            {
                if (account.Properties.ContainsKey(key))
                {
                    // No account gives null, and a missing key or an empty stored value gives an
                    // empty string. Otherwise the stored text comes back, so key "UserId" before
                    // any save returns null, not "".
                    return string.IsNullOrEmpty(account.Properties[key]) ? string.Empty : account.Properties[key];
                }
                else
                {
                    return string.Empty;
                }
            }
            else
            {
                return null;
            }
        }

        //Set Value
        public async void SetValue(string key, string value)
        {
            if (applicationName == null)
            {
                var iConfiguration = DependencyService.Get<Interfaces.IConfiguration>();
                applicationName = iConfiguration.ApplicationName;
            }

            // The gate is released in finally, so a failed save does not block later calls. As
            // async void, the method returns at the first await, and the save may still be pending
            // when the caller continues.
            await saveGate.WaitAsync();
            try
            {
                Account account = (await SecureStorageAccountStore.FindAccountsForServiceAsync(applicationName)).FirstOrDefault();
                // With no account yet, a new one is built and saved, so the first SetValue creates
                // the stored entry.
                if (account == null)
                {
                    account = new Account();
                }
                if (account.Properties.ContainsKey(key))
                {
                    // Null is stored as an empty string, which GetValueAsync then returns as
                    // empty.
                    account.Properties[key] = value == null ? "" : value;
                }
                else
                {
                    account.Properties.Add(key, value == null ? "" : value);
                }

                await SecureStorageAccountStore.SaveAsync(account, applicationName);
            }
            finally
            {
                saveGate.Release();
            }
        }


        //Delete all
        public async void DeleteAll()
        {
            if (applicationName == null)
            {
                var iConfiguration = DependencyService.Get<Interfaces.IConfiguration>();
                applicationName = iConfiguration.ApplicationName;
            }

            // This deletes the whole account with every key; with no account it does nothing.
            Account account = (await SecureStorageAccountStore.FindAccountsForServiceAsync(applicationName)).FirstOrDefault();
            if (account != null)
            {
                await SecureStorageAccountStore.DeleteAsync(account, applicationName);
            }
        }

        //Reset
        public async void Reset()
        {
            if (applicationName == null)
            {
                var iConfiguration = DependencyService.Get<Interfaces.IConfiguration>();
                applicationName = iConfiguration.ApplicationName;
            }

            List<Account> accounts = await SecureStorageAccountStore.FindAccountsForServiceAsync(applicationName);
            Account account = accounts.FirstOrDefault();
            if (account != null)
            {
                //Clear all User values
                var tempAccount = (await SecureStorageAccountStore.FindAccountsForServiceAsync(applicationName)).FirstOrDefault();
                foreach (var item in account.Properties)
                {
                    var propertyName = item.Key;
                    // Keys starting with "User" in any case, such as "UserToken" or "userName",
                    // get null; they stay in the dictionary, and all other keys keep their values.
                    if (propertyName.StartsWith("User", StringComparison.OrdinalIgnoreCase))
                        tempAccount.Properties[propertyName] = null;
                }
                account = tempAccount;
                await SecureStorageAccountStore.SaveAsync(account, applicationName);
            }
        }
        #endregion

        #region Custom Storage Methods

        //Get Value
        public string GetValue(string key)
        {
            // Blocks on the async read, run on the thread pool so that it never needs the waiting
            // thread to resume.
            Task<string> task = Task.Run(() => GetValueAsync(key));
            // Wait rethrows a failure wrapped in an AggregateException.
            task.Wait();
            return task.Result;
        }

        //Migrate Secure Storage
        public async Task<bool> MigrateAccountStoreAsync()
        {
            var iConfiguration = DependencyService.Get<Interfaces.IConfiguration>();
            var accounts = AccountStore.Create().FindAccountsForService(iConfiguration.ApplicationName);
            // Migration runs only if the old store has at least one account; true comes back in
            // both cases unless a call throws.
            if (accounts.Count() > 0)
            {
                await SecureStorageAccountStore.MigrateAllAccountsAsync(iConfiguration.ApplicationName, accounts);
            }
            return true;
        }

        //Migrate Secure Storage
        public void MigrateAccountStore()
        {
            Task.Run(() => MigrateAccountStoreAsync()).Wait();
        }
        #endregion
    }
}
