/*
 * Same shape as TiConsignmentEventTransportEquipment, but each item belongs to a
 * TiConsignmentEventInvalid through the nullable ConsignmenteventinvalidId and its navigation.
 */
namespace TransportinfoWebApi.EFModels
{
    public class TiConsignmentEventTransportEquipmentInvalid
    {
        public int TransportequipmentinvalidId { get; set; }
        public int? ConsignmenteventinvalidId { get; set; }
        public string EquipmentType { get; set; }
        public string EquipmentId { get; set; }

        public virtual TiConsignmentEventInvalid Consignmenteventinvalid { get; set; }
    }
}
