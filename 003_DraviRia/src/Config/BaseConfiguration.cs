/*
 * Holds the app-wide static state: language choice, service environment, device metrics,
 * web-service encryption settings, per-session values, icon file names and two-language texts.
 * Each text is an array of two strings indexed by LangNum. LangNum turns a stored choice of -1, or
 * one out of range, into the device language taken from DevLang. Envi and EnvironmentCodeList run
 * in parallel, and CurrentServiceEnvironment maps Current_Environment to a TELMEVOEnum built from
 * them. Every field is a static, so a value set anywhere is seen everywhere for the life of the
 * process.
 */
using System.Collections.Generic;
using Core;
using Enums;

namespace Config
{
    /// <summary>
    /// App-wide settings and texts. Each text is { English, Spanish }, indexed by LangNum.
    /// </summary>
    public static class BaseConfiguration
    {
        /// <summary>
        /// Order matters here: each member's integer value indexes EnvironmentCodeList, so a new
        /// member needs a matching code at the same position.
        /// </summary>
        public enum Envi { BETA, QA, PROD }

        #region Language

        /// <summary>
        /// LangList and LangCodeList run parallel to the two entries of every text array below:
        /// index 0 is English and index 1 is Spanish. Adding a language means adding an entry to
        /// every text array.
        /// </summary>
        public static readonly string[] LangList = { "English", "Español" };
        public static readonly string[] LangCodeList = { "en", "es" };
        /// <summary>
        /// The device language code, which defaults to English. Only its prefix matters to
        /// DevLangNum.
        /// </summary>
        public static string DevLang = "en";

        /// <summary>
        /// The chosen language, or -1 for the device language.
        /// </summary>
        public static int _langNum = -1;

        /// <summary>
        /// Returns 1 (Spanish) only when DevLang starts with "es", so "es-MX" gives 1. Null,
        /// "en-US" and "fr" all give 0, so any other language falls back to English.
        /// </summary>
        public static int DevLangNum => DevLang != null && DevLang.StartsWith(LangCodeList[1]) ? 1 : 0;

        public static int LangNum
        {
            // An unset value (-1) or an out-of-range one such as 5 falls back to DevLangNum. The
            // result is therefore always 0 or 1, a valid index into every two-entry text array.
            get { return _langNum < 0 || _langNum >= LangList.Length ? DevLangNum : _langNum; }
            // Stores the value as given; the getter does the range check, so setting -1 brings
            // back the device language.
            set { _langNum = value; }
        }

        #endregion

        #region Environment

        /// <summary>
        /// The build's default environment, which only decides ShowNonProdSettings.
        /// Current_Environment is the one in use and, being a plain static, can be reassigned at
        /// run time.
        /// </summary>
        public static Envi _default_Environment = Envi.QA;
        public static Envi Current_Environment = Envi.QA;
        public static readonly string[] EnvironmentCodeList = { "BETA", "QA", "PROD" };
        /// <summary>
        /// True for BETA and QA, and false only when the default is PROD.
        /// </summary>
        public static bool ShowNonProdSettings => _default_Environment != Envi.PROD;
        /// <summary>
        /// Builds a new wrapper on each read. For example, QA constructs a TELMEVOEnum from 1 and
        /// "QA".
        /// </summary>
        public static TELMEVOEnum CurrentServiceEnvironment => EnvironmentName.From(Current_Environment);
        public static string EffDateCode = "0";

        /// <summary>
        /// A private subclass whose only job is to turn an Envi into a TELMEVOEnum. Its constructor
        /// is private, so From is the only way to create one.
        /// </summary>
        class EnvironmentName : TELMEVOEnum
        {
            /// <summary>
            /// The enum is cast to int to index the code list. An Envi cast from an integer outside
            /// 0–2 would make this throw IndexOutOfRangeException.
            /// </summary>
            EnvironmentName(Envi environment) : base((int)environment, EnvironmentCodeList[(int)environment]) { }
            public static EnvironmentName From(Envi environment) => new EnvironmentName(environment);
        }

        #endregion

        #region Device

