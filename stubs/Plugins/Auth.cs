// Stand-in for Xamarin.Auth's account store: Account, the old AccountStore (read from the JSON file at
// AccountStore.FilePath, service id -> accounts) and SecureStorageAccountStore, which keeps each service's
// accounts as JSON under the service id in Xamarin.Essentials.SecureStorage (so in SecureStorage.FilePath).
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;
using System.Threading.Tasks;
using Xamarin.Essentials;

namespace Xamarin.Auth
{
    public class Account
    {
        public string Username { get; set; }
        public Dictionary<string, string> Properties { get; set; } = new Dictionary<string, string>();
    }

    public class AccountStore
    {
        public static string FilePath { get; set; }

        public static AccountStore Create() => new AccountStore();

        /// <summary>
        /// Reads accounts from the JSON file rather than from the device's encrypted account store;
        /// with no FilePath, or no file at that path, it finds none.
        /// </summary>
        public IEnumerable<Account> FindAccountsForService(string serviceId)
        {
            if (FilePath == null || !File.Exists(FilePath)) return Enumerable.Empty<Account>();
            var services = JsonSerializer.Deserialize<Dictionary<string, List<Account>>>(File.ReadAllText(FilePath));
            return services.TryGetValue(serviceId, out var accounts) ? accounts : Enumerable.Empty<Account>();
        }
    }

    public static class SecureStorageAccountStore
    {
        const string MigratedKey = "XamarinAuthAccountStoreMigrated";

        public static async Task<List<Account>> FindAccountsForServiceAsync(string serviceId)
        {
            var json = await SecureStorage.GetAsync(serviceId);
            return json == null ? new List<Account>() : JsonSerializer.Deserialize<List<Account>>(json);
        }

        public static async Task SaveAsync(Account account, string serviceId)
        {
            var accounts = await FindAccountsForServiceAsync(serviceId);
            accounts.RemoveAll(a => a.Username == account.Username);
            accounts.Add(account);
            await SecureStorage.SetAsync(serviceId, JsonSerializer.Serialize(accounts));
        }

        public static async Task DeleteAsync(Account account, string serviceId)
        {
            var accounts = await FindAccountsForServiceAsync(serviceId);
            accounts.RemoveAll(a => a.Username == account.Username);
            if (accounts.Count == 0) SecureStorage.Remove(serviceId);
            else await SecureStorage.SetAsync(serviceId, JsonSerializer.Serialize(accounts));
        }

        /// <summary>Copies the old store's accounts once; later calls do nothing.</summary>
        public static async Task MigrateAllAccountsAsync(string serviceId, IEnumerable<Account> accountStoreAccounts)
        {
            if (await SecureStorage.GetAsync(MigratedKey) == "1") return;
            await SecureStorage.SetAsync(MigratedKey, "1");
            foreach (var account in accountStoreAccounts) await SaveAsync(account, serviceId);
        }
    }
}
