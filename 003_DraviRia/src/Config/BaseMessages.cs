/*
 * Holds the app's user-facing error and notice texts, each as a two-element string array with
 * English at index 0 and Spanish at index 1. Each text has a property whose getter indexes its
 * array with BaseConfiguration.LangNum on every read, so a language change shows up on the next
 * read. Each property is paired with a private field filled from the array when the instance or
 * the type is initialized; setters store into that field, while getters always read the array.
 * Some properties are instance members, reachable only through a concrete subclass because the
 * class is abstract, and the rest are static.
 */
namespace Config
{
    public abstract class BaseMessages
    {
        /// <summary>
        /// As in every array here, index 0 is English and index 1 is Spanish, so LangNum must be 0
        /// or 1. Any other value makes each access throw IndexOutOfRangeException.
        /// </summary>
        public static readonly string[] internetConnectionIsNotAvailable = { "Please ensure your device is connected to the internet", "Por favor, asegúrese de que su dispositivo esté conectado a internet" };
        /// <summary>
        /// Instance fields like this one are filled when a subclass instance is built, from the
        /// LangNum in force at that moment, and do not follow later changes.
        /// </summary>
        private string _textForInternetConnectionIsNotAvailable = internetConnectionIsNotAvailable[BaseConfiguration.LangNum];

        public string TextForInternetConnectionIsNotAvailable 
        { 
            get 
            { 
                // Because the array is read on each get, switching LangNum from 0 to 1 changes the
                // returned text on the next read without recreating the object.
                return internetConnectionIsNotAvailable[BaseConfiguration.LangNum]; 
            } 
            
            set
            {
                // The assigned value goes only into the private field; the getter above keeps
                // returning the array entry.
                _textForInternetConnectionIsNotAvailable = value;
            }
        }

        /// <summary>
        /// Static readonly fixes only the array reference; its two elements can still be replaced,
        /// and every getter reading this array would then return the new text.
        /// </summary>
        public static readonly string[] FailedToGetResponseFromTheServer = { "Failed to get response from the Server", "Error en obtener respuesta del servidor" };
        private string _textForFailedToGetResponseFromTheServer = FailedToGetResponseFromTheServer[BaseConfiguration.LangNum];

        public string TextForFailedToGetResponseFromTheServer 
        { 
            get 
            {
                return FailedToGetResponseFromTheServer[BaseConfiguration.LangNum]; 
            }

            set
            {
                _textForFailedToGetResponseFromTheServer = value;
            }
        }

        /// <summary>
        /// Like every pair here, the strings are returned exactly as stored, with no trimming or
        /// formatting.
        /// </summary>
        public static readonly string[] LoginSessionExpired = { "Your Session is expired", "Tu sesión ha terminado" };
        private string _textForLoginSessionExpired = LoginSessionExpired[BaseConfiguration.LangNum];

        public string TextForLoginSessionExpired 
        { 
            get 
            { 
                return LoginSessionExpired[BaseConfiguration.LangNum]; 
            } 

            set
            {
                _textForLoginSessionExpired = value;
            }
        }

        public static readonly string[] UnableToParseResponse = { "Unable to parse response from the Server", "No se puede analizar la respuesta del servidor" };
        private string _textForUnableToParseResponse = UnableToParseResponse[BaseConfiguration.LangNum];

        public string TextForUnableToParseResponse 
        { 
            get 
            { 
                return UnableToParseResponse[BaseConfiguration.LangNum]; 
            }
            
            set
            {
                _textForUnableToParseResponse = value;
            }
        }

        /// <summary>
        /// Holds the same two texts as internetConnectionIsNotAvailable, so both properties show
        /// identical wording; editing one array does not change the other.
        /// </summary>
        public static readonly string[] internetReachabilityVerificationUnAvailable = { "Please ensure your device is connected to the internet", "Por favor, asegúrese de que su dispositivo esté conectado a internet" };
        private string _textForInternetReachabilityVerificationUnAvailable = internetReachabilityVerificationUnAvailable[BaseConfiguration.LangNum];

        public string TextForInternetReachabilityVerificationUnAvailable 
        { 
            get 
            { 
                return internetReachabilityVerificationUnAvailable[BaseConfiguration.LangNum]; 
            } 
            
            set
            {
                _textForInternetReachabilityVerificationUnAvailable = value; 
            }
        }

