namespace Config
{
    public static partial class BaseConfiguration
    {
        public static readonly string[] TextPastAppointment = { "Past", "Pasada" };
        public static readonly string[] TextUpcomingAppointment = { "Upcoming", "Próxima" };
        public static readonly string[] TextYouDontHaveAnyMessages = { "You don't have any messages", "No tiene mensajes" };
    }
}
