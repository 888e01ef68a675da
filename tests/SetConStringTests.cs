/*
 * Checks, without ever connecting, how both contexts are configured after SetConString and which
 * SQL Server schema their models produce. One test reads provider names and connection strings,
 * and the other slices tables out of the generated create scripts and looks for exact column and
 * foreign key definitions.
 */
using Microsoft.EntityFrameworkCore;
using Xunit;

namespace TransportinfoWebApi.EFModels.Tests
{
    /// <summary>
    /// The SetConString path targets SQL Server, which is not at hand: these tests only read how
    /// the contexts are configured and the create script the model gives, and never connect.
    /// </summary>
    public class SetConStringTests
    {
        private const string WebConString = "Data Source=localhost;Initial Catalog=WebKusk;Integrated Security=True";
        private const string LogConString = "Data Source=localhost;Initial Catalog=aLog;Integrated Security=True";

        /// <summary>
        /// xUnit builds a new instance for each test, so both static strings are set again before
        /// every test runs.
        /// </summary>
        public SetConStringTests()
        {
            WebKuskContext.SetConString(WebConString);
            aLogContext.SetConString(LogConString);
        }

        [Fact]
        public void ParameterlessContextsUseSqlServerUnlessOptionsAreGiven()
        {
            using (var web = new WebKuskContext())
            using (var log = new aLogContext())
            {
                // The SQL Server provider appends an application name to the string it was given.
                Assert.Equal("Microsoft.EntityFrameworkCore.SqlServer", web.Database.ProviderName);
                // The trailing semicolon makes the given string end exactly there, so a longer
                // catalog name such as WebKuskX would fail the check.
                Assert.StartsWith(WebConString + ";", web.Database.GetConnectionString());
                Assert.Equal("Microsoft.EntityFrameworkCore.SqlServer", log.Database.ProviderName);
                Assert.StartsWith(LogConString + ";", log.Database.GetConnectionString());
            }

            // Options given to the constructor take precedence over SetConString: the provider is
            // SQLite, and no connection is opened.
            using (var web = new WebKuskContext(new DbContextOptionsBuilder<WebKuskContext>().UseSqlite("Data Source=:memory:").Options))
            using (var log = new aLogContext(new DbContextOptionsBuilder<aLogContext>().UseSqlite("Data Source=:memory:").Options))
            {
                Assert.Equal("Microsoft.EntityFrameworkCore.Sqlite", web.Database.ProviderName);
                Assert.Equal("Microsoft.EntityFrameworkCore.Sqlite", log.Database.ProviderName);
            }
        }

        [Fact]
        public void SqlServerScriptKeepsTheColumnRulesOfTheDatabase()
        {
            string web, log;
            using (var db = new WebKuskContext())
            {
                // GenerateCreateScript builds the DDL from the model alone, so no server is
                // needed.
                web = db.Database.GenerateCreateScript();
            }
            using (var db = new aLogContext())
            {
                log = db.Database.GenerateCreateScript();
            }

            // The valid and invalid tables are compared column by column: the valid one holds
            // typed and narrower columns, and the invalid one holds varchar columns wide enough
            // for raw text.
            Assert.Contains("[actorID] int NOT NULL", Table(web, "TiConsignmentEvent"));
            Assert.Contains("[actorID] varchar(100) NULL", Table(web, "TiConsignmentEventInvalid"));
            Assert.Contains("[eventTimestamp] datetime NULL", Table(web, "TiConsignmentEvent"));
            Assert.Contains("[eventTimestamp] varchar(100) NULL", Table(web, "TiConsignmentEventInvalid"));
            Assert.Contains("[text] varchar(120) NULL", Table(web, "TiConsignmentEventFreeText"));
            Assert.Contains("[text] varchar(500) NULL", Table(web, "TiConsignmentEventFreeTextInvalid"));
            Assert.Contains("[name] varchar(60) NULL", Table(web, "TiConsignmentEventUser"));
            Assert.Contains("[name] varchar(600) NULL", Table(web, "TiConsignmentEventUserInvalid"));
            Assert.Contains("[isDefaultContact] bit NULL", Table(web, "TiConsignmentEventUser"));
            Assert.Contains("CONSTRAINT [FK_TiConsignmentEventUser_consignmentevent] FOREIGN KEY ([consignmentevent_id]) REFERENCES [TiConsignmentEvent] ([consignmentevent_id])", web);
            Assert.Contains("CONSTRAINT [FK_TiConsignmentEventUserInvalid_consignmenteventinvalid] FOREIGN KEY ([consignmenteventinvalid_id]) REFERENCES [TiConsignmentEventInvalid] ([consignmenteventinvalid_id])", web);

            var errorlog = Table(log, "errorlog");
            // The key must be an IDENTITY column, so inserts leave ErrorlogId to the database.
            Assert.Contains("[errorlog_id] int NOT NULL IDENTITY", errorlog);
            Assert.Contains("[message] nvarchar(max) NOT NULL", errorlog);
            Assert.Contains("[product_name] nvarchar(50) NOT NULL", errorlog);
            Assert.Contains("[stack_trace] nvarchar(max) NOT NULL", errorlog);
            Assert.Contains("[line_no] int NULL", errorlog);
            Assert.Contains("[log_time] datetime NULL", errorlog);
        }

        private static string Table(string script, string name)
        {
            // Matching the name together with its closing bracket and parenthesis keeps
            // TiConsignmentEvent from matching TiConsignmentEventInvalid.
            var start = script.IndexOf("CREATE TABLE [" + name + "] (");
            // Fails with the table name instead of letting Substring throw on a start of -1.
            Assert.True(start >= 0, "no table " + name);
            // The slice runs up to the next GO batch separator, so it holds that table's
            // definition alone.
            return script.Substring(start, script.IndexOf("GO", start) - start);
        }
    }
}
