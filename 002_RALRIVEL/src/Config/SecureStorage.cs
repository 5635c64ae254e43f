namespace RALRIVEL.Config
{
    /// <summary>
    /// The app's secure storage: the base storage under the app's name.
    /// </summary>
    public class SecureStorage : global::Config.BaseSecureStorage
    {
    }
}
