/*
 * Holds one line of free text with its language for a TiConsignmentEvent; both LineId and the
 * parent link ConsignmenteventId may be null.
 */
namespace TransportinfoWebApi.EFModels
{
    public class TiConsignmentEventFreeText
    {
        public int FreetextId { get; set; }
        public int? ConsignmenteventId { get; set; }
        public int? LineId { get; set; }
        public string Text { get; set; }
        public string Language { get; set; }

        public virtual TiConsignmentEvent Consignmentevent { get; set; }
    }
}
