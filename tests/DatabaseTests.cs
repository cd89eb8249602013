/*
 * Checks the schema upgrade and the discarding of unsaved changes against EtLog.db in AppPath.
 * Plain SQLite connections break and inspect the schema, and Entity Framework contexts check the
 * data.
 */
using System.Collections.Generic;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using EtLogModel;
using TaltaLin;
using Xunit;

public class DatabaseTests
{
    static SQLiteConnection Open()
    {
        var cn = new SQLiteConnection("data source=" + Path.Combine(Config.Get("AppPath"), "EtLog.db"));
        cn.Open();
        return cn;
    }

    static void Execute(string sql)
    {
        using (var cn = Open())
            new SQLiteCommand(sql, cn).ExecuteNonQuery();
    }

    static List<string> Columns(string table)
    {
        var columns = new List<string>();
        using (var cn = Open())
        using (var reader = new SQLiteCommand("PRAGMA table_info([" + table + "])", cn).ExecuteReader())
            while (reader.Read())
                columns.Add(reader.GetString(1));
        return columns;
    }

    [Fact]
    public void DBUpdateCreatesAMissingTableAndColumnAndSeedsTheCountriesOnce()
    {
        // The program reads countries.csv from its own folder, whatever the working folder.
        Directory.SetCurrentDirectory(Path.GetTempPath());
        // Closes the open windows and gives the shared context no entities from earlier tests.
        Desktop.NewStart();
        // Removes both the Countries table and the com_country column, so DBUpdate must restore
        // each.
        Execute("DROP TABLE IF EXISTS Countries; ALTER TABLE Companies DROP COLUMN com_country;");
        Assert.DoesNotContain("com_country", Columns("Companies"));

        new DBUpdater().DBUpdate();

        // Only the first three columns are checked, and in this order.
        Assert.Equal(new[] { "id", "code", "name" }, Columns("Countries").Take(3));
        Assert.Contains("com_country", Columns("Companies"));
        // The file has one line more than the rows DBUpdate creates from it.
        int lines = File.ReadAllLines(Path.Combine(Config.Get("AppPath"), "countries.csv")).Length - 1;
        using (var db = new EtLogEntities())
        {
            Assert.Equal(lines, db.Countries.Count());
            Assert.Equal("Polska", db.Countries.Single(c => c.code == "616").name);
            Assert.Equal("Holandia", db.Countries.Single(c => c.code == "528").name);
        }

        // A second run adds no rows, yet it renames code 528 from Holandia to Niderlandy, so
        // existing countries are updated rather than duplicated.
        new DBUpdater().DBUpdate();

        using (var db = new EtLogEntities())
        {
            Assert.Equal(lines, db.Countries.Count());
            Assert.Equal("Niderlandy", db.Countries.Single(c => c.code == "528").name);
        }

        // Countries without code 528 leave the other tables to be updated all the same.
        Execute("DELETE FROM Countries WHERE code = '528'; ALTER TABLE Companies DROP COLUMN com_country;");
        new DBUpdater().DBUpdate();
        Assert.Contains("com_country", Columns("Companies"));
    }

    [Fact]
    public void DiscardChangesRevertsAddedDeletedAndModifiedEntities()
    {
        var db = DataObjects.DbContext;
        var kept = new Companies { com_short_name = "Kept" };
        var deleted = new Companies { com_short_name = "Deleted" };
        db.Companies.Add(kept);
        db.Companies.Add(deleted);
        db.SaveChanges();
        // With nothing pending, DiscardChanges returns false.
        Assert.False(DataObjects.DiscardChanges<Companies>());

        var added = new Companies { com_short_name = "Added" };
        db.Companies.Add(added);
        db.Companies.Remove(deleted);
        kept.com_short_name = "Modified";

        // With pending changes it returns true. The added entity becomes Detached, and the deleted
        // and modified ones go back to Unchanged, with the modified name restored.
        Assert.True(DataObjects.DiscardChanges<Companies>());
        Assert.Equal(System.Data.Entity.EntityState.Detached, db.Entry(added).State);
        Assert.Equal(System.Data.Entity.EntityState.Unchanged, db.Entry(deleted).State);
        Assert.Equal(System.Data.Entity.EntityState.Unchanged, db.Entry(kept).State);
        // Nothing is left to write, so SaveChanges affects no rows.
        Assert.Equal(0, db.SaveChanges());
        // A separate context reads the database itself, not the shared context's cache.
        using (var fresh = new EtLogEntities())
        {
            Assert.Equal("Kept", fresh.Companies.Find(kept.com_id).com_short_name);
            Assert.NotNull(fresh.Companies.Find(deleted.com_id));
            Assert.False(fresh.Companies.Any(c => c.com_short_name == "Added"));
        }
    }
}
