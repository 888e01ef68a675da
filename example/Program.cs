/*
 * Writes one example row of each stored kind into two in-memory SQLite databases, one per context,
 * then reads every row back with fresh contexts and prints it. Both connections are opened up
 * front and outlive every context, because an in-memory database lasts only while its connection
 * stays open. The web context saves an application-area header first, then a valid event with one
 * child of each kind, a rejected event and a refetch request.
 */
using System;
using System.Linq;
using Microsoft.Data.Sqlite;
using Microsoft.EntityFrameworkCore;

namespace TransportinfoWebApi.EFModels.Example
{
    /// <summary>
    /// Stores one row of each kind and prints them as read back. In-memory SQLite stands in for SQL
    /// Server; each context gets a connection of its own through its options constructor.
    /// </summary>
    public static class Program
    {
        public static void Main()
        {
            using var webConnection = new SqliteConnection("Data Source=:memory:");
            using var logConnection = new SqliteConnection("Data Source=:memory:");
            webConnection.Open();
            logConnection.Open();
            // Passing an open connection instead of a connection string keeps EF Core from closing
            // it between operations, which would drop the in-memory data.
            var webOptions = new DbContextOptionsBuilder<WebKuskContext>().UseSqlite(webConnection).Options;
            var logOptions = new DbContextOptionsBuilder<aLogContext>().UseSqlite(logConnection).Options;

            using (var db = new WebKuskContext(webOptions))
            {
                // The new database is empty, so the schema has to be created from the model before
                // any insert.
                db.Database.EnsureCreated();
                var header = new TiConsignmentEventApplicationArea { ControlSender = "CARRIER1", ControlReceiver = "WEBKUSK", CreatedDate = DateTime.Now };
                db.TiConsignmentEventApplicationArea.Add(header);
                // Saving now fills header.ApplicationareaId with its generated key; without this
                // step the event below would copy the unsaved default instead.
                db.SaveChanges();

                var valid = new TiConsignmentEvent { ApplicationareaId = header.ApplicationareaId, ActorId = 4711, EventCode = "DEL", EventTimestamp = new DateTime(2026, 12, 13, 9, 30, 0), CreatedDate = DateTime.Now };
                // Children go into the parent's collections and get their parent key on save, so
                // none of them sets ConsignmenteventId.
                valid.TiConsignmentEventUser.Add(new TiConsignmentEventUser { Name = "Anna Berg", Phone = "+46 8 123 45", IsDefaultContact = true });
                valid.TiConsignmentEventFreeText.Add(new TiConsignmentEventFreeText { LineId = 1, Text = "Left at the back door", Language = "en" });
                valid.TiConsignmentEventEquipmentUnit.Add(new TiConsignmentEventEquipmentUnit { EquipmentType = "PLT", NoOfUnit = "2" });
                valid.TiConsignmentEventTransportEquipment.Add(new TiConsignmentEventTransportEquipment { EquipmentType = "TRL", EquipmentId = "ABC123" });

                // The rejected event keeps actor and timestamp as raw strings, which the valid
                // event's numeric and date columns would not take, with the reason beside them.
                var rejected = new TiConsignmentEventInvalid { ActorId = "ACME-7", EventCode = "DEL", EventTimestamp = "13/12 half past nine", ReasonText = "actorID is not a number", CreatedDate = DateTime.Now };
                rejected.TiConsignmentEventUserInvalid.Add(new TiConsignmentEventUserInvalid { Name = "Ask for Anna at the front desk", Phone = "see note" });

                var refetch = new TiConsignmentEventRefetch { Trspnr = 4711, EventCode = "DEL", DatetimeStart = new DateTime(2026, 12, 12), DatetimeStop = new DateTime(2026, 12, 13), CreatedDate = DateTime.Now, Active = true };

                // One SaveChanges writes all three roots and their children; the context picks
                // each entity's table from its type.
                db.AddRange(valid, rejected, refetch);
                db.SaveChanges();
            }

            using (var log = new aLogContext(logOptions))
            {
                log.Database.EnsureCreated();
                log.Errorlog.Add(new Errorlog { Message = "Status feed timed out", ProductName = "Example", StackTrace = "at Program.Main()", LogTime = new DateTime(2026, 12, 13, 9, 31, 0) });
                log.SaveChanges();
            }

            // A new context starts with an empty change tracker, so everything printed is read
            // back from the database rather than from the objects built above.
            using (var db = new WebKuskContext(webOptions))
            {
                foreach (var a in db.TiConsignmentEventApplicationArea)
                {
                    Console.WriteLine($"Header {a.ApplicationareaId}: {a.ControlSender} -> {a.ControlReceiver}");
                }
                // Include loads all four collections in this query; the Single calls below need
                // them filled.
                foreach (var e in db.TiConsignmentEvent.Include(e => e.TiConsignmentEventUser).Include(e => e.TiConsignmentEventFreeText)
                    .Include(e => e.TiConsignmentEventEquipmentUnit).Include(e => e.TiConsignmentEventTransportEquipment))
                {
                    // Single throws unless the collection holds exactly one item, which is true
                    // here because one of each was added.
                    var unit = e.TiConsignmentEventEquipmentUnit.Single();
                    var equipment = e.TiConsignmentEventTransportEquipment.Single();
                    Console.WriteLine($"Event {e.ConsignmenteventId}: {e.EventCode} by actor {e.ActorId} at {e.EventTimestamp:yyyy-MM-dd HH:mm}, header {e.ApplicationareaId}; "
                        + $"contact {e.TiConsignmentEventUser.Single().Name}, text \"{e.TiConsignmentEventFreeText.Single().Text}\", "
                        + $"{unit.NoOfUnit} x {unit.EquipmentType}, {equipment.EquipmentType} {equipment.EquipmentId}");
                }
                foreach (var e in db.TiConsignmentEventInvalid.Include(e => e.TiConsignmentEventUserInvalid))
                {
                    Console.WriteLine($"Rejected {e.ConsignmenteventinvalidId}: actor \"{e.ActorId}\", time \"{e.EventTimestamp}\" ({e.ReasonText}); "
                        + $"contact \"{e.TiConsignmentEventUserInvalid.Single().Name}\"");
                }
                foreach (var r in db.TiConsignmentEventRefetch)
                {
                    // RequestSent is nullable and was never set, so ?. yields null and ?? prints
                    // "not yet".
                    Console.WriteLine($"Refetch {r.ConsignmenteventrefetchId}: trspnr {r.Trspnr} {r.EventCode} from {r.DatetimeStart:yyyy-MM-dd} to {r.DatetimeStop:yyyy-MM-dd}, "
                        + $"active {r.Active}, sent {r.RequestSent?.ToString("yyyy-MM-dd HH:mm") ?? "not yet"}");
                }
            }

            using (var log = new aLogContext(logOptions))
            {
                foreach (var e in log.Errorlog)
                {
                    Console.WriteLine($"Error {e.ErrorlogId}: [{e.ProductName}] {e.Message} at {e.LogTime:yyyy-MM-dd HH:mm}");
                }
            }
        }
    }
}
