/*
 * Holds a consignment event in a looser form than TiConsignmentEvent: ActorId and every date or
 * time field are strings, so a value is stored exactly as given with no conversion to int or
 * DateTime. Measurements and counts keep their nullable numeric types. Its four child collections
 * mirror those of the valid event, and each child is linked through a nullable
 * ConsignmenteventinvalidId. ReasonText and MovedToValid appear only on this type, and a
 * TiConsignmentEvent can refer back to a row here through its own ConsignmenteventinvalidId.
 */
using System;
using System.Collections.Generic;

namespace TransportinfoWebApi.EFModels
{
    public class TiConsignmentEventInvalid
    {
        /// <summary>
        /// Starts all four collections empty so children can be added at once; as in
        /// TiConsignmentEvent, the HashSets compare children by reference.
        /// </summary>
        public TiConsignmentEventInvalid()
        {
            TiConsignmentEventEquipmentUnitInvalid = new HashSet<TiConsignmentEventEquipmentUnitInvalid>();
            TiConsignmentEventFreeTextInvalid = new HashSet<TiConsignmentEventFreeTextInvalid>();
            TiConsignmentEventTransportEquipmentInvalid = new HashSet<TiConsignmentEventTransportEquipmentInvalid>();
            TiConsignmentEventUserInvalid = new HashSet<TiConsignmentEventUserInvalid>();
        }

        public int ConsignmenteventinvalidId { get; set; }
        public int? ApplicationareaId { get; set; }
        /// <summary>
        /// This is a string where TiConsignmentEvent uses an int, so any text fits here, including
        /// an empty or non-numeric value. A value carried over to TiConsignmentEvent.ActorId must
        /// first parse as an int.
        /// </summary>
        public string ActorId { get; set; }
        public string AdvisePlacement { get; set; }
        public string ChargeAmount { get; set; }
        public string ChargeAmountCurrency { get; set; }
        public string CodAmount { get; set; }
        public string CodAmountCurrency { get; set; }
        public string ConsolidationKey { get; set; }
        public string PartnerRegistrationId { get; set; }
        public string PartnerRegistrationIdqualifier { get; set; }
        public string PartnerVatIdcountry { get; set; }
        /// <summary>
        /// From here through LastModifiedTimestamp, and for the Ext delivery date and times below,
        /// times are raw strings whose format this type never checks. Each must convert to
        /// DateTime? to fill the matching TiConsignmentEvent field.
        /// </summary>
        public string PartnerIdExpiryDate { get; set; }
        public string EventAdjustedTimestamp { get; set; }
        public string EventCreatedTimestamp { get; set; }
        public string EventCode { get; set; }
        public string EventCreator { get; set; }
        public string EventCreatorId { get; set; }
        public string EventDescription { get; set; }
        public string EventId { get; set; }
        public string EventTimestamp { get; set; }
        public string LastModifiedTimestamp { get; set; }
        public string MdmCousId { get; set; }
        public string ReasonCode { get; set; }
        public decimal? Height { get; set; }
        public decimal? ObservedHeight { get; set; }
        public decimal? Length { get; set; }
        public decimal? ObservedLength { get; set; }
        public decimal? Width { get; set; }
        public decimal? ObservedWidth { get; set; }
        public decimal? GrossWeight { get; set; }
        public decimal? ObservedGrossWeight { get; set; }
        public decimal? LoadingMetres { get; set; }
        public decimal? ObservedLoadingMetres { get; set; }
        public int? NumberOfPackages { get; set; }
        public int? NumberOfPieces { get; set; }
        public int? NumberOfPalletPlaces { get; set; }
        public decimal? Volume { get; set; }
        public decimal? ObservedVolume { get; set; }
        public string OrderId { get; set; }
        public string PackageId { get; set; }
        public string TourId { get; set; }
        public string RelatedObjectId { get; set; }
        public string RelatedObjectIdtype { get; set; }
        public string RelatedObjectType { get; set; }
        public string Remark { get; set; }
        public string TreqEquipmentType { get; set; }
        public string TreqEquipmentId { get; set; }
        public string ExtAdviceAgreementType { get; set; }
        public string ExtAgreedDeliveryDate { get; set; }
        public string ExtDeliveryInstructions { get; set; }
        public string ExtDeliveryTimeFrom { get; set; }
        public string ExtDeliveryTimeTo { get; set; }
        public string ExtPlacementOnTruck { get; set; }
        public string ExtPlacementInTerminal { get; set; }
        public string ExtPrintedName { get; set; }
        public string ExtTripId { get; set; }
        /// <summary>
        /// Unlike the text timestamps, CreatedDate is a typed non-nullable DateTime and is
        /// DateTime.MinValue when never set.
        /// </summary>
        public DateTime CreatedDate { get; set; }
        public string ReasonText { get; set; }
        public bool? Refetch { get; set; }
        /// <summary>
        /// Nullable, so besides true and false a row can hold no value at all.
        /// </summary>
        public bool? MovedToValid { get; set; }

        public virtual ICollection<TiConsignmentEventEquipmentUnitInvalid> TiConsignmentEventEquipmentUnitInvalid { get; set; }
        public virtual ICollection<TiConsignmentEventFreeTextInvalid> TiConsignmentEventFreeTextInvalid { get; set; }
        public virtual ICollection<TiConsignmentEventTransportEquipmentInvalid> TiConsignmentEventTransportEquipmentInvalid { get; set; }
        public virtual ICollection<TiConsignmentEventUserInvalid> TiConsignmentEventUserInvalid { get; set; }
    }
}
