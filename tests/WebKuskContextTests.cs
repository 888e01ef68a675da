/*
 * Round-trips the web model through an in-memory SQLite database of its own for each test
 * instance. The constructor opens the connection through InMemory.Options and creates the schema,
 * and Dispose closes it. Every test writes in one context and reads in a fresh one, so the values
 * come from the database. The tests cover a valid event with four child collections, an invalid
 * event later moved to the valid table, events joined to their headers, and the query for refetch
 * requests still to send.
 */
using System;
using System.Linq;
using Microsoft.Data.Sqlite;
using Microsoft.EntityFrameworkCore;
using Xunit;

namespace TransportinfoWebApi.EFModels.Tests
{
    public class WebKuskContextTests : IDisposable
    {
        /// <summary>
        /// Shared by every context in a test; the database lives exactly as long as this
        /// connection.
        /// </summary>
        private readonly SqliteConnection connection = new SqliteConnection("Data Source=:memory:");
        private readonly DbContextOptions<WebKuskContext> options;

        public WebKuskContextTests()
        {
            // Opens the connection before any context uses it, so the schema survives the disposal
            // of the context below.
            options = InMemory.Options<WebKuskContext>(connection);
            using (var db = new WebKuskContext(options))
            {
                db.Database.EnsureCreated();
            }
        }

        public void Dispose()
        {
            // Closing the connection discards the in-memory database, so no test sees another
            // test's rows.
            connection.Dispose();
        }

        [Fact]
        public void ValidEventIsReadBackWithItsFourChildCollections()
        {
            var saved = new TiConsignmentEvent
            {
                ActorId = 4711,
                EventCode = "DEL",
                EventTimestamp = new DateTime(2026, 3, 1, 8, 30, 0),
                GrossWeight = 12.5m,
                CreatedDate = new DateTime(2026, 3, 1)
            };
            // Two children of each kind, with i as 1 and 2: NoOfUnit U1 and U2, LineId 1 and 2,
            // and only the first user marked as the default contact.
            for (var i = 1; i <= 2; i++)
            {
                saved.TiConsignmentEventEquipmentUnit.Add(new TiConsignmentEventEquipmentUnit { EquipmentType = "PLT", NoOfUnit = "U" + i });
                saved.TiConsignmentEventFreeText.Add(new TiConsignmentEventFreeText { LineId = i, Text = "T" + i, Language = "sv" });
                saved.TiConsignmentEventTransportEquipment.Add(new TiConsignmentEventTransportEquipment { EquipmentType = "TRL", EquipmentId = "E" + i });
                saved.TiConsignmentEventUser.Add(new TiConsignmentEventUser { Name = "C" + i, IsDefaultContact = i == 1 });
            }
            using (var db = new WebKuskContext(options))
            {
                db.TiConsignmentEvent.Add(saved);
                db.SaveChanges();
            }

            // A fresh context reads from the database instead of returning the tracked objects
            // saved above.
            using (var db = new WebKuskContext(options))
            {
                var read = db.TiConsignmentEvent
                    .Include(e => e.TiConsignmentEventEquipmentUnit)
                    .Include(e => e.TiConsignmentEventFreeText)
                    .Include(e => e.TiConsignmentEventTransportEquipment)
                    .Include(e => e.TiConsignmentEventUser)
                    .Single();
                Assert.Equal((4711, "DEL", saved.EventTimestamp, 12.5m), (read.ActorId, read.EventCode, read.EventTimestamp, read.GrossWeight));
                // Included collections carry no order, so each one is sorted before comparing: ids
                // by value, texts by LineId.
                Assert.Equal(new[] { "U1", "U2" }, read.TiConsignmentEventEquipmentUnit.Select(c => c.NoOfUnit).OrderBy(s => s));
                Assert.Equal(new[] { "T1", "T2" }, read.TiConsignmentEventFreeText.OrderBy(c => c.LineId).Select(c => c.Text));
                Assert.Equal(new[] { "E1", "E2" }, read.TiConsignmentEventTransportEquipment.Select(c => c.EquipmentId).OrderBy(s => s));
                // With C2 set to false, == true picks C1 alone.
                Assert.Equal("C1", read.TiConsignmentEventUser.Single(c => c.IsDefaultContact == true).Name);
                var parentIds = read.TiConsignmentEventEquipmentUnit.Select(c => c.ConsignmenteventId)
                    .Concat(read.TiConsignmentEventFreeText.Select(c => c.ConsignmenteventId))
                    .Concat(read.TiConsignmentEventTransportEquipment.Select(c => c.ConsignmenteventId))
                    .Concat(read.TiConsignmentEventUser.Select(c => c.ConsignmenteventId));
                // Four collections of two children give 8 foreign keys, each equal to the
                // generated parent key that EF Core filled in on save.
                Assert.Equal(Enumerable.Repeat<int?>(read.ConsignmenteventId, 8), parentIds);
            }
        }

