namespace Config
{
    public static partial class BaseConfiguration
    {
        public static readonly string[] TextSubmitUPC = { "Submit UPC", "Enviar UPC" };
        public static readonly string[] TextUPCSubmitted = { "The UPC was sent for review", "El UPC fue enviado para revisión" };
        public static readonly string[] TextUPCReviewStatus = { "Review status", "Estado de la revisión" };
    }
}
