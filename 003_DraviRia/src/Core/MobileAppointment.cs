using Xamarin.Forms;

namespace Core
{
    /// <summary>
    /// One appointment. AppointmentDateType "P" = past; AppointmentMethod "1" in person, "2" phone,
    /// "3" video; DocsToBring uses a literal "\n" between lines and "&lt;name&gt;" for the client.
    /// </summary>
    public class MobileAppointment
    {
        public string ClientName { get; set; }
        public string Clinic { get; set; }
        public string ClinicAddress { get; set; }
        public string ClinicAddress2 { get; set; }
        public string ClinicPhoneNumber { get; set; }
        public string AppointmentDate { get; set; }
        public string AppointmentDateType { get; set; }
        public string AppointmentMethod { get; set; }
        public string DocsToBring { get; set; }

        // Display state set by the appointments page.
        public string PastApp { get; set; }
        public Color BorderColorFrameAppoint { get; set; }
        public Color BackgroundFrameAppoint { get; set; }
        public Color TextColor { get; set; }
        public int AppointmentFontSize { get; set; }
        public int AppointmentFontSize2 { get; set; }
        public int CornerRadius { get; set; }
        public double BorderWidthApp2 { get; set; }
    }
}