        [Fact]
        public void RejectedEventKeepsRawTextAndIsMovedToValid()
        {
            // The invalid event keeps an actor that is not a number and a timestamp as raw text,
            // with the reason saved beside them.
            var rejected = new TiConsignmentEventInvalid
            {
                ActorId = "ACME-7",
                EventTimestamp = "32.13.2026 25:61",
                ReasonText = "actorID is not a number",
                CreatedDate = new DateTime(2026, 3, 2)
            };
            rejected.TiConsignmentEventEquipmentUnitInvalid.Add(new TiConsignmentEventEquipmentUnitInvalid { NoOfUnit = "two pallets" });
            // 300 characters fit the invalid text column, which the SQL Server script gives as
            // varchar(500) against varchar(120) for valid text; SQLite does not enforce the
            // length.
            rejected.TiConsignmentEventFreeTextInvalid.Add(new TiConsignmentEventFreeTextInvalid { LineId = 1, Text = new string('x', 300) });
            rejected.TiConsignmentEventTransportEquipmentInvalid.Add(new TiConsignmentEventTransportEquipmentInvalid { EquipmentId = "TRL-9" });
            rejected.TiConsignmentEventUserInvalid.Add(new TiConsignmentEventUserInvalid { Name = "Unknown", Phone = "call the office" });
            using (var db = new WebKuskContext(options))
            {
                // Two more rows test the pending filter: one with MovedToValid false and one left
                // null.
                db.TiConsignmentEventInvalid.AddRange(
                    rejected,
                    new TiConsignmentEventInvalid { ActorId = "older", MovedToValid = false },
                    new TiConsignmentEventInvalid { ActorId = "unset" });
                db.SaveChanges();
            }

            using (var db = new WebKuskContext(options))
            {
                var read = db.TiConsignmentEventInvalid
                    .Include(e => e.TiConsignmentEventEquipmentUnitInvalid)
                    .Include(e => e.TiConsignmentEventFreeTextInvalid)
                    .Include(e => e.TiConsignmentEventTransportEquipmentInvalid)
                    .Include(e => e.TiConsignmentEventUserInvalid)
                    .Single(e => e.ConsignmenteventinvalidId == rejected.ConsignmenteventinvalidId);
                Assert.Equal(("ACME-7", "32.13.2026 25:61", "actorID is not a number"), (read.ActorId, read.EventTimestamp, read.ReasonText));
                Assert.Equal("two pallets", read.TiConsignmentEventEquipmentUnitInvalid.Single().NoOfUnit);
                Assert.Equal(300, read.TiConsignmentEventFreeTextInvalid.Single().Text.Length);
                Assert.Equal("TRL-9", read.TiConsignmentEventTransportEquipmentInvalid.Single().EquipmentId);
                Assert.Equal("call the office", read.TiConsignmentEventUserInvalid.Single().Phone);
                var parentIds = read.TiConsignmentEventEquipmentUnitInvalid.Select(c => c.ConsignmenteventinvalidId)
                    .Concat(read.TiConsignmentEventFreeTextInvalid.Select(c => c.ConsignmenteventinvalidId))
                    .Concat(read.TiConsignmentEventTransportEquipmentInvalid.Select(c => c.ConsignmenteventinvalidId))
                    .Concat(read.TiConsignmentEventUserInvalid.Select(c => c.ConsignmenteventinvalidId));
                // One child in each of the four collections gives 4 keys, all pointing at this
                // row.
                Assert.Equal(Enumerable.Repeat<int?>(read.ConsignmenteventinvalidId, 4), parentIds);

                // The new valid event points back at its source row through
                // ConsignmenteventinvalidId, and the flag on the tracked row is written in the
                // same save.
                db.TiConsignmentEvent.Add(new TiConsignmentEvent { ActorId = 7, ConsignmenteventinvalidId = read.ConsignmenteventinvalidId });
                read.MovedToValid = true;
                db.SaveChanges();
            }

            using (var db = new WebKuskContext(options))
            {
                Assert.Equal(rejected.ConsignmenteventinvalidId, db.TiConsignmentEvent.Single().ConsignmenteventinvalidId);
                // EF Core translates != true with C# null semantics, so both the false row and the
                // null row count as pending, while the moved row drops out.
                var pending = db.TiConsignmentEventInvalid.Where(e => e.MovedToValid != true).Select(e => e.ActorId).OrderBy(s => s);
                Assert.Equal(new[] { "older", "unset" }, pending);
            }
        }

