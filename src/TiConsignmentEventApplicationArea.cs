/*
 * Holds one application-area record of control values (sender, receiver, running number, country,
 * subset code), with its creation time kept both as a long and as a DateTime. TiConsignmentEvent
 * and TiConsignmentEventInvalid hold its ApplicationareaId as a nullable plain int with no
 * navigation property.
 */
using System;

namespace TransportinfoWebApi.EFModels
{
    public class TiConsignmentEventApplicationArea
    {
        public int ApplicationareaId { get; set; }
        public string Confirmation { get; set; }
        public string ControlCountryCode { get; set; }
        public long? ControlCreatedTs { get; set; }
        public DateTime? ControlCreatedDt { get; set; }
        public string ControlReceiver { get; set; }
        public string ControlRunningNumber { get; set; }
        public string ControlSender { get; set; }
        public string ControlSubSetCode { get; set; }
        public string ControlAdditionalInformation { get; set; }
        public string RemoteSystemStatistics { get; set; }
        public DateTime CreatedDate { get; set; }
        public bool? Refetch { get; set; }
    }
}