        /// <summary>
        /// Content_Base starts null, and the metrics below start at fixed defaults until they are
        /// assigned.
        /// </summary>
        public static string Content_Base;
        /// <summary>
        /// The defaults of 640×360 equal the DevHeight×DevWidth of 1920×1080 divided by the
        /// DMDensity of 3.
        /// </summary>
        public static int DeviceHeight = 640;
        public static int DeviceWidth = 360;
        public static int LogoImageHeight = 160;
        public static int DevHeight = 1920;
        public static int DevWidth = 1080;
        public static float DMDensity = 3;
        public static float DMScaledDensity = 3.5f;
        public static int StdHeightA = 1920;
        public static int StdWidthA = 1080;
        /// <summary>
        /// ScaleHeight and ScaleWidth start at 1 and are not derived here from the other metrics;
        /// they change only when assigned.
        /// </summary>
        public static float ScaleHeight = 1;
        public static float ScaleWidth = 1;

        #endregion

        #region Web service encryption

        /// <summary>
        /// The passphrase and salt start null, and nothing in this class assigns them.
        /// </summary>
        public static string WebServiceAPIPassPhrase;
        public static string WebServiceAPISaltValue;
        /// <summary>
        /// The hash name, iteration count, IV string and key size are fixed defaults kept next to
        /// the passphrase and salt. A key size of 256 bits is 32 bytes.
        /// </summary>
        public static string WebServiceAPIHashAlgorithm = "SHA1";
        public static int WebServiceAPIPasswordIterations = 2;
        public static string WebServiceAPIInitVector = "@1B2c3D4e5F6g7H8";
        public static int WebServiceAPIKeySize = 256;
        /// <summary>
        /// The state of the public-key authentication step, shared as statics: both flags start
        /// false and the key starts null.
        /// </summary>
        public static bool _publicKeyAuthenticationInProgress;
        public static bool _publicKeyAuthenticationIsRequired;
        public static string _publicKey;

        #endregion

        #region Session values

        /// <summary>
        /// Five minutes, which is 300 seconds.
        /// </summary>
        public static int BenefitRefreshMinutes = 5;
        /// <summary>
        /// Session values start null and stay set until they are overwritten. Nothing in this class
        /// clears them between logins.
        /// </summary>
        public static string BenefitStartDate;
        public static string BenefitEndDate;
        /// <summary>
        /// Null until assigned, and not an empty list, so readers have to handle null.
        /// </summary>
        public static List<MobileBenefitList> BenefitsMonthsList;
        public static string TabName;
        public static string PreLoginScannedUPCCode;
        /// <summary>
        /// The upload fields go together: base64 content, file name, size and type, all held as
        /// strings.
        /// </summary>
        public static string UploadDocumentsBase64;
        public static string UploadDocumentsFileName;
        public static string UploadDocumentsFileSize;
        public static string UploadDocumentsFileType;

        #endregion

        #region Icons

        /// <summary>
        /// File names of bundled images. CallIcon and CallImageURL name the same file, as do
        /// MapIcon and MapImageURL.
        /// </summary>
        public static string CallIcon = "call.png";
        public static string CallImageURL = "call.png";
        public static string MapIcon = "map.png";
        public static string MapImageURL = "map.png";
        public static string WarningIcon = "warning.png";
        public static string PersonIcon = "person.png";
        public static string PhoneRingIcon = "phone_ring.png";
        public static string VideoCameraIcon = "video_camera.png";
        /// <summary>
        /// One image name for each side-menu entry, matching the menu texts further down.
        /// </summary>
        public static string SideMenuHomeImageURL = "menu_home.png";
        public static string SideMenuAppointmentsImageURL = "menu_appointments.png";
        public static string SideMenuBenefitsImageURL = "menu_benefits.png";
        public static string SideMenuPushNotificationImageURL = "menu_notifications.png";
        public static string SideMenuClinicsImageURL = "menu_clinics.png";
        public static string SideMenuStoresImageURL = "menu_stores.png";
        public static string SideMenuChangePasswordImageURL = "menu_change_password.png";
        public static string SideMenuLogoutImageURL = "menu_logout.png";

        #endregion

        #region Texts

        /// <summary>
        /// Indexed as [month, LangNum] with month 1–12. Row 0 is an empty placeholder so a month
        /// number can be used directly; for example, MonthName[3, 1] is "Marzo".
        /// </summary>
        public static readonly string[,] MonthName = { { "", "" }, { "January", "Enero" }, { "February", "Febrero" }, { "March", "Marzo" }, { "April", "Abril" }, { "May", "Mayo" }, { "June", "Junio" }, { "July", "Julio" }, { "August", "Agosto" }, { "September", "Septiembre" }, { "October", "Octubre" }, { "November", "Noviembre" }, { "December", "Diciembre" } };