        /// <summary>
        /// Instance property, so it needs an object of a subclass; the text is picked per read like
        /// the others.
        /// </summary>
        public static readonly string[] InvalidLoginCredentials = { "Invalid login credentials", "Credenciales de acceso inválidas" };
        private string _textForInvalidLoginCredentials = InvalidLoginCredentials[BaseConfiguration.LangNum];

        public string TextForInvalidLoginCredentials 
        { 
            get 
            { 
                return InvalidLoginCredentials[BaseConfiguration.LangNum]; 
            } 
            
            set
            {
                _textForInvalidLoginCredentials = value;
            }
        }

        /// <summary>
        /// The array name differs from the property name only in the case of its first letter,
        /// which C# treats as two separate identifiers.
        /// </summary>
        public static readonly string[] textForUnAuthorizedAccess = { "Cannot connect to server", "No es posible conectar con el servidor" };
        private string _textForUnAuthorizedAccess = textForUnAuthorizedAccess[BaseConfiguration.LangNum];

        public string TextForUnAuthorizedAccess 
        { 
            get 
            { 
                return textForUnAuthorizedAccess[BaseConfiguration.LangNum]; 
            } 

            set
            {
                _textForUnAuthorizedAccess = value;
            }
        }

        public static readonly string[] InvalidServiceResponse = { "Invalid service response", "Respuesta de servicio inválida" };
        private string _textForInvalidServiceResponse = InvalidServiceResponse[BaseConfiguration.LangNum];

        public string TextForInvalidServiceResponse 
        { 
            get 
            { 
                return InvalidServiceResponse[BaseConfiguration.LangNum]; 
            } 
            
            set
            {
                _textForInvalidServiceResponse = value;
            }
        }

        /// <summary>
        /// This array backs two properties: TextForInvalidRegistrationInformation here and the
        /// static RegistrationFailed further down, so editing it changes both.
        /// </summary>
        public static readonly string[] TextRegistrationFailed = { "Registration Failed", "Hubo un error en la inscripción" };
        private string _textForInvalidRegistrationInformation = TextRegistrationFailed[BaseConfiguration.LangNum];

        public string TextForInvalidRegistrationInformation 
        { 
            get 
            { 
                return TextRegistrationFailed[BaseConfiguration.LangNum]; 
            } 

            set
            {
                _textForInvalidRegistrationInformation = value; 
            }
        }

        /// <summary>
        /// Both entries name the same image file, so the result is "info.png" in either language,
        /// but LangNum must still be 0 or 1.
        /// </summary>
        public static readonly string[] info = { "info.png", "info.png" };
        private string _textForInfoImage = info[BaseConfiguration.LangNum];

        public string TextForInfoImage 
        { 
            get 
            { 
                return info[BaseConfiguration.LangNum]; 
            }
            
            set
            {
                _textForInfoImage = value;
            }
        }


        /// <summary>
        /// The text only states the password rules (8 to 20 characters, mixed case, a digit);
        /// nothing in this class checks a password against them. Embedded \n breaks make it show as
        /// a list.
        /// </summary>
        public static readonly string[] TextYourPasswordMustHave = { "Your password must:\n- Be between 8 to 20 characters\n- Contain at least 1 lowercase and 1 uppercase letter\n- Contain at least one number (0-9)", "Su contraseña debe:\n- Tener entre 8 y 20 caracteres\n- Contiene al menos 1 minúscula y 1 mayúscula letra\n- Contiene al menos uno número (0-9)" };
        /// <summary>
        /// Static fields are set once, when the type is initialized, and keep the text for the
        /// LangNum of that moment.
        /// </summary>
        private static string _yourPasswordMustHave = TextYourPasswordMustHave[BaseConfiguration.LangNum];

        /// <summary>
        /// Static properties are read through BaseMessages itself, so the abstract class can supply
        /// these texts without any instance.
        /// </summary>
        public static string YourPasswordMustHave
        {
            get
            {
                return TextYourPasswordMustHave[BaseConfiguration.LangNum];
            }

            set
            {
                _yourPasswordMustHave = value;
            }
        }


