namespace Config
{
    /// <summary>
    /// Texts of the Facebook page and the EBT card page.
    /// </summary>
    public static partial class BaseConfiguration
    {
        public static readonly string[] TextLogInWithFacebook = { "Log in with Facebook", "Iniciar sesión con Facebook" };
        public static readonly string[] TextAccessToken = { "Access token", "Token de acceso" };
        public static readonly string[] TextAddEBTCard = { "Add EBT card", "Agregar tarjeta EBT" };
        public static readonly string[] TextNickname = { "Nickname", "Apodo" };
        public static readonly string[] TextVerificationCode = { "Verification code", "Código de verificación" };
        public static readonly string[] TextVerifyCode = { "Verify code", "Verificar código" };
        public static readonly string[] TextResendCode = { "Resend code", "Reenviar código" };
        public static readonly string[] TextRenameCard = { "Rename card", "Cambiar el apodo" };
        public static readonly string[] TextVerifyAccount = { "Verify account", "Verificar cuenta" };
        public static readonly string[] TextAccountVerified = { "Your account is verified", "Su cuenta está verificada" };
    }
}