        /// <summary>
        /// Each text is read as Text[LangNum], so both entries must be present because LangNum may
        /// be 1. The arrays are readonly references, but assigning one of their elements would
        /// change that text for every reader.
        /// </summary>
        public static readonly string[] TextLogin = { "Log in", "Iniciar sesión" };
        public static readonly string[] TextUserID = { "User ID", "Usuario" };
        public static readonly string[] TextPassword = { "Password", "Contraseña" };
        public static readonly string[] TextForgotPassword = { "Forgot password?", "¿Olvidó su contraseña?" };
        public static readonly string[] TextSignUp = { "Sign up", "Inscribirse" };
        public static readonly string[] TextEBTCardNumber = { "EBT Card Number", "Número de tarjeta EBT" };
        public static readonly string[] TextHome = { "Home", "Inicio" };
        public static readonly string[] TextAppointments = { "Appointments", "Citas" };
        public static readonly string[] TextBenefits = { "Benefits", "Beneficios" };
        public static readonly string[] TextNotifications = { "Notifications", "Notificaciones" };
        public static readonly string[] TextClinics = { "Clinics", "Clínicas" };
        public static readonly string[] TextStores = { "Stores", "Tiendas" };
        public static readonly string[] TextChangePassword = { "Change Password", "Cambiar contraseña" };
        public static readonly string[] TextLogout = { "Logout", "Cerrar sesión" };
        public static readonly string[] TextConfirm = { "Confirm", "Confirmar" };
        public static readonly string[] TextWouldYouLikeToLogout = { "Would you like to logout?", "¿Desea cerrar la sesión?" };
        public static readonly string[] TextYes = { "Yes", "Sí" };
        /// <summary>
        /// Some texts are the same in both languages, and they still need both entries.
        /// </summary>
        public static readonly string[] TextNo = { "No", "No" };
        public static readonly string[] TextOK = { "OK", "Aceptar" };
        public static readonly string[] TextCancel = { "Cancel", "Cancelar" };
        public static readonly string[] TextTryAgain = { "Try again", "Intente de nuevo" };
        public static readonly string[] TextPlease = { "Please", "Por favor" };
        public static readonly string[] Textenter = { "enter", "ingrese" };
        public static readonly string[] TextError = { "Error", "Error" };
        public static readonly string[] TextInfo = { "Info", "Información" };
        public static readonly string[] TextSuccess = { "Success", "Éxito" };
        public static readonly string[] TextFailure = { "Failure", "Falla" };
        public static readonly string[] TextUpdate = { "Update", "Actualizar" };
        public static readonly string[] TextRemindMeLater = { "Remind me later", "Recordarme más tarde" };
        public static readonly string[] TextNewVersionAvailable = { "New version available", "Nueva versión disponible" };
        public static readonly string[] TextNotSupportedAppVersionTitle = { "Update required", "Actualización requerida" };
        public static readonly string[] TextNotSupportedAppVersionMessage = { "This version of the app is no longer supported. Please update to continue.", "Esta versión de la aplicación ya no es compatible. Por favor actualice para continuar." };
        public static readonly string[] TextThereIsNewVersionAvailable = { "There is a new version of the app available.", "Hay una nueva versión de la aplicación disponible." };
        /// <summary>
        /// Takes BaseMessages' value when this class is initialised, instead of declaring texts of
        /// its own.
        /// </summary>
        public static readonly string[] TextYourPasswordMustHave = BaseMessages.TextYourPasswordMustHave;
        public static readonly string[] TextValidUserDetails = { "Please enter valid user details", "Por favor ingrese datos de usuario válidos" };
        public static readonly string[] TextChangePasswordIsUnsuccessful = { "Change password is unsuccessful", "El cambio de contraseña no tuvo éxito" };
        public static readonly string[] TextYourNextAppointmentIsNotAvailable = { "Your next appointment is not available", "Su próxima cita no está disponible" };
        public static readonly string[] TextEducationalMessagesAreNotAvailable = { "Educational messages are not available", "Los mensajes educativos no están disponibles" };
        public static readonly string[] TextBenefitsAreNotAvailable = { "Benefits are not available", "Los beneficios no están disponibles" };
        public static readonly string[] TextFutureBenefitMonthsAreNotAvailable = { "Future benefit months are not available", "Los meses de beneficios futuros no están disponibles" };
        public static readonly string[] TextNotEligibleItem = { "This item is not eligible", "Este artículo no es elegible" };
        public static readonly string[] TextYouDontHaveAnyAppointmentsAvailable = { "You don't have any appointments available", "No tiene citas disponibles" };
        public static readonly string[] TextNextAppointment = { "Next Appointment", "Próxima cita" };
        public static readonly string[] TextParticipantName = { "Participant Name", "Nombre del participante" };
        public static readonly string[] TextAppointmentDateTime = { "Appointment Date/Time", "Fecha/hora de la cita" };
        public static readonly string[] TextPastAppointments = { "Past Appointments", "Citas pasadas" };
        public static readonly string[] TextAppointmentRequests = { "Appointment Requests", "Solicitudes de cita" };
        public static readonly string[] TextAppointmentDate = { "Appointment Date", "Fecha de la cita" };
        public static readonly string[] TextFutureAppointments = { "Future Appointments", "Citas futuras" };
        /// <summary>
        /// The capitalised form of the same phrase as TextrememberToBring.
        /// </summary>
        public static readonly string[] RemenbertoBring = { "Remember to bring", "Recuerde traer" };
        public static readonly string[] TextPhoneAppointment = { "Phone Appointment", "Cita por teléfono" };
        public static readonly string[] TextVideoAppointment = { "Video Appointment", "Cita por video" };
        public static readonly string[] TextInPersonAppointment = { "In Person Appointment", "Cita en persona" };
        public static readonly string[] TextrememberToBring = { "remember to bring", "recuerde traer" };
        public static readonly string[] TextFor = { "For", "Para" };
        public static readonly string[] TextRALRIVELResourceLinks = { "Resource Links", "Enlaces de recursos" };
        public static readonly string[] TextPhone = { "Phone", "Teléfono" };
        public static readonly string[] TextEmail = { "Email", "Correo electrónico" };
        public static readonly string[] TextForeRALRIVELTransactionDisputes = { "For transaction disputes", "Para disputas de transacciones" };
        public static readonly string[] TextCall = { "Call", "Llamar" };
        public static readonly string[] TextClickHereToExpand = { "Click here to expand", "Haga clic aquí para ampliar" };
        public static readonly string[] TextVendorPhone = { "Vendor Phone", "Teléfono para vendedores" };
        public static readonly string[] TextSelect = { "Select", "Seleccione" };
        /// <summary>
        /// Labels for the settings held in this class: environment, language, language code and
        /// effective date code.
        /// </summary>
        public static readonly string[] TextEnvironment = { "Environment", "Entorno" };
        public static readonly string[] TextDevice = { "Device", "Dispositivo" };
        public static readonly string[] TextnotAvail = { "not available", "no disponible" };
        public static readonly string[] TextSettings = { "Settings", "Configuración" };
        public static readonly string[] TextVersion = { "Version", "Versión" };
        public static readonly string[] TextLanguage = { "Language", "Idioma" };
        public static readonly string[] TextSelectLanguage = { "Select Language", "Seleccione idioma" };
        public static readonly string[] TextURL = { "URL", "URL" };
        public static readonly string[] TextEffectiveDateCode = { "Effective Date Code", "Código de fecha efectiva" };
        public static readonly string[] TextSave = { "Save", "Guardar" };
        public static readonly string[] TextLanguageCode = { "Language Code", "Código de idioma" };
        public static readonly string[] SubmitDoumentPageText = { "Add a short description of the document you are sending.", "Agregue una breve descripción del documento que envía." };
        public static readonly string[] LabelDescription = { "Description", "Descripción" };
        public static readonly string[] TextCharactersRemaining = { "Characters remaining", "Caracteres restantes" };
        public static readonly string[] PlaceHolderText = { "Enter a description", "Ingrese una descripción" };
        public static readonly string[] LableDocumentName = { "Document Name", "Nombre del documento" };
        public static readonly string[] LableDocumentType = { "Document Type", "Tipo de documento" };
        public static readonly string[] LabelDocumentSize = { "Document Size", "Tamaño del documento" };
        public static readonly string[] TextUploadDocument = { "Upload Document", "Subir documento" };
        public static readonly string[] TextPleaseEnterDescription = { "Please enter a description", "Por favor ingrese una descripción" };
        public static readonly string[] TextFailedToSubmitUPC = { "Failed to submit", "No se pudo enviar" };
        /// <summary>
        /// Scanner texts: the prompt above the frame, and the titles and messages for a code that
        /// is invalid or only partly read.
        /// </summary>
        public static readonly string[] TextScannerTop = { "Place the barcode inside the frame", "Coloque el código de barras dentro del marco" };
        public static readonly string[] TextInvalidUPC = { "Invalid UPC", "UPC no válido" };
        /// <summary>
        /// Uses the same words as TextInfo, but is a separate array.
        /// </summary>
        public static readonly string[] PartialScanTitleInfo = { "Info", "Información" };
        public static readonly string[] PartialScanTitleMessage = { "The barcode was only partly read. Please scan it again.", "El código de barras se leyó solo en parte. Por favor escanéelo de nuevo." };
        public static readonly string[] TextRescan = { "Rescan", "Volver a escanear" };
        public static readonly string[] TextUPCScan = { "UPC Scan", "Escanear UPC" };
        public static readonly string[] TextFutureBenefits = { "Future Benefits", "Beneficios futuros" };
        public static readonly string[] TextCurrent = { "Current", "Actual" };
        public static readonly string[] TextFuture = { "Future", "Futuro" };
        public static readonly string[] TextUsed = { "Used", "Usado" };
        public static readonly string[] TextNoBenefitsAreAvailable = { "No benefits are available", "No hay beneficios disponibles" };
        public static readonly string[] TextDeviceNotSupportedForCamera = { "This device has no camera that can scan", "Este dispositivo no tiene una cámara que pueda escanear" };
        public static readonly string[] TextNotEligibleImage = { "Not eligible", "No elegible" };
        public static readonly string[] TextEligibleImage = { "Eligible", "Elegible" };
        public static readonly string[] TextBenefitImage = { "Benefit image", "Imagen del beneficio" };
        public static readonly string[] TextLogInWithFacebook = { "Log in with Facebook", "Iniciar sesión con Facebook" };
        public static readonly string[] TextAccessToken = { "Access token", "Token de acceso" };
        public static readonly string[] TextPastAppointment = { "Past", "Pasada" };
        public static readonly string[] TextUpcomingAppointment = { "Upcoming", "Próxima" };
        public static readonly string[] TextYouDontHaveAnyMessages = { "You don't have any messages", "No tiene mensajes" };
        public static readonly string[] TextApprovedBrands = { "Approved brands", "Marcas aprobadas" };
        public static readonly string[] TextChooseDocument = { "Choose a document", "Elegir un documento" };
        public static readonly string[] TextTakePhoto = { "Take a photo", "Tomar una foto" };
        public static readonly string[] TextSubmit = { "Submit", "Enviar" };
        public static readonly string[] TextLastName = { "Last Name", "Apellido" };
        public static readonly string[] TextBirthDate = { "Birth Date", "Fecha de nacimiento" };
        public static readonly string[] TextConfirmPassword = { "Confirm Password", "Confirmar contraseña" };
        public static readonly string[] TextCurrentPassword = { "Current Password", "Contraseña actual" };
        public static readonly string[] TextNewPassword = { "New Password", "Nueva contraseña" };
        public static readonly string[] TextAccountCreated = { "Your account was created. You can log in now.", "Su cuenta fue creada. Ya puede iniciar sesión." };
        public static readonly string[] TextPasswordChanged = { "Your password was changed", "Su contraseña fue cambiada" };
        /// <summary>
        /// These three cover the UPC submission steps: the action, the confirmation and the status
        /// label.
        /// </summary>
        public static readonly string[] TextSubmitUPC = { "Submit UPC", "Enviar UPC" };
        public static readonly string[] TextUPCSubmitted = { "The UPC was sent for review", "El UPC fue enviado para revisión" };
        public static readonly string[] TextUPCReviewStatus = { "Review status", "Estado de la revisión" };

        #endregion
    }
}
