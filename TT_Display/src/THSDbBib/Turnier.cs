/*
 * Maps the Turnier table, in which each tournament belongs to an organizer and a tournament type.
 * Both public queries filter on these two ids through the shared suchparameter helper. One returns
 * all matching rows as a DataTable ordered by name. The other adds the name as a third condition
 * and returns the first matching object or null.
 */
using System;
using System.Collections;
using System.Data;

using DBFramework;

namespace THSDbBib.Timetracker
{
    /**
    Turnier eines Veranstalters in der TimeTracker-Datenbank (Tabelle Turnier)
    */
    public class Turnier : SQLObjekt
    {
        public static string TABELLE = "Turnier";

        public static DBAttrStatic TURNIERID = new DBAttrStatic(true, "turnierid", "Id", 6);
        public static DBAttrStatic VERANSTALTERID = new DBAttrStatic(false, "veranstalterid", "Veranstalter", 6);
        public static DBAttrStatic TURNIERARTID = new DBAttrStatic(false, "turnierartid", "Turnierart", 6);
        public static DBAttrStatic BEZEICHNUNG = new DBAttrStatic(false, "bezeichnung", "Bezeichnung", 80);

        private DBAttrInt turnierId = new DBAttrInt(TURNIERID);
        private DBAttrInt veranstalterId = new DBAttrInt(VERANSTALTERID);
        private DBAttrInt turnierArtId = new DBAttrInt(TURNIERARTID);
        private DBAttrText bezeichnung = new DBAttrText(BEZEICHNUNG);

        private Turnier()
        {
        }

        private Turnier(DataRow row)
        {
            setzeWerte(row);
        }

        public override ArrayList getAttrVector()
        {
            return new ArrayList { turnierId, veranstalterId, turnierArtId, bezeichnung };
        }

        protected override string getTableName()
        {
            return TABELLE;
        }

        public override ArrayList sucheInDB(DBConnect dbCon, ArrayList suchparameter)
        {
            ArrayList liste = new ArrayList();
            foreach (DataRow row in sucheInDB(dbCon, suchparameter, "", TABELLE).Rows)
            {
                liste.Add(new Turnier(row));
            }
            return liste;
        }

        private static Turnier suche(DBConnect dbCon, ArrayList suchparameter)
        {
            // A throwaway instance is needed because sucheInDB is an instance override; only its
            // result list is kept.
            ArrayList liste = new Turnier().sucheInDB(dbCon, suchparameter);
            return liste.Count > 0 ? (Turnier)liste[0] : null;
        }

        /// <summary>
        /// Builds a new list on each call, so the name lookup can append its condition without
        /// affecting other queries.
        /// </summary>
        private static ArrayList suchparameter(int veranstalterId, int turnierArtId)
        {
            return new ArrayList { suchAttribut(new DBAttrInt(VERANSTALTERID), DBAttrBasis.GLEICH, veranstalterId.ToString()),
                suchAttribut(new DBAttrInt(TURNIERARTID), DBAttrBasis.GLEICH, turnierArtId.ToString()) };
        }

        public static DataTable getAllTurniereByVeranstalterIdAndTurnierArtId(DBConnect dbCon, int veranstalterId, int turnierArtId)
        {
            // Returns raw rows rather than Turnier objects, sorted by bezeichnung.
            return sucheInDB(dbCon, suchparameter(veranstalterId, turnierArtId), " ORDER BY bezeichnung", TABELLE);
        }

        public static Turnier getTurnierByNameVeranstalterIdAndturnierArtId(DBConnect dbCon, string bezeichnung, int veranstalterId, int turnierArtId)
        {
            ArrayList parameter = suchparameter(veranstalterId, turnierArtId);
            // The name must match exactly (GLEICH). If several tournaments share name, organizer
            // and type, only the first one found is returned.
            parameter.Add(suchAttribut(new DBAttrText(BEZEICHNUNG), DBAttrBasis.GLEICH, bezeichnung));
            return suche(dbCon, parameter);
        }

        /// <summary>
        /// Calls aendern() on every access, even when the id is only read.
        /// </summary>
        public DBAttrInt getTurnierIdAttr()
        {
            aendern();
            return turnierId;
        }
    }
}
