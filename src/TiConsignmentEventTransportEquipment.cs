/*
 * Holds one transport equipment type and identifier for a TiConsignmentEvent, linked through the
 * nullable ConsignmenteventId and the Consignmentevent navigation.
 */
namespace TransportinfoWebApi.EFModels
{
    public class TiConsignmentEventTransportEquipment
    {
        public int TransportequipmentId { get; set; }
        public int? ConsignmenteventId { get; set; }
        public string EquipmentType { get; set; }
        public string EquipmentId { get; set; }

        public virtual TiConsignmentEvent Consignmentevent { get; set; }
    }
}
