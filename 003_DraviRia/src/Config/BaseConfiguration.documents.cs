namespace Config
{
    public static partial class BaseConfiguration
    {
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
    }
}
