/*
 * Same shape as TiConsignmentEventEquipmentUnit, but owned by a TiConsignmentEventInvalid through
 * the nullable ConsignmenteventinvalidId and its Consignmenteventinvalid navigation.
 */
namespace TransportinfoWebApi.EFModels
{
    public class TiConsignmentEventEquipmentUnitInvalid
    {
        public int EquipmentunitinvalidId { get; set; }
        public int? ConsignmenteventinvalidId { get; set; }
        public string EquipmentType { get; set; }
        public string NoOfUnit { get; set; }

        public virtual TiConsignmentEventInvalid Consignmenteventinvalid { get; set; }
    }
}