        [Fact]
        public void EachEventFindsItsApplicationAreaHeader()
        {
            // ControlCreatedTs gets a value beyond int range, so the last assertion shows it comes
            // back whole; south leaves it unset.
            var north = new TiConsignmentEventApplicationArea { ControlSender = "NORTH", ControlCreatedTs = 1767225600000 };
            var south = new TiConsignmentEventApplicationArea { ControlSender = "SOUTH" };
            using (var db = new WebKuskContext(options))
            {
                db.TiConsignmentEventApplicationArea.AddRange(north, south);
                // Saving the headers first gives them their keys, which the three events copy
                // below.
                db.SaveChanges();
                db.TiConsignmentEvent.AddRange(
                    new TiConsignmentEvent { ActorId = 1, ApplicationareaId = north.ApplicationareaId },
                    new TiConsignmentEvent { ActorId = 2, ApplicationareaId = south.ApplicationareaId },
                    new TiConsignmentEvent { ActorId = 3, ApplicationareaId = north.ApplicationareaId });
                db.SaveChanges();
            }

            using (var db = new WebKuskContext(options))
            {
                // Ordering by ActorId 1, 2, 3 gives the senders NORTH, SOUTH, NORTH, so the third
                // event shares the first event's header.
                var headers = (from e in db.TiConsignmentEvent
                               join a in db.TiConsignmentEventApplicationArea on e.ApplicationareaId equals a.ApplicationareaId
                               orderby e.ActorId
                               select new { a.ControlSender, a.ControlCreatedTs }).ToList();
                Assert.Equal(new[] { "NORTH", "SOUTH", "NORTH" }, headers.Select(h => h.ControlSender));
                Assert.Equal(1767225600000, headers[0].ControlCreatedTs);
            }
        }

        [Fact]
        public void ActiveUnsentRefetchRequestsAreFound()
        {
            var sent = new DateTime(2026, 3, 3, 12, 0, 0);
            using (var db = new WebKuskContext(options))
            {
                db.TiConsignmentEventRefetch.AddRange(
                    Refetch(101, true, null),
                    Refetch(102, true, sent),
                    Refetch(103, false, null),
                    Refetch(104, true, null));
                db.SaveChanges();
            }

            using (var db = new WebKuskContext(options))
            {
                // Of the four requests, only 101 and 104 are both active and unsent: 102 has
                // RequestSent set, and 103 is inactive.
                var due = db.TiConsignmentEventRefetch.Where(r => r.Active && r.RequestSent == null).Select(r => r.Trspnr).OrderBy(t => t);
                Assert.Equal(new int?[] { 101, 104 }, due);
            }
        }

        /// <summary>
        /// Varies only Trspnr, Active and RequestSent; the event code and window are the same for
        /// every request.
        /// </summary>
        private static TiConsignmentEventRefetch Refetch(int trspnr, bool active, DateTime? requestSent)
        {
            return new TiConsignmentEventRefetch
            {
                Trspnr = trspnr,
                EventCode = "DEL",
                DatetimeStart = new DateTime(2026, 3, 1),
                DatetimeStop = new DateTime(2026, 3, 2),
                Active = active,
                RequestSent = requestSent
            };
        }
    }
}
