using Microsoft.Data.Sqlite;
using Microsoft.EntityFrameworkCore;

namespace TransportinfoWebApi.EFModels.Tests
{
    /// <summary>
    /// SQLite stands in for SQL Server: each context gets a private in-memory database that lives
    /// as long as the connection handed in stays open.
    /// </summary>
    internal static class InMemory
    {
        public static DbContextOptions<T> Options<T>(SqliteConnection connection) where T : DbContext
        {
            connection.Open();
            return new DbContextOptionsBuilder<T>().UseSqlite(connection).Options;
        }
    }
}
