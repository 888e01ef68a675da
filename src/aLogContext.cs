/*
 * Gives Entity Framework Core access to a SQL Server errorlog table through the Errorlog set.
 * OnModelCreating maps each Errorlog property to a snake_case column along with its length limits
 * and required flags. A context built with the parameterless constructor gets its connection in
 * OnConfiguring from the static string set by SetConString, so that call has to come before such a
 * context first reaches the database.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata;

namespace TransportinfoWebApi.EFModels
{
    public class aLogContext : DbContext
    {
        /// <summary>
        /// Static, so one value is shared by every instance in the process; a change affects every
        /// context configured after it.
        /// </summary>
        private static string conStr;
        public aLogContext()
        {
        }

        public aLogContext(DbContextOptions<aLogContext> options)
            : base(options)
        {
        }

        public virtual DbSet<Errorlog> Errorlog { get; set; }

        protected override void OnModelCreating(ModelBuilder modelBuilder)
        {
            modelBuilder.Entity<Errorlog>(entity =>
            {
                entity.ToTable("errorlog");

                entity.Property(e => e.ErrorlogId).HasColumnName("errorlog_id");

                entity.Property(e => e.ClassName)
                    .HasColumnName("class_name")
                    .HasMaxLength(100);

                entity.Property(e => e.ExtraInfo).HasColumnName("extra_info");

                entity.Property(e => e.FileName)
                    .HasColumnName("file_name")
                    .HasMaxLength(200);

                entity.Property(e => e.IpAdress)
                    .HasColumnName("ip_adress")
                    .HasMaxLength(100);

                entity.Property(e => e.LineNo).HasColumnName("line_no");

                entity.Property(e => e.LogTime)
                    .HasColumnName("log_time")
                    .HasColumnType("datetime");

                entity.Property(e => e.MachineName)
                    .HasColumnName("machine_name")
                    .HasMaxLength(100);

                // Message, ProductName and StackTrace are the only properties marked IsRequired,
                // so their columns are NOT NULL and the database rejects an Errorlog row that
                // leaves any of them null. The other mapped string columns accept null.
                entity.Property(e => e.Message)
                    .IsRequired()
                    .HasColumnName("message");

                entity.Property(e => e.MethodName)
                    .HasColumnName("method_name")
                    .HasMaxLength(100);

                entity.Property(e => e.ProductName)
                    .IsRequired()
                    .HasColumnName("product_name")
                    .HasMaxLength(50);

                entity.Property(e => e.Source)
                    .HasColumnName("source")
                    .HasMaxLength(200);

                entity.Property(e => e.StackTrace)
                    .IsRequired()
                    .HasColumnName("stack_trace");

                entity.Property(e => e.UserId)
                    .HasColumnName("user_id")
                    .HasMaxLength(100);
            });
        }

        public static void SetConString(string str)
        {
            conStr = str;
        }

        protected override void OnConfiguring(DbContextOptionsBuilder optionsBuilder)
        {
            // IsConfigured is true when options passed to the second constructor already chose a
            // provider, and conStr is then ignored.
            if (!optionsBuilder.IsConfigured)
            {
                optionsBuilder.UseSqlServer(conStr);
            }
        }
    }
}
