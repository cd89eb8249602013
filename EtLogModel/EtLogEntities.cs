/*
 * Entity Framework 6 context exposing one DbSet per entity type, with its connection string read
 * from Config under EtLogConnectionString.
 */
using System.CodeDom;
using System.Data.Entity;
using System.Data.Entity.Infrastructure;
using System.Dynamic;
using TaltaLin;

namespace EtLogModel
{
    public class EtLogEntities : DbContext
    {
        public EtLogEntities() : base(Config.Get("EtLogConnectionString")) { }
        /// <summary>
        /// Throwing here means the model must come from mapping metadata named in the connection
        /// string; a plain connection string would make EF build the model here and fail.
        /// </summary>
        protected override void OnModelCreating(DbModelBuilder modelBuilder)
        {
            throw new UnintentionalCodeFirstException();
        }
        public DbSet<ProductImportColumns> ProductImportColumns { get; set; }
        public DbSet<SSCCCounters> SSCCCounters { get; set; }
        public DbSet<NIFs> NIFs { get; set; }
        public DbSet<Products> Products { get; set; }
        public DbSet<Companies> Companies { get; set; }
        public DbSet<AIs> AIs { get; set; }
        public DbSet<GTINs> GTINs { get; set; }
        public DbSet<Mix> Mix { get; set; }
        public DbSet<LabelsLog> LabelsLog { get; set; }
        public DbSet<Countries> Countries { get; set; }
    }
}
