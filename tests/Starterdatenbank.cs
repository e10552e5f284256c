/*
 * Gives each test object its own temporary folder holding fresh copies of the two databases
 * shipped in the output directory, with one connection to each. Tests change data only in these
 * copies and can seed them through ausfuehren; Dispose removes the folder again.
 */
using System;
using System.IO;
using DBFramework;

namespace Tests
{
    /* Kopie der ausgelieferten Startdatenbanken in einem eigenen Ordner je Test */
    public class Starterdatenbank : IDisposable
    {
        /// <summary>
        /// A new GUID per instance keeps the copies of different tests apart.
        /// </summary>
        public string Ordner = Path.Combine(Path.GetTempPath(), "ttd-" + Guid.NewGuid());
        public DBConnect dbCon;
        public DBConnect dbConTT;

        public Starterdatenbank()
        {
            Directory.CreateDirectory(Ordner);
            string quelle = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "datenbank");
            File.Copy(Path.Combine(quelle, "tt-display-agility.db"), Path.Combine(Ordner, "tt-display-agility.db"));
            File.Copy(Path.Combine(quelle, "TimeTracker.sqlite"), Path.Combine(Ordner, "TimeTracker.sqlite"));
            dbCon = new DBConnect(Path.Combine(Ordner, "tt-display-agility.db"));
            dbConTT = new DBConnect(Path.Combine(Ordner, "TimeTracker.sqlite"));
        }

        public static void ausfuehren(DBConnect dbCon, string sqlText)
        {
            SQLObjekt.executeUpdate(dbCon, sqlText);
        }

        public virtual void Dispose()
        {
            // Pooled SQLite connections are released first, so they no longer hold the database
            // files when the folder is deleted.
            System.Data.SQLite.SQLiteConnection.ClearAllPools();
            Directory.Delete(Ordner, true);
        }
    }
}
