/*
 * Maps a set of consignment-event tables in SQL Server onto EF Core entities. Each DbSet exposes
 * one table, and OnModelCreating fixes its key, column names, SQL types, text lengths and foreign
 * keys. The tables come in pairs: a typed valid side and an Invalid side whose text columns are
 * mostly wider and whose event timestamps are stored as text. Child tables for equipment units,
 * free text, transport equipment and users hang off either the event or the invalid event by
 * foreign key. A context gets its connection from injected options or, with the parameterless
 * constructor, from a static string that SetConString must store before the context first reaches
 * the database.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata;

namespace TransportinfoWebApi.EFModels
{
    /// <summary>
    /// EF Core builds the model from OnModelCreating once per context type and caches it. Every
    /// instance therefore shares the same mappings, whichever constructor made it; only the
    /// connection settings differ between instances.
    /// </summary>
    public class WebKuskContext : DbContext
    {
        /// <summary>
        /// Shared by every instance in the process because it is static. One SetConString call
        /// covers all contexts made with the parameterless constructor, and a later call changes
        /// the string for any context that has not yet been configured.
        /// </summary>
        private static string conStr;
        /// <summary>
        /// Leaves the options empty, so OnConfiguring falls back to SQL Server with conStr.
        /// SetConString has to run before an instance made this way first queries or saves.
        /// </summary>
        public WebKuskContext()
        {
        }

        /// <summary>
        /// Takes options built elsewhere, for example by dependency injection. When those options
        /// already name a provider, IsConfigured is true and OnConfiguring never reads conStr.
        /// </summary>
        public WebKuskContext(DbContextOptions<WebKuskContext> options)
            : base(options)
        {
        }

        /// <summary>
        /// Parent table of the valid side. Equipment units, free texts, transport equipment and
        /// users refer to its key through consignmentevent_id, as configured in OnModelCreating.
        /// The sets are virtual, so a derived context can override them.
        /// </summary>
        public virtual DbSet<TiConsignmentEvent> TiConsignmentEvent { get; set; }
        /// <summary>
        /// Application areas are keyed by applicationarea_id, the same column name the event and
        /// invalid event carry. No relationship between those tables is set up in OnModelCreating,
        /// so EF Core enforces no link between them.
        /// </summary>
        public virtual DbSet<TiConsignmentEventApplicationArea> TiConsignmentEventApplicationArea { get; set; }
        public virtual DbSet<TiConsignmentEventEquipmentUnit> TiConsignmentEventEquipmentUnit { get; set; }
        /// <summary>
        /// Each Invalid set mirrors a valid one, mostly with wider columns. Its rows point at
        /// TiConsignmentEventInvalid through consignmenteventinvalid_id rather than at
        /// TiConsignmentEvent through consignmentevent_id.
        /// </summary>
        public virtual DbSet<TiConsignmentEventEquipmentUnitInvalid> TiConsignmentEventEquipmentUnitInvalid { get; set; }
        public virtual DbSet<TiConsignmentEventFreeText> TiConsignmentEventFreeText { get; set; }
        public virtual DbSet<TiConsignmentEventFreeTextInvalid> TiConsignmentEventFreeTextInvalid { get; set; }
        public virtual DbSet<TiConsignmentEventInvalid> TiConsignmentEventInvalid { get; set; }
        /// <summary>
        /// Refetch rows stand alone in this model. No foreign key or navigation ties them to an
        /// event table.
        /// </summary>
        public virtual DbSet<TiConsignmentEventRefetch> TiConsignmentEventRefetch { get; set; }
        public virtual DbSet<TiConsignmentEventTransportEquipment> TiConsignmentEventTransportEquipment { get; set; }
        public virtual DbSet<TiConsignmentEventTransportEquipmentInvalid> TiConsignmentEventTransportEquipmentInvalid { get; set; }
        public virtual DbSet<TiConsignmentEventUser> TiConsignmentEventUser { get; set; }
        public virtual DbSet<TiConsignmentEventUserInvalid> TiConsignmentEventUserInvalid { get; set; }

        protected override void OnModelCreating(ModelBuilder modelBuilder)
        {
            // Valid event mapping. Strings become varchar with the given lengths, timestamps
            // become SQL Server datetime and measurements become decimal(18, 2). Because
            // IsUnicode(false) yields varchar, characters outside the database code page can be
            // replaced on write.
            modelBuilder.Entity<TiConsignmentEvent>(entity =>
            {
                // The key must be named explicitly here. EF Core's convention only finds Id or
                // TiConsignmentEventId, so without this line the entity would have no key and
                // building the model would fail.
                entity.HasKey(e => e.ConsignmenteventId);

                // Column names are spelled out because the database uses names such as
                // consignmentevent_id. Without HasColumnName, EF Core would look for a column
                // named after the property, ConsignmenteventId, which differs by the underscore.
                entity.Property(e => e.ConsignmenteventId).HasColumnName("consignmentevent_id");

                // actorID is given no length or type here, so it takes EF Core's default SQL type
                // for the property. The invalid table stores the same column as varchar(100).
                entity.Property(e => e.ActorId).HasColumnName("actorID");

                // EF Core does not shorten text that exceeds HasMaxLength. A 51-character value
                // here makes SQL Server reject the statement with a truncation error, and
                // SaveChanges fails for the whole batch.
                entity.Property(e => e.AdvisePlacement)
                    .HasColumnName("advisePlacement")
                    .HasMaxLength(50)
                    .IsUnicode(false);

                entity.Property(e => e.ApplicationareaId).HasColumnName("applicationarea_id");

                // Amounts are text of up to 20 characters, not decimals. Sorting or comparing them
                // in SQL compares strings, so '100' orders before '20'.
                entity.Property(e => e.ChargeAmount)
                    .HasColumnName("chargeAmount")
                    .HasMaxLength(20)
                    .IsUnicode(false);

                // A currency code of at most 4 characters. The invalid table allows 100 for the
                // same column.
                entity.Property(e => e.ChargeAmountCurrency)
                    .HasColumnName("chargeAmountCurrency")
                    .HasMaxLength(4)
                    .IsUnicode(false);

                entity.Property(e => e.CodAmount)
                    .HasColumnName("codAmount")
                    .HasMaxLength(20)
                    .IsUnicode(false);

                entity.Property(e => e.CodAmountCurrency)
                    .HasColumnName("codAmountCurrency")
                    .HasMaxLength(4)
                    .IsUnicode(false);

                // The id of an invalid event, held on the valid row. It is mapped as a plain
                // column; no HasOne in this method ties it to TiConsignmentEventInvalid, so no
                // constraint is modelled for it.
                entity.Property(e => e.ConsignmenteventinvalidId).HasColumnName("consignmenteventinvalid_id");

                entity.Property(e => e.ConsolidationKey)
                    .HasColumnName("consolidationKey")
                    .HasMaxLength(50)
                    .IsUnicode(false);

                // SQL Server datetime has a resolution of about 1/300 second, so a written
                // DateTime can come back changed. For example, .001 s is stored as .000 s.
                // DateTime.MinValue lies below the datetime range and fails on save.
                entity.Property(e => e.CreatedDate)
                    .HasColumnName("created_date")
                    .HasColumnType("datetime");

                // The same datetime rounding applies to every timestamp of this entity. An
                // equality check between a stored value and an in-memory DateTime can therefore
                // miss by a few milliseconds.
                entity.Property(e => e.EventAdjustedTimestamp)
                    .HasColumnName("eventAdjustedTimestamp")
                    .HasColumnType("datetime");

                // eventCode allows 10 characters here, matching event_code in the refetch table,
                // while the invalid table allows 100.
                entity.Property(e => e.EventCode)
                    .HasColumnName("eventCode")
                    .HasMaxLength(10)
                    .IsUnicode(false);

                entity.Property(e => e.EventCreatedTimestamp)
                    .HasColumnName("eventCreatedTimestamp")
                    .HasColumnType("datetime");

                entity.Property(e => e.EventCreator)
                    .HasColumnName("eventCreator")
                    .HasMaxLength(20)
                    .IsUnicode(false);

                entity.Property(e => e.EventCreatorId)
                    .HasColumnName("eventCreatorID")
                    .HasMaxLength(50)
                    .IsUnicode(false);

                entity.Property(e => e.EventDescription)
                    .HasColumnName("eventDescription")
                    .HasMaxLength(50)
                    .IsUnicode(false);

                entity.Property(e => e.EventId)
                    .HasColumnName("eventID")
                    .HasMaxLength(50)
                    .IsUnicode(false);

                entity.Property(e => e.EventTimestamp)
                    .HasColumnName("eventTimestamp")
                    .HasColumnType("datetime");

                // existing_transportinfo_id and exported are mapped by name only. Their SQL types
                // follow the property types.
                entity.Property(e => e.ExistingTransportinfoId).HasColumnName("existing_transportinfo_id");

                entity.Property(e => e.Exported).HasColumnName("exported");

                entity.Property(e => e.ExtAdviceAgreementType)
                    .HasColumnName("ext_adviceAgreementType")
                    .HasMaxLength(50)
                    .IsUnicode(false);

                entity.Property(e => e.ExtAgreedDeliveryDate)
                    .HasColumnName("ext_agreedDeliveryDate")
                    .HasColumnType("datetime");

                entity.Property(e => e.ExtDeliveryInstructions)
                    .HasColumnName("ext_deliveryInstructions")
                    .HasMaxLength(50)
                    .IsUnicode(false);

                entity.Property(e => e.ExtDeliveryTimeFrom)
                    .HasColumnName("ext_deliveryTimeFrom")
                    .HasColumnType("datetime");

                entity.Property(e => e.ExtDeliveryTimeTo)
                    .HasColumnName("ext_deliveryTimeTo")
                    .HasColumnType("datetime");

                entity.Property(e => e.ExtPlacementInTerminal)
                    .HasColumnName("ext_placementInTerminal")
                    .HasMaxLength(10)
                    .IsUnicode(false);

                entity.Property(e => e.ExtPlacementOnTruck)
                    .HasColumnName("ext_placementOnTruck")
                    .HasMaxLength(10)
                    .IsUnicode(false);

                entity.Property(e => e.ExtPrintedName)
                    .HasColumnName("ext_printedName")
                    .HasMaxLength(100)
                    .IsUnicode(false);

                entity.Property(e => e.ExtTripId)
                    .HasColumnName("ext_tripId")
                    .HasMaxLength(20)
                    .IsUnicode(false);

                // decimal(18, 2) keeps two digits after the point and at most 16 before it. A
                // value such as 1234.567 is stored with two decimals, and a value of 10^16 or more
                // cannot be stored at all.
                entity.Property(e => e.GrossWeight)
                    .HasColumnName("grossWeight")
                    .HasColumnType("decimal(18, 2)");

                entity.Property(e => e.Height)
                    .HasColumnName("height")
                    .HasColumnType("decimal(18, 2)");

                entity.Property(e => e.LastModifiedTimestamp)
                    .HasColumnName("lastModifiedTimestamp")
                    .HasColumnType("datetime");

                entity.Property(e => e.Length)
                    .HasColumnName("length")
                    .HasColumnType("decimal(18, 2)");

                entity.Property(e => e.LoadingMetres)
                    .HasColumnName("loadingMetres")
                    .HasColumnType("decimal(18, 2)");

                entity.Property(e => e.MdmCousId)
                    .HasColumnName("mdmCousId")
                    .HasMaxLength(20)
                    .IsUnicode(false);

                // The counts carry no type configuration, so each column follows the default for
                // its property type.
                entity.Property(e => e.NumberOfPackages).HasColumnName("numberOfPackages");

                entity.Property(e => e.NumberOfPalletPlaces).HasColumnName("numberOfPalletPlaces");

                entity.Property(e => e.NumberOfPieces).HasColumnName("numberOfPieces");

                // The observed measurements repeat the declared measurements above with the same
                // decimal(18, 2) type and scale. Pairs such as grossWeight and observedGrossWeight
                // hold values of identical precision.
                entity.Property(e => e.ObservedGrossWeight)
                    .HasColumnName("observedGrossWeight")
                    .HasColumnType("decimal(18, 2)");

                entity.Property(e => e.ObservedHeight)
                    .HasColumnName("observedHeight")
                    .HasColumnType("decimal(18, 2)");

                entity.Property(e => e.ObservedLength)
                    .HasColumnName("observedLength")
                    .HasColumnType("decimal(18, 2)");

                entity.Property(e => e.ObservedLoadingMetres)
                    .HasColumnName("observedLoadingMetres")
                    .HasColumnType("decimal(18, 2)");

                entity.Property(e => e.ObservedVolume)
                    .HasColumnName("observedVolume")
                    .HasColumnType("decimal(18, 2)");

                entity.Property(e => e.ObservedWidth)
                    .HasColumnName("observedWidth")
                    .HasColumnType("decimal(18, 2)");

                // orderID and packageID are limited to 50 characters here, against 100 on the
                // invalid side. A row that fits the invalid table can still be too long for this
                // one.
                entity.Property(e => e.OrderId)
                    .HasColumnName("orderID")
                    .HasMaxLength(50)
                    .IsUnicode(false);

                entity.Property(e => e.PackageId)
                    .HasColumnName("packageID")
                    .HasMaxLength(50)
                    .IsUnicode(false);

                // partner_idExpiryDate is datetime here but text in the invalid table. A value
                // copied from an invalid row has to be parsed into a DateTime before it fits this
                // column.
                entity.Property(e => e.PartnerIdExpiryDate)
                    .HasColumnName("partner_idExpiryDate")
                    .HasColumnType("datetime");

                entity.Property(e => e.PartnerRegistrationId)
                    .HasColumnName("partner_registrationID")
                    .HasMaxLength(50)
                    .IsUnicode(false);

                entity.Property(e => e.PartnerRegistrationIdqualifier)
                    .HasColumnName("partner_registrationIDQualifier")
                    .HasMaxLength(50)
                    .IsUnicode(false);

                entity.Property(e => e.PartnerVatIdcountry)
                    .HasColumnName("partner_vatIDCountry")
                    .HasMaxLength(50)
                    .IsUnicode(false);

                // reasonCode allows 40 characters. The invalid table allows 100 and adds a
                // separate reasonText column that this table lacks.
                entity.Property(e => e.ReasonCode)
                    .HasColumnName("reasonCode")
                    .HasMaxLength(40)
                    .IsUnicode(false);

                // refetch is mapped by name only. The application area and invalid event tables
                // map a column of the same name, but this model keeps no link between those
                // values.
                entity.Property(e => e.Refetch).HasColumnName("refetch");

                entity.Property(e => e.RelatedObjectId)
                    .HasColumnName("relatedObjectID")
                    .HasMaxLength(20)
                    .IsUnicode(false);

                entity.Property(e => e.RelatedObjectIdtype)
                    .HasColumnName("relatedObjectIDType")
                    .HasMaxLength(20)
                    .IsUnicode(false);

                entity.Property(e => e.RelatedObjectType)
                    .HasColumnName("relatedObjectType")
                    .HasMaxLength(20)
                    .IsUnicode(false);

                entity.Property(e => e.Remark)
                    .HasColumnName("remark")
                    .HasMaxLength(100)
                    .IsUnicode(false);

                // tourID holds at most 10 characters; the treq_ columns below allow 20.
                entity.Property(e => e.TourId)
                    .HasColumnName("tourID")
                    .HasMaxLength(10)
                    .IsUnicode(false);

                entity.Property(e => e.TreqEquipmentId)
                    .HasColumnName("treq_equipmentId")
                    .HasMaxLength(20)
                    .IsUnicode(false);

                entity.Property(e => e.TreqEquipmentType)
                    .HasColumnName("treq_equipmentType")
                    .HasMaxLength(20)
                    .IsUnicode(false);

                entity.Property(e => e.Volume)
                    .HasColumnName("volume")
                    .HasColumnType("decimal(18, 2)");

                entity.Property(e => e.Width)
                    .HasColumnName("width")
                    .HasColumnType("decimal(18, 2)");
            });

            // Application area mapping: a table keyed on applicationarea_id, with control_ columns
            // for sender, receiver, running number and subset code.
            modelBuilder.Entity<TiConsignmentEventApplicationArea>(entity =>
            {
                entity.HasKey(e => e.ApplicationareaId);

                entity.Property(e => e.ApplicationareaId).HasColumnName("applicationarea_id");

                entity.Property(e => e.Confirmation)
                    .HasColumnName("confirmation")
                    .HasMaxLength(30)
                    .IsUnicode(false);

                entity.Property(e => e.ControlAdditionalInformation)
                    .HasColumnName("controlAdditionalInformation")
                    .HasMaxLength(100)
                    .IsUnicode(false);

                entity.Property(e => e.ControlCountryCode)
                    .HasColumnName("control_countryCode")
                    .HasMaxLength(4)
                    .IsUnicode(false);

                entity.Property(e => e.ControlCreatedDt)
                    .HasColumnName("control_createdDt")
                    .HasColumnType("datetime");

                // control_createdTs has no configured type, while control_createdDt above is
                // datetime. The two are stored independently, and nothing in this model keeps them
                // consistent.
                entity.Property(e => e.ControlCreatedTs).HasColumnName("control_createdTs");

                entity.Property(e => e.ControlReceiver)
                    .HasColumnName("control_receiver")
                    .HasMaxLength(10)
                    .IsUnicode(false);

                entity.Property(e => e.ControlRunningNumber)
                    .HasColumnName("control_runningNumber")
                    .HasMaxLength(50)
                    .IsUnicode(false);

                entity.Property(e => e.ControlSender)
                    .HasColumnName("control_sender")
                    .HasMaxLength(10)
                    .IsUnicode(false);

                entity.Property(e => e.ControlSubSetCode)
                    .HasColumnName("control_subSetCode")
                    .HasMaxLength(30)
                    .IsUnicode(false);

                entity.Property(e => e.CreatedDate)
                    .HasColumnName("created_date")
                    .HasColumnType("datetime");

                entity.Property(e => e.Refetch).HasColumnName("refetch");

                entity.Property(e => e.RemoteSystemStatistics)
                    .HasColumnName("remoteSystemStatistics")
                    .HasMaxLength(100)
                    .IsUnicode(false);
            });

            // Equipment units belong to one valid event. Their id comes from equipmentunit_id, and
            // consignmentevent_id links them to the parent.
            modelBuilder.Entity<TiConsignmentEventEquipmentUnit>(entity =>
            {
                entity.HasKey(e => e.EquipmentunitId);

                entity.Property(e => e.EquipmentunitId).HasColumnName("equipmentunit_id");

                entity.Property(e => e.ConsignmenteventId).HasColumnName("consignmentevent_id");

                entity.Property(e => e.EquipmentType)
                    .HasColumnName("equipmentType")
                    .HasMaxLength(50)
                    .IsUnicode(false);

                // noOfUnit is text of up to 6 characters, not a number. Values are compared as
                // strings, so '10' orders before '9'.
                entity.Property(e => e.NoOfUnit)
                    .HasColumnName("noOfUnit")
                    .HasMaxLength(6)
                    .IsUnicode(false);

                // Each unit has one event, and the event's TiConsignmentEventEquipmentUnit
                // collection lists its units. No OnDelete is set, so deleting an event follows EF
                // Core's default for the foreign key's nullability. HasConstraintName replaces EF
                // Core's generated constraint name with this one.
                entity.HasOne(d => d.Consignmentevent)
                    .WithMany(p => p.TiConsignmentEventEquipmentUnit)
                    .HasForeignKey(d => d.ConsignmenteventId)
                    .HasConstraintName("FK_TiConsignmentEventEquipmentUnit_consignmentevent");
            });

            // Invalid equipment units allow 100 characters for equipmentType and noOfUnit, against
            // 50 and 6 on the valid side. They link to the invalid event instead of the valid one.
            modelBuilder.Entity<TiConsignmentEventEquipmentUnitInvalid>(entity =>
            {
                entity.HasKey(e => e.EquipmentunitinvalidId);

                entity.Property(e => e.EquipmentunitinvalidId).HasColumnName("equipmentunitinvalid_id");

                entity.Property(e => e.ConsignmenteventinvalidId).HasColumnName("consignmenteventinvalid_id");

                entity.Property(e => e.EquipmentType)
                    .HasColumnName("equipmentType")
                    .HasMaxLength(100)
                    .IsUnicode(false);

                entity.Property(e => e.NoOfUnit)
                    .HasColumnName("noOfUnit")
                    .HasMaxLength(100)
                    .IsUnicode(false);

                entity.HasOne(d => d.Consignmenteventinvalid)
                    .WithMany(p => p.TiConsignmentEventEquipmentUnitInvalid)
                    .HasForeignKey(d => d.ConsignmenteventinvalidId)
                    .HasConstraintName("FK_TiConsignmentEventEquipmentUnitInvalid_consignmenteventinvalid");
            });

            // Free-text lines of a valid event. Text is capped at 120 characters and language at
            // 6, while the invalid table allows 500 and 100.
            modelBuilder.Entity<TiConsignmentEventFreeText>(entity =>
            {
                entity.HasKey(e => e.FreetextId);

                entity.Property(e => e.FreetextId).HasColumnName("freetext_id");

                entity.Property(e => e.ConsignmenteventId).HasColumnName("consignmentevent_id");

                entity.Property(e => e.Language)
                    .HasColumnName("language")
                    .HasMaxLength(6)
                    .IsUnicode(false);

                // lineID is mapped by name only. No unique index over event and line is configured
                // in this model, so two lines of one event can share a number as far as EF Core is
                // concerned.
                entity.Property(e => e.LineId).HasColumnName("lineID");

                entity.Property(e => e.Text)
                    .HasColumnName("text")
                    .HasMaxLength(120)
                    .IsUnicode(false);

                // Links each line to its event and fills the event's TiConsignmentEventFreeText
                // collection when both are loaded or tracked together.
                entity.HasOne(d => d.Consignmentevent)
                    .WithMany(p => p.TiConsignmentEventFreeText)
                    .HasForeignKey(d => d.ConsignmenteventId)
                    .HasConstraintName("FK_TiConsignmentEventFreeText_consignmentevent");
            });

            // Invalid free text keeps the same shape as the valid table with wider columns. It
            // hangs off the invalid event through consignmenteventinvalid_id.
            modelBuilder.Entity<TiConsignmentEventFreeTextInvalid>(entity =>
            {
                entity.HasKey(e => e.FreetextinvalidId);

                entity.Property(e => e.FreetextinvalidId).HasColumnName("freetextinvalid_id");

                entity.Property(e => e.ConsignmenteventinvalidId).HasColumnName("consignmenteventinvalid_id");

                entity.Property(e => e.Language)
                    .HasColumnName("language")
                    .HasMaxLength(100)
                    .IsUnicode(false);

                entity.Property(e => e.LineId).HasColumnName("lineID");

                entity.Property(e => e.Text)
                    .HasColumnName("text")
                    .HasMaxLength(500)
                    .IsUnicode(false);

                // Mirrors the valid free-text relationship on the invalid side, under its own
                // constraint name.
                entity.HasOne(d => d.Consignmenteventinvalid)
                    .WithMany(p => p.TiConsignmentEventFreeTextInvalid)
                    .HasForeignKey(d => d.ConsignmenteventinvalidId)
                    .HasConstraintName("FK_TiConsignmentEventFreeTextInvalid_consignmenteventinvalid");
            });

            // Invalid event mapping, with almost the same columns as the valid event. Most text
            // limits rise to 100, and the event timestamps, delivery times and partner expiry date
            // become varchar(100) instead of datetime, so a row with over-long or unparsable
            // values can still be saved. created_date stays datetime and the measurements stay
            // decimal(18, 2), so those must still fit.
            modelBuilder.Entity<TiConsignmentEventInvalid>(entity =>
            {
                entity.HasKey(e => e.ConsignmenteventinvalidId);

                entity.Property(e => e.ConsignmenteventinvalidId).HasColumnName("consignmenteventinvalid_id");

                // actorID is text here, up to 100 characters, while the valid table maps it
                // without a length.
                entity.Property(e => e.ActorId)
                    .HasColumnName("actorID")
                    .HasMaxLength(100)
                    .IsUnicode(false);

                entity.Property(e => e.AdvisePlacement)
                    .HasColumnName("advisePlacement")
                    .HasMaxLength(100)
                    .IsUnicode(false);

                entity.Property(e => e.ApplicationareaId).HasColumnName("applicationarea_id");

                entity.Property(e => e.ChargeAmount)
                    .HasColumnName("chargeAmount")
                    .HasMaxLength(100)
                    .IsUnicode(false);

                entity.Property(e => e.ChargeAmountCurrency)
                    .HasColumnName("chargeAmountCurrency")
                    .HasMaxLength(100)
                    .IsUnicode(false);

                entity.Property(e => e.CodAmount)
                    .HasColumnName("codAmount")
                    .HasMaxLength(100)
                    .IsUnicode(false);

                entity.Property(e => e.CodAmountCurrency)
                    .HasColumnName("codAmountCurrency")
                    .HasMaxLength(100)
                    .IsUnicode(false);

                // consolidationKey keeps the same 50-character limit as the valid table. An
                // over-long key fails on the invalid side as well.
                entity.Property(e => e.ConsolidationKey)
                    .HasColumnName("consolidationKey")
                    .HasMaxLength(50)
                    .IsUnicode(false);

                entity.Property(e => e.CreatedDate)
                    .HasColumnName("created_date")
                    .HasColumnType("datetime");

                // Stored as text, so any string up to 100 characters is accepted, including one
                // that is not a date. Ordering by this column orders strings, not times.
                entity.Property(e => e.EventAdjustedTimestamp)
                    .HasColumnName("eventAdjustedTimestamp")
                    .HasMaxLength(100)
                    .IsUnicode(false);

                entity.Property(e => e.EventCode)
                    .HasColumnName("eventCode")
                    .HasMaxLength(100)
                    .IsUnicode(false);

                entity.Property(e => e.EventCreatedTimestamp)
                    .HasColumnName("eventCreatedTimestamp")
                    .HasMaxLength(100)
                    .IsUnicode(false);

                entity.Property(e => e.EventCreator)
                    .HasColumnName("eventCreator")
                    .HasMaxLength(100)
                    .IsUnicode(false);

                entity.Property(e => e.EventCreatorId)
                    .HasColumnName("eventCreatorID")
                    .HasMaxLength(100)
                    .IsUnicode(false);

                entity.Property(e => e.EventDescription)
                    .HasColumnName("eventDescription")
                    .HasMaxLength(100)
                    .IsUnicode(false);

                entity.Property(e => e.EventId)
                    .HasColumnName("eventID")
                    .HasMaxLength(100)
                    .IsUnicode(false);

                entity.Property(e => e.EventTimestamp)
                    .HasColumnName("eventTimestamp")
                    .HasMaxLength(100)
                    .IsUnicode(false);

                entity.Property(e => e.ExtAdviceAgreementType)
                    .HasColumnName("ext_adviceAgreementType")
                    .HasMaxLength(100)
                    .IsUnicode(false);

                entity.Property(e => e.ExtAgreedDeliveryDate)
                    .HasColumnName("ext_agreedDeliveryDate")
                    .HasMaxLength(100)
                    .IsUnicode(false);

                entity.Property(e => e.ExtDeliveryInstructions)
                    .HasColumnName("ext_deliveryInstructions")
                    .HasMaxLength(100)
                    .IsUnicode(false);

                entity.Property(e => e.ExtDeliveryTimeFrom)
                    .HasColumnName("ext_deliveryTimeFrom")
                    .HasMaxLength(100)
                    .IsUnicode(false);

                entity.Property(e => e.ExtDeliveryTimeTo)
                    .HasColumnName("ext_deliveryTimeTo")
                    .HasMaxLength(100)
                    .IsUnicode(false);

                entity.Property(e => e.ExtPlacementInTerminal)
                    .HasColumnName("ext_placementInTerminal")
                    .HasMaxLength(100)
                    .IsUnicode(false);

                entity.Property(e => e.ExtPlacementOnTruck)
                    .HasColumnName("ext_placementOnTruck")
                    .HasMaxLength(100)
                    .IsUnicode(false);

                // ext_printedName allows 200 characters, twice the valid table's 100.
                entity.Property(e => e.ExtPrintedName)
                    .HasColumnName("ext_printedName")
                    .HasMaxLength(200)
                    .IsUnicode(false);

                entity.Property(e => e.ExtTripId)
                    .HasColumnName("ext_tripId")
                    .HasMaxLength(100)
                    .IsUnicode(false);

                // grossWeight and the other measurements stay decimal(18, 2), unlike the text
                // columns around them. A value with more than 16 integer digits is rejected even
                // here.
                entity.Property(e => e.GrossWeight)
                    .HasColumnName("grossWeight")
                    .HasColumnType("decimal(18, 2)");

                entity.Property(e => e.Height)
                    .HasColumnName("height")
                    .HasColumnType("decimal(18, 2)");

                entity.Property(e => e.LastModifiedTimestamp)
                    .HasColumnName("lastModifiedTimestamp")
                    .HasMaxLength(100)
                    .IsUnicode(false);

                entity.Property(e => e.Length)
                    .HasColumnName("length")
                    .HasColumnType("decimal(18, 2)");

                entity.Property(e => e.LoadingMetres)
                    .HasColumnName("loadingMetres")
                    .HasColumnType("decimal(18, 2)");

                entity.Property(e => e.MdmCousId)
                    .HasColumnName("mdmCousId")
                    .HasMaxLength(100)
                    .IsUnicode(false);

                // moved_to_valid exists only on the invalid table and is mapped by name. Nothing
                // in this context sets or reads it.
                entity.Property(e => e.MovedToValid).HasColumnName("moved_to_valid");

                entity.Property(e => e.NumberOfPackages).HasColumnName("numberOfPackages");

                entity.Property(e => e.NumberOfPalletPlaces).HasColumnName("numberOfPalletPlaces");

                entity.Property(e => e.NumberOfPieces).HasColumnName("numberOfPieces");

                entity.Property(e => e.ObservedGrossWeight)
                    .HasColumnName("observedGrossWeight")
                    .HasColumnType("decimal(18, 2)");

                entity.Property(e => e.ObservedHeight)
                    .HasColumnName("observedHeight")
                    .HasColumnType("decimal(18, 2)");

                entity.Property(e => e.ObservedLength)
                    .HasColumnName("observedLength")
                    .HasColumnType("decimal(18, 2)");

                entity.Property(e => e.ObservedLoadingMetres)
                    .HasColumnName("observedLoadingMetres")
                    .HasColumnType("decimal(18, 2)");

                entity.Property(e => e.ObservedVolume)
                    .HasColumnName("observedVolume")
                    .HasColumnType("decimal(18, 2)");

                entity.Property(e => e.ObservedWidth)
                    .HasColumnName("observedWidth")
                    .HasColumnType("decimal(18, 2)");

                entity.Property(e => e.OrderId)
                    .HasColumnName("orderID")
                    .HasMaxLength(100)
                    .IsUnicode(false);

                entity.Property(e => e.PackageId)
                    .HasColumnName("packageID")
                    .HasMaxLength(100)
                    .IsUnicode(false);

                entity.Property(e => e.PartnerIdExpiryDate)
                    .HasColumnName("partner_idExpiryDate")
                    .HasMaxLength(100)
                    .IsUnicode(false);

                entity.Property(e => e.PartnerRegistrationId)
                    .HasColumnName("partner_registrationID")
                    .HasMaxLength(100)
                    .IsUnicode(false);

                entity.Property(e => e.PartnerRegistrationIdqualifier)
                    .HasColumnName("partner_registrationIDQualifier")
                    .HasMaxLength(100)
                    .IsUnicode(false);

                entity.Property(e => e.PartnerVatIdcountry)
                    .HasColumnName("partner_vatIDCountry")
                    .HasMaxLength(100)
                    .IsUnicode(false);

                entity.Property(e => e.ReasonCode)
                    .HasColumnName("reasonCode")
                    .HasMaxLength(100)
                    .IsUnicode(false);

                // reasonText exists only on the invalid table, up to 500 characters. The valid
                // event has a reasonCode but no reason text.
                entity.Property(e => e.ReasonText)
                    .HasColumnName("reasonText")
                    .HasMaxLength(500)
                    .IsUnicode(false);

                entity.Property(e => e.Refetch).HasColumnName("refetch");

                entity.Property(e => e.RelatedObjectId)
                    .HasColumnName("relatedObjectID")
                    .HasMaxLength(100)
                    .IsUnicode(false);

                entity.Property(e => e.RelatedObjectIdtype)
                    .HasColumnName("relatedObjectIDType")
                    .HasMaxLength(100)
                    .IsUnicode(false);

                entity.Property(e => e.RelatedObjectType)
                    .HasColumnName("relatedObjectType")
                    .HasMaxLength(100)
                    .IsUnicode(false);

                // remark allows 500 characters here against 100 on the valid side, so a long
                // remark fits only in this table.
                entity.Property(e => e.Remark)
                    .HasColumnName("remark")
                    .HasMaxLength(500)
                    .IsUnicode(false);

                entity.Property(e => e.TourId)
                    .HasColumnName("tourID")
                    .HasMaxLength(100)
                    .IsUnicode(false);

                entity.Property(e => e.TreqEquipmentId)
                    .HasColumnName("treq_equipmentId")
                    .HasMaxLength(100)
                    .IsUnicode(false);

                entity.Property(e => e.TreqEquipmentType)
                    .HasColumnName("treq_equipmentType")
                    .HasMaxLength(100)
                    .IsUnicode(false);

                entity.Property(e => e.Volume)
                    .HasColumnName("volume")
                    .HasColumnType("decimal(18, 2)");

                entity.Property(e => e.Width)
                    .HasColumnName("width")
                    .HasColumnType("decimal(18, 2)");
            });

            // Refetch rows keyed by consignmenteventrefetch_id, with start, stop, request-sent,
            // created and modified datetimes plus an active flag. No relationship is configured
            // for them.
            modelBuilder.Entity<TiConsignmentEventRefetch>(entity =>
            {
                entity.HasKey(e => e.ConsignmenteventrefetchId);

                entity.Property(e => e.ConsignmenteventrefetchId).HasColumnName("consignmenteventrefetch_id");

                entity.Property(e => e.Active).HasColumnName("active");

                entity.Property(e => e.CreatedDate)
                    .HasColumnName("created_date")
                    .HasColumnType("datetime");

                entity.Property(e => e.DatetimeStart)
                    .HasColumnName("datetime_start")
                    .HasColumnType("datetime");

                entity.Property(e => e.DatetimeStop)
                    .HasColumnName("datetime_stop")
                    .HasColumnType("datetime");

                // This table uses the column name event_code, not the eventCode used by the event
                // tables. A query joining them must pair the two names explicitly.
                entity.Property(e => e.EventCode)
                    .HasColumnName("event_code")
                    .HasMaxLength(10)
                    .IsUnicode(false);

                entity.Property(e => e.ModifiedDate)
                    .HasColumnName("modified_date")
                    .HasColumnType("datetime");

                entity.Property(e => e.RequestSent)
                    .HasColumnName("request_sent")
                    .HasColumnType("datetime");

                // trspnr is mapped by name, with its SQL type taken from the property.
                entity.Property(e => e.Trspnr).HasColumnName("trspnr");
            });

            // Transport equipment of a valid event: equipmentId up to 10 characters and
            // equipmentType up to 6.
            modelBuilder.Entity<TiConsignmentEventTransportEquipment>(entity =>
            {
                entity.HasKey(e => e.TransportequipmentId);

                entity.Property(e => e.TransportequipmentId).HasColumnName("transportequipment_id");

                entity.Property(e => e.ConsignmenteventId).HasColumnName("consignmentevent_id");

                entity.Property(e => e.EquipmentId)
                    .HasColumnName("equipmentId")
                    .HasMaxLength(10)
                    .IsUnicode(false);

                entity.Property(e => e.EquipmentType)
                    .HasColumnName("equipmentType")
                    .HasMaxLength(6)
                    .IsUnicode(false);

                entity.HasOne(d => d.Consignmentevent)
                    .WithMany(p => p.TiConsignmentEventTransportEquipment)
                    .HasForeignKey(d => d.ConsignmenteventId)
                    .HasConstraintName("FK_TiConsignmentEventTransportEquipment_consignmentevent");
            });

            // Unlike the other invalid tables, transport equipment keeps the valid limits of 10
            // and 6 characters. Over-long values fail on the invalid side too.
            modelBuilder.Entity<TiConsignmentEventTransportEquipmentInvalid>(entity =>
            {
                entity.HasKey(e => e.TransportequipmentinvalidId);

                entity.Property(e => e.TransportequipmentinvalidId).HasColumnName("transportequipmentinvalid_id");

                entity.Property(e => e.ConsignmenteventinvalidId).HasColumnName("consignmenteventinvalid_id");

                entity.Property(e => e.EquipmentId)
                    .HasColumnName("equipmentId")
                    .HasMaxLength(10)
                    .IsUnicode(false);

                entity.Property(e => e.EquipmentType)
                    .HasColumnName("equipmentType")
                    .HasMaxLength(6)
                    .IsUnicode(false);

                // Links each invalid transport equipment row to its invalid event through
                // consignmenteventinvalid_id, under its own constraint name.
                entity.HasOne(d => d.Consignmenteventinvalid)
                    .WithMany(p => p.TiConsignmentEventTransportEquipmentInvalid)
                    .HasForeignKey(d => d.ConsignmenteventinvalidId)
                    .HasConstraintName("FK_TiConsignmentEventTransportEquipmentInvalid_consignmenteventinvalid");
            });

            // Contacts of a valid event, with short limits: first, middle and last name 20
            // characters each, name 60, email 50.
            modelBuilder.Entity<TiConsignmentEventUser>(entity =>
            {
                entity.HasKey(e => e.ConsignmenteventuserId);

                entity.Property(e => e.ConsignmenteventuserId).HasColumnName("consignmenteventuser_id");

                entity.Property(e => e.Company)
                    .HasColumnName("company")
                    .HasMaxLength(50)
                    .IsUnicode(false);

                entity.Property(e => e.ConsignmenteventId).HasColumnName("consignmentevent_id");

                entity.Property(e => e.ContactType)
                    .HasColumnName("contactType")
                    .HasMaxLength(20)
                    .IsUnicode(false);

                entity.Property(e => e.Email)
                    .HasColumnName("email")
                    .HasMaxLength(50)
                    .IsUnicode(false);

                entity.Property(e => e.Fax)
                    .HasColumnName("fax")
                    .HasMaxLength(20)
                    .IsUnicode(false);

                entity.Property(e => e.FirstName)
                    .HasColumnName("firstName")
                    .HasMaxLength(20)
                    .IsUnicode(false);

                // isDefaultContact is mapped by name. No rule in this model limits an event to one
                // default contact, so several rows may carry the flag.
                entity.Property(e => e.IsDefaultContact).HasColumnName("isDefaultContact");

                entity.Property(e => e.LastName)
                    .HasColumnName("lastName")
                    .HasMaxLength(20)
                    .IsUnicode(false);

                entity.Property(e => e.MiddleName)
                    .HasColumnName("middleName")
                    .HasMaxLength(20)
                    .IsUnicode(false);

                entity.Property(e => e.Mobile)
                    .HasColumnName("mobile")
                    .HasMaxLength(20)
                    .IsUnicode(false);

                entity.Property(e => e.Name)
                    .HasColumnName("name")
                    .HasMaxLength(60)
                    .IsUnicode(false);

                entity.Property(e => e.Phone)
                    .HasColumnName("phone")
                    .HasMaxLength(20)
                    .IsUnicode(false);

                entity.Property(e => e.Position)
                    .HasColumnName("position")
                    .HasMaxLength(20)
                    .IsUnicode(false);

                entity.Property(e => e.Title)
                    .HasColumnName("title")
                    .HasMaxLength(10)
                    .IsUnicode(false);

                // userId holds at most 10 characters, against 100 on the invalid side.
                entity.Property(e => e.UserId)
                    .HasColumnName("userId")
                    .HasMaxLength(10)
                    .IsUnicode(false);

                // Each contact belongs to one event and appears in that event's
                // TiConsignmentEventUser collection. With no OnDelete configured, delete behaviour
                // follows EF Core's default for the key's nullability.
                entity.HasOne(d => d.Consignmentevent)
                    .WithMany(p => p.TiConsignmentEventUser)
                    .HasForeignKey(d => d.ConsignmenteventId)
                    .HasConstraintName("FK_TiConsignmentEventUser_consignmentevent");
            });

            // Invalid-side contacts, with 200-character columns, 100 for the user id and 600 for the
            // name, so raw contact data fits even when it breaks the valid limits.
            modelBuilder.Entity<TiConsignmentEventUserInvalid>(entity =>
            {
                // Keyed on its own consignmenteventuserinvalid_id. It is linked below through
                // consignmenteventinvalid_id, so these contacts belong to an invalid event rather
                // than a valid one.
                entity.HasKey(e => e.ConsignmenteventuserinvalidId);

                entity.Property(e => e.ConsignmenteventuserinvalidId).HasColumnName("consignmenteventuserinvalid_id");

                entity.Property(e => e.Company)
                    .HasColumnName("company")
                    .HasMaxLength(200)
                    .IsUnicode(false);

                entity.Property(e => e.ConsignmenteventinvalidId).HasColumnName("consignmenteventinvalid_id");

                entity.Property(e => e.ContactType)
                    .HasColumnName("contactType")
                    .HasMaxLength(200)
                    .IsUnicode(false);

                entity.Property(e => e.Email)
                    .HasColumnName("email")
                    .HasMaxLength(200)
                    .IsUnicode(false);

                entity.Property(e => e.Fax)
                    .HasColumnName("fax")
                    .HasMaxLength(200)
                    .IsUnicode(false);

                entity.Property(e => e.FirstName)
                    .HasColumnName("firstName")
                    .HasMaxLength(200)
                    .IsUnicode(false);

                entity.Property(e => e.IsDefaultContact).HasColumnName("isDefaultContact");

                entity.Property(e => e.LastName)
                    .HasColumnName("lastName")
                    .HasMaxLength(200)
                    .IsUnicode(false);

                entity.Property(e => e.MiddleName)
                    .HasColumnName("middleName")
                    .HasMaxLength(200)
                    .IsUnicode(false);

                entity.Property(e => e.Mobile)
                    .HasColumnName("mobile")
                    .HasMaxLength(200)
                    .IsUnicode(false);

                entity.Property(e => e.Name)
                    .HasColumnName("name")
                    .HasMaxLength(600)
                    .IsUnicode(false);

                entity.Property(e => e.Phone)
                    .HasColumnName("phone")
                    .HasMaxLength(200)
                    .IsUnicode(false);

                entity.Property(e => e.Position)
                    .HasColumnName("position")
                    .HasMaxLength(200)
                    .IsUnicode(false);

                entity.Property(e => e.Title)
                    .HasColumnName("title")
                    .HasMaxLength(200)
                    .IsUnicode(false);

                entity.Property(e => e.UserId)
                    .HasColumnName("userId")
                    .HasMaxLength(100)
                    .IsUnicode(false);

                // Mirrors the valid contact relationship on the invalid side, filling the invalid
                // event's TiConsignmentEventUserInvalid collection.
                entity.HasOne(d => d.Consignmenteventinvalid)
                    .WithMany(p => p.TiConsignmentEventUserInvalid)
                    .HasForeignKey(d => d.ConsignmenteventinvalidId)
                    .HasConstraintName("FK_TiConsignmentEventUserInvalid_consignmenteventinvalid");
            });
        }

        /// <summary>
        /// A plain assignment to the static field. OnConfiguring reads conStr when a context is
        /// first configured, not when it is constructed, so a context built earlier but first used
        /// after this call picks up the new value.
        /// </summary>
        public static void SetConString(string str)
        {
            conStr = str;
        }

        /// <summary>
        /// Runs after the constructor, when EF Core first needs an instance's options.
        /// </summary>
        protected override void OnConfiguring(DbContextOptionsBuilder optionsBuilder)
        {
            // IsConfigured is true when the injected options already chose a provider, so such
            // contexts never read conStr. The fallback serves the parameterless constructor and
            // options without a provider.
            if (!optionsBuilder.IsConfigured)
            {
                // Uses SQL Server with the static string as it stands at this moment. SetConString
                // must have run by now for the context to get a connection string.
                optionsBuilder.UseSqlServer(conStr);
            }
        }
    }
}
