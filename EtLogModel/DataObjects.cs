using System;
using System.Data.Entity;
using System.Data.Entity.Infrastructure;
using System.Linq;
using NorveNex;

namespace EtLogModel
{
    public static class DataObjects
    {
        public static EtLogEntities DbContext = new EtLogEntities();
        
        /// <summary>
        /// Reverts unsaved edits to tracked entities of type T in the shared context and returns
        /// true if any entry changed state. Exceptions are logged and reported as false.
        /// </summary>
        public static bool DiscardChanges<T>() where T : class
        {
            try
            {
                bool Result = false;
                // The tracked entities are copied first because detaching and reloading change
                // them during the loop; Local would leave out the deleted ones.
                foreach (var o in DbContext.ChangeTracker.Entries<T>().Select(x => x.Entity).ToList())
                {
                    DbEntityEntry e = DbContext.Entry(o);
                    switch (e.State)
                    {
                        // Entities that were added but never saved are detached, so they disappear
                        // from Local.
                        case EntityState.Added:
                            Result = true;
                            e.State = EntityState.Detached;
                            break;
                        // Reload refetches the row from the database and makes a deleted entity
                        // Unchanged again; a modified one loses the pending update and the edited
                        // values in memory.
                        case EntityState.Deleted:
                        case EntityState.Modified:
                            e.Reload();
                            Result = true;
                            break;
                    }
                }
                return Result;
            }
            catch (Exception ex)
            {
                Tools.LogErr(ex);
                return false;
            }
        }
    }
}
