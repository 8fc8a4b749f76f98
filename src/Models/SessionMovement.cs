using System;
using System.ComponentModel;

namespace TelerikMvcApplication1.Models
{
    /// <summary>
    /// A movement as the session list holds it: the severity, status and types are given by their
    /// labels, and COLOR is its alert colour on the dashboard.
    /// </summary>
    [Serializable()]
    public class Movement
    {
        [DisplayName("Reference")]
        public String REFERENCE { get; set; }

        [DisplayName("Title")]
        public String TITLE { get; set; }

        [DisplayName("Severity")]
        public String SEVERITY_CODE { get; set; }

        [DisplayName("Status")]
        public String STATUS_CODE { get; set; }

        [DisplayName("Type")]
        public String TYPE_CODE { get; set; }

        [DisplayName("Signalisation type")]
        public String TYPE_CODE_SIG { get; set; }

        [DisplayName("In charge")]
        public String IN_CHARGE { get; set; }

        public DateTime? REQUEST_DATE { get; set; }

        public DateTime? PROCESSING_DATE { get; set; }

        public DateTime? DELIVERY_DATE { get; set; }

        public DateTime? CLOSING_DATE { get; set; }

        public int STATUS_LEVEL { get; set; }

        public String COLOR { get; set; }
    }
}
