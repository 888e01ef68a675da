/*
 * Holds one consignment event as one row: actor, amounts, partner identity, timestamps, declared
 * and observed measurements, order and tour references and delivery details. Four child
 * collections hang off it, each child pointing back through a nullable ConsignmenteventId and a
 * Consignmentevent navigation. Amounts and currencies are kept as text, while times, measurements
 * and counts are typed and nullable, so an absent value stays null. TiConsignmentEventInvalid
 * carries the same fields in looser types, and ConsignmenteventinvalidId can point a row at one of
 * those.
 */
using System;
using System.Collections.Generic;

namespace TransportinfoWebApi.EFModels
{
    public class TiConsignmentEvent
    {
        /// <summary>
        /// Starts every collection empty rather than null, so children can be added to a new event
        /// straight away. The child types don't override Equals, so each HashSet compares by
        /// reference: adding the same child object twice keeps one entry, while two distinct
        /// objects with equal fields are both kept.
        /// </summary>
        public TiConsignmentEvent()
        {
            TiConsignmentEventEquipmentUnit = new HashSet<TiConsignmentEventEquipmentUnit>();
            TiConsignmentEventFreeText = new HashSet<TiConsignmentEventFreeText>();
            TiConsignmentEventTransportEquipment = new HashSet<TiConsignmentEventTransportEquipment>();
            TiConsignmentEventUser = new HashSet<TiConsignmentEventUser>();
        }

        public int ConsignmenteventId { get; set; }
        public int? ApplicationareaId { get; set; }
        /// <summary>
        /// ActorId is a non-nullable int, so an unset actor reads as 0, unlike the nullable
        /// ApplicationareaId above it.
        /// </summary>
        public int ActorId { get; set; }
        public string AdvisePlacement { get; set; }
        public string ChargeAmount { get; set; }
        public string ChargeAmountCurrency { get; set; }
        public string CodAmount { get; set; }
        public string CodAmountCurrency { get; set; }
        public string ConsolidationKey { get; set; }
        public string PartnerRegistrationId { get; set; }
        public string PartnerRegistrationIdqualifier { get; set; }
        public string PartnerVatIdcountry { get; set; }
        public DateTime? PartnerIdExpiryDate { get; set; }
        public DateTime? EventAdjustedTimestamp { get; set; }
        public DateTime? EventCreatedTimestamp { get; set; }
        public string EventCode { get; set; }
        public string EventCreator { get; set; }
        public string EventCreatorId { get; set; }
        public string EventDescription { get; set; }
        public string EventId { get; set; }
        public DateTime? EventTimestamp { get; set; }
        public DateTime? LastModifiedTimestamp { get; set; }
        public string MdmCousId { get; set; }
        public string ReasonCode { get; set; }
        /// <summary>
        /// Each measure comes as a declared value and an Observed value, and each is nullable on
        /// its own, so either can be missing without the other.
        /// </summary>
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
        public DateTime? ExtAgreedDeliveryDate { get; set; }
        public string ExtDeliveryInstructions { get; set; }
        public DateTime? ExtDeliveryTimeFrom { get; set; }
        public DateTime? ExtDeliveryTimeTo { get; set; }
        public string ExtPlacementOnTruck { get; set; }
        public string ExtPlacementInTerminal { get; set; }
        public string ExtPrintedName { get; set; }
        public string ExtTripId { get; set; }
        /// <summary>
        /// CreatedDate is not nullable, so an instance that never sets it carries
        /// DateTime.MinValue.
        /// </summary>
        public DateTime CreatedDate { get; set; }
        public bool? Exported { get; set; }
        public int? ExistingTransportinfoId { get; set; }
        public bool? Refetch { get; set; }
        public int? ConsignmenteventinvalidId { get; set; }

        /// <summary>
        /// The navigation collections are virtual so EF Core can substitute proxy subclasses if
        /// lazy loading through proxies is turned on.
        /// </summary>
        public virtual ICollection<TiConsignmentEventEquipmentUnit> TiConsignmentEventEquipmentUnit { get; set; }
        public virtual ICollection<TiConsignmentEventFreeText> TiConsignmentEventFreeText { get; set; }
        public virtual ICollection<TiConsignmentEventTransportEquipment> TiConsignmentEventTransportEquipment { get; set; }
        public virtual ICollection<TiConsignmentEventUser> TiConsignmentEventUser { get; set; }
    }
}
