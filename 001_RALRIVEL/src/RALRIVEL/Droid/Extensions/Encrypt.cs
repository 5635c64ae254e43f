/*
 * Registers an Android IEncrypt implementation with DependencyService. Each interface member
 * passes its arguments unchanged to the inherited NativeEncrypt member of the same name.
 */
using WCCNativeDroid.Extensions;
using Xamarin.Forms;

[assembly: Dependency(typeof(RALRIVEL.Droid.Extensions.Encrypt))]

namespace RALRIVEL.Droid.Extensions
{
    public class Encrypt : NativeEncrypt, Interfaces.IEncrypt
    {
        #region Constructors
        public Encrypt()
        {
        }
        #endregion

        #region IEncrypt

        /// <summary>
        /// this.EncryptInitialization cannot bind to this explicit member, because explicit
        /// implementations cannot be called by their simple name, so the call does not recurse.
        /// </summary>
        void Interfaces.IEncrypt.EncryptInitialization(string passPharse, string saltValue, string hashAlgorithm, int passwordIterations, string initvector, int keySize)
        {
            this.EncryptInitialization(passPharse, saltValue, hashAlgorithm, passwordIterations, initvector, keySize);
        }

        string Interfaces.IEncrypt.CipherText(string text)
        {
            return this.CipherText(text);
        }

        string Interfaces.IEncrypt.DecryptText(string text)
        {
            return this.DecryptText(text);
        }
        #endregion
    }
}
