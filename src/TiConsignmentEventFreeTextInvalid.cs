/*
 * Same shape as TiConsignmentEventFreeText, but each text line belongs to a
 * TiConsignmentEventInvalid through the nullable ConsignmenteventinvalidId and its navigation.
 */
namespace TransportinfoWebApi.EFModels
{
    public class TiConsignmentEventFreeTextInvalid
    {
        public int FreetextinvalidId { get; set; }
        public int? ConsignmenteventinvalidId { get; set; }
        public int? LineId { get; set; }
        public string Text { get; set; }
        public string Language { get; set; }

        public virtual TiConsignmentEventInvalid Consignmenteventinvalid { get; set; }
    }
}
