/*
 * Second Entity Framework 6 context, separate from EtLogEntities, that reads
 * LicenceConnectionString and exposes the Customers, Licences, Translations and Log sets.
 */
using System.CodeDom;
using System.Data.Entity;
using System.Data.Entity.Infrastructure;
using System.Dynamic;
using TaltaLin;

namespace EtLogModel
{
    public class LicenceEntities : DbContext 
    {
        public LicenceEntities() : base(Config.Get("LicenceConnectionString")) { }
        protected override void OnModelCreating(DbModelBuilder modelBuilder)
        {
            // As in EtLogEntities, the model must come from mapping metadata, since building it in
            // code throws.
            throw new UnintentionalCodeFirstException();
        }
        public virtual DbSet<Customers> Customers
        { get; set; }
        public virtual DbSet<Licences> Licences { get; set; }
        public virtual DbSet<Translations> Translations { get; set; }
        public virtual DbSet<Log> Log { get; set; }
    }
}
