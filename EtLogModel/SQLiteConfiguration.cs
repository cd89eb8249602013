/*
 * Registers SQLite with Entity Framework 6: a connection factory, the ADO.NET and EF provider
 * factories, and provider services under both invariant names. EF6 picks up a DbConfiguration
 * subclass from the context's assembly, so this runs before either context is first used.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Reflection;
using System.Data.Common;
using System.Data.Entity;
using System.Data.SQLite;
using System.Data.Entity.Core.Common;
using System.Data.Entity.Infrastructure;
using System.Data.SQLite.EF6;

namespace EtLogModel
{
    public class SQLiteConfiguration : DbConfiguration 
    {
        public SQLiteConfiguration()
        {
            try
            {
                SetDefaultConnectionFactory(new SQLiteConnectionFactory());

                // Provider factory for ADO.NET
                SetProviderFactory("System.Data.SQLite", SQLiteFactory.Instance);

                // Provider factory for EF
                SetProviderFactory("System.Data.SQLite.EF6", SQLiteProviderFactory.Instance);

                // Provider Services for EF
                Type type = Type.GetType("System.Data.SQLite.EF6.SQLiteProviderServices, System.Data.SQLite.EF6");
                // The provider services singleton is read through reflection from a non-public
                // static field. If the type lookup fails, type is null, the lookup throws, and the
                // empty catch keeps any registrations already made.
                FieldInfo fi = type.GetField("Instance", BindingFlags.NonPublic | BindingFlags.Static);
                SetProviderServices("System.Data.SQLite", (DbProviderServices)fi.GetValue(null));
                SetProviderServices("System.Data.SQLite.EF6", (DbProviderServices)fi.GetValue(null));
            }
            catch (Exception)
            {
            }
        }
    }

    public class SQLiteConnectionFactory : IDbConnectionFactory
    {
        /// <summary>
        /// The argument goes straight to SQLiteConnection, so it must be a full connection string
        /// rather than a name.
        /// </summary>
        public DbConnection CreateConnection(string nameOrConnectionString)
        {
            return new SQLiteConnection(nameOrConnectionString);
        }
    }
}
