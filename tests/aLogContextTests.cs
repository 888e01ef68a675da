/*
 * Saves two error rows into an in-memory SQLite database, reads them back through raw SQL against
 * the errorlog table, and expects a save without Message to fail.
 */
using System;
using System.Linq;
using Microsoft.Data.Sqlite;
using Microsoft.EntityFrameworkCore;
using Xunit;

namespace TransportinfoWebApi.EFModels.Tests
{
    public class aLogContextTests
    {
        [Fact]
        public void ErrorsAreWrittenToTheErrorlogTableAndNeedAMessage()
        {
            // The using declaration keeps the connection, and with it the database, open across
            // both contexts until the test ends.
            using var connection = new SqliteConnection("Data Source=:memory:");
            var options = InMemory.Options<aLogContext>(connection);
            using (var db = new aLogContext(options))
            {
                db.Database.EnsureCreated();
                db.Errorlog.AddRange(
                    new Errorlog { Message = "Timeout", ProductName = "WebApi", StackTrace = "at Fetch()", LineNo = 12, LogTime = new DateTime(2026, 3, 4, 9, 0, 0) },
                    new Errorlog { Message = "Disk full", ProductName = "WebApi", StackTrace = "at Save()", IpAdress = "client-7" });
                db.SaveChanges();
            }

            using (var db = new aLogContext(options))
            {
                // Raw SQL by table name confirms the mapping to errorlog; EF Core composes the
                // OrderBy onto it, so rows come back in key order.
                var rows = db.Errorlog.FromSqlRaw("SELECT * FROM errorlog").OrderBy(e => e.ErrorlogId).ToList();
                Assert.Equal(new[] { "Timeout", "Disk full" }, rows.Select(r => r.Message));
                Assert.Equal((12, new DateTime(2026, 3, 4, 9, 0, 0)), (rows[0].LineNo.Value, rows[0].LogTime.Value));
                Assert.Equal("client-7", rows[1].IpAdress);

                db.Errorlog.Add(new Errorlog { ProductName = "WebApi", StackTrace = "at Log()" });
                Assert.Throws<DbUpdateException>(() => db.SaveChanges());
            }
        }
    }
}
