namespace Config
{
    public static partial class BaseConfiguration
    {
        public static readonly string[] TextApprovedBrands = { "Approved brands", "Marcas aprobadas" };
    }
}
