/*
 * Maps the Hundefuehrer table (id, first name, last name) the same way as the other table classes.
 * Rows found through SQLObjekt become objects, and getHundefuehrerById returns the first match or
 * null. Both name getters call aendern() before handing out their attribute.
 */
using System;
using System.Collections;
using System.Data;

using DBFramework;

namespace THSDbBib.Timetracker
{
    /**
    Hundefuehrer in der TimeTracker-Datenbank (Tabelle Hundefuehrer)
    */
    public class Hundefuehrer : SQLObjekt
    {
        public static string TABELLE = "Hundefuehrer";

        public static DBAttrStatic HUNDEFUEHRERID = new DBAttrStatic(true, "hundefuehrerid", "Id", 6);
        public static DBAttrStatic VORNAME = new DBAttrStatic(false, "vorname", "Vorname", 50);
        public static DBAttrStatic NACHNAME = new DBAttrStatic(false, "nachname", "Nachname", 50);

        private DBAttrInt hundefuehrerId = new DBAttrInt(HUNDEFUEHRERID);
        private DBAttrText vorname = new DBAttrText(VORNAME);
        private DBAttrText nachname = new DBAttrText(NACHNAME);

        private Hundefuehrer()
        {
        }

        private Hundefuehrer(DataRow row)
        {
            setzeWerte(row);
        }

        public override ArrayList getAttrVector()
        {
            return new ArrayList { hundefuehrerId, vorname, nachname };
        }

        protected override string getTableName()
        {
            return TABELLE;
        }

        public override ArrayList sucheInDB(DBConnect dbCon, ArrayList suchparameter)
        {
            ArrayList liste = new ArrayList();
            // The empty suffix means rows arrive unordered; each one is filled into a new object
            // through the private row constructor.
            foreach (DataRow row in sucheInDB(dbCon, suchparameter, "", TABELLE).Rows)
            {
                liste.Add(new Hundefuehrer(row));
            }
            return liste;
        }

        private static Hundefuehrer suche(DBConnect dbCon, ArrayList suchparameter)
        {
            ArrayList liste = new Hundefuehrer().sucheInDB(dbCon, suchparameter);
            // When several rows match, only the first is returned; no match gives null.
            return liste.Count > 0 ? (Hundefuehrer)liste[0] : null;
        }

        public static Hundefuehrer getHundefuehrerById(DBConnect dbCon, int hundefuehrerId)
        {
            // Single equality condition on hundefuehrerid, with the id converted to text for
            // suchAttribut.
            return suche(dbCon, new ArrayList { suchAttribut(new DBAttrInt(HUNDEFUEHRERID), DBAttrBasis.GLEICH, hundefuehrerId.ToString()) });
        }

        /// <summary>
        /// Like getNachnameAttr, this calls aendern() on every access, including pure reads.
        /// </summary>
        public DBAttrText getVornameAttr()
        {
            aendern();
            return vorname;
        }
        public DBAttrText getNachnameAttr()
        {
            aendern();
            return nachname;
        }
    }
}
