/*
 * Describes one time window, from DatetimeStart to DatetimeStop, for an event code and an optional
 * Trspnr. It carries an Active flag and a nullable RequestSent time that stays null until a value
 * is assigned.
 */
using System;

namespace TransportinfoWebApi.EFModels
{
    public class TiConsignmentEventRefetch
    {
        public int ConsignmenteventrefetchId { get; set; }
        public int? Trspnr { get; set; }
        public string EventCode { get; set; }
        public DateTime DatetimeStart { get; set; }
        public DateTime DatetimeStop { get; set; }
        public DateTime CreatedDate { get; set; }
        public DateTime? ModifiedDate { get; set; }
        public bool Active { get; set; }
        public DateTime? RequestSent { get; set; }
    }
}
