/*
 * Holds one equipment type and its unit count, stored as text, for a TiConsignmentEvent linked
 * through the nullable ConsignmenteventId.
 */
namespace TransportinfoWebApi.EFModels
{
    public class TiConsignmentEventEquipmentUnit
    {
        public int EquipmentunitId { get; set; }
        public int? ConsignmenteventId { get; set; }
        public string EquipmentType { get; set; }
        public string NoOfUnit { get; set; }

        public virtual TiConsignmentEvent Consignmentevent { get; set; }
    }
}