        /// <summary>
        /// This is separate from PasswordAndConfirmPasswordsDidNotMatch below, which has its own
        /// array and wording.
        /// </summary>
        public static readonly string[] TextNewPasswordAndConfirmPasswordDidntMatch = { "New password and confirm password didn't match", "Nueva contraseña y contraseña de confirmación no son iguales" };
        private static string _newPasswordAndConfirmPasswordDidntMatch = TextNewPasswordAndConfirmPasswordDidntMatch[BaseConfiguration.LangNum];

        public static string NewPasswordAndConfirmPasswordDidntMatch
        {
            get
            {
                return TextNewPasswordAndConfirmPasswordDidntMatch[BaseConfiguration.LangNum];
            }

            set
            {
                _newPasswordAndConfirmPasswordDidntMatch = value;
            }
        }


        /// <summary>
        /// Only the message is held here; no date comparison is made in this class.
        /// </summary>
        public static readonly string[] TextBirthDateCannotBeFutureDate = { "Birth date cannot be future date", "La fecha de nacimiento no puede ser una fecha futura" };
        private static string _birthDateCannotBeFutureDate = TextBirthDateCannotBeFutureDate[BaseConfiguration.LangNum];

        public static string BirthDateCannotBeFutureDate
        {
            get
            {
                return TextBirthDateCannotBeFutureDate[BaseConfiguration.LangNum];
            }

            set
            {
                _birthDateCannotBeFutureDate = value;
            }
        }


        /// <summary>
        /// This wording differs from NewPasswordAndConfirmPasswordDidntMatch above, though both
        /// report a mismatch.
        /// </summary>
        public static readonly string[] TextPasswordAndConfirmPasswordsDidNotMatch = { "Password and Confirm Passwords did not match", "Contraseña y contraseña de confirmación no son iguales" };
        private static string _passwordAndConfirmPasswordsDidNotMatch = TextPasswordAndConfirmPasswordsDidNotMatch[BaseConfiguration.LangNum];

        public static string PasswordAndConfirmPasswordsDidNotMatch
        {
            get
            {
                return TextPasswordAndConfirmPasswordsDidNotMatch[BaseConfiguration.LangNum];
            }

            set
            {
                _passwordAndConfirmPasswordsDidNotMatch = value;
            }
        }

        /// <summary>
        /// Both texts are lowercase with no closing punctuation, so they read as a fragment rather
        /// than a full sentence.
        /// </summary>
        public static readonly string[] TextloginAgain = { "login again", "vuelva a iniciar sesión" };
        private static string _loginAgain = TextloginAgain[BaseConfiguration.LangNum];

        public static string loginAgain
        {
            get
            {
                return TextloginAgain[BaseConfiguration.LangNum]; 
            }

            set
            {
                _loginAgain = value;
            }
        }


        /// <summary>
        /// This is the general text; ClinicsAreNotAvailable below adds "in that location", and each
        /// has its own array.
        /// </summary>
        public static readonly string[] TextNoClinicsAvailable = { "No clinics available", "No hay clínicas disponibles" };
        private static string _noClinicsAvailable = TextNoClinicsAvailable[BaseConfiguration.LangNum];

        public static string NoClinicsAvailable
        {
            get
            {
                return TextNoClinicsAvailable[BaseConfiguration.LangNum];
            }

            set
            {
                _noClinicsAvailable = value;
            }
        }


        /// <summary>
        /// This is the general text; StoresAreNotAvailable below adds the location clause and uses
        /// a separate array.
        /// </summary>
        public static readonly string[] TextNoStoresAvailable = { "No stores available", "No hay tiendas disponibles" };
        private static string _noStoresAvailable = TextNoStoresAvailable[BaseConfiguration.LangNum];

        public static string NoStoresAvailable
        {
            get
            {
                return TextNoStoresAvailable[BaseConfiguration.LangNum];
            }

            set
            {
                _noStoresAvailable = value;
            }
        }


        /// <summary>
        /// Has no array of its own. It reuses TextRegistrationFailed, giving "Registration Failed"
        /// at index 0, while FailedToRegister below uses different wording.
        /// </summary>
        private static string _registrationFailed = TextRegistrationFailed[BaseConfiguration.LangNum];

        public static string RegistrationFailed
        {
            get
            {
                return TextRegistrationFailed[BaseConfiguration.LangNum];
            }

            set
            {
                _registrationFailed = value;
            }
        }

        /// <summary>
        /// Static, like the entries around it, so it is read without an instance.
        /// </summary>
        public static readonly string[] TextInformationNotAvailable = { "Information not available", "Información no disponible" };
        private static string _informationNotAvailable = TextInformationNotAvailable[BaseConfiguration.LangNum];

        public static string InformationNotAvailable
        {
            get
            {
                return TextInformationNotAvailable[BaseConfiguration.LangNum];
            }

            set
            {
                _informationNotAvailable = value;
            }
        }

        /// <summary>
        /// This wording is distinct from RegistrationFailed's, though both report a failed
        /// registration.
        /// </summary>
        public static readonly string[] TextFailedToRegister = { "Failed to register", "Error en la inscripción" };
        private static string _failedToRegister = TextFailedToRegister[BaseConfiguration.LangNum];

        public static string FailedToRegister
        {
            get
            {
                return TextFailedToRegister[BaseConfiguration.LangNum];
            }

            set
            {
                _failedToRegister = value;
            }
        }

        /// <summary>
        /// This is a lowercase fragment in both languages, like loginAgain.
        /// </summary>
        public static readonly string[] TextValidInformation = { "valid information", "información válida" };
        private static string _validInformation = TextValidInformation[BaseConfiguration.LangNum];

        public static string ValidInformation
        {
            get
            {
                return TextValidInformation[BaseConfiguration.LangNum];
            }

            set
            {
                _validInformation = value;
            }
        }

        /// <summary>
        /// This adds the location clause to the NoClinicsAvailable wording.
        /// </summary>
        public static readonly string[] TextClinicsAreNotAvailable = { "Clinics are not available in that location", "No hay clínicas disponibles en esa localización" };
        private static string _clinicsAreNotAvailable = TextClinicsAreNotAvailable[BaseConfiguration.LangNum];

        public static string ClinicsAreNotAvailable
        {
            get
            {
                return TextClinicsAreNotAvailable[BaseConfiguration.LangNum];
            }

            set
            {
                _clinicsAreNotAvailable = value;
            }
        }

        /// <summary>
        /// This adds the location clause to the NoStoresAvailable wording.
        /// </summary>
        public static readonly string[] TextStoresAreNotAvailable = { "Stores are not available in that location", "No hay tiendas disponibles en esa localización" };
        private static string _storesAreNotAvailable = TextStoresAreNotAvailable[BaseConfiguration.LangNum];

        public static string StoresAreNotAvailable
        {
            get
            {
                return TextStoresAreNotAvailable[BaseConfiguration.LangNum];
            }

            set
            {
                _storesAreNotAvailable = value;
            }
        }

        /// <summary>
        /// The field name mentions a card and the array name an account, but both hold the same
        /// entry of addEBTAccountFailed.
        /// </summary>
        public static readonly string[] addEBTAccountFailed = { "Adding EBT card is Failed", "No se pudo agregar la tarjeta EBT" };
        private string _textAddEBTCardFailed = addEBTAccountFailed[BaseConfiguration.LangNum];

        public string TextAddEBTAccountFailed
        {
            get
            {
                return addEBTAccountFailed[BaseConfiguration.LangNum];
            }

            set
            {
                _textAddEBTCardFailed = value;
            }
        }

        /// <summary>
        /// Instance property, like TextAddEBTAccountFailed, so it is reached through a subclass
        /// object; it returns the verify-failure text for the current language.
        /// </summary>
        public static readonly string[] verifyEBTAccountFailed = { "Verifying Account / EBT card is Failed", "La cuenta de verificación / tarjeta EBT ha fallado" };
        private string _textVerifyEBTAccountFailed = verifyEBTAccountFailed[BaseConfiguration.LangNum];

        public string TexVerifyEBTAccountFailed
        {
            get
            {
                return verifyEBTAccountFailed[BaseConfiguration.LangNum];
            }

            set
            {
                _textVerifyEBTAccountFailed = value;
            }
        }
    }
}
