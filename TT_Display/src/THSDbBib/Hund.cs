/*
 * Maps rows of the Hund table to objects holding an id and a name, using the shared SQLObjekt
 * search. The only lookup is by id, which returns the first match or null.
 */
using System;
using System.Collections;
using System.Data;

using DBFramework;

namespace THSDbBib.Timetracker
{
    /**
    Hund in der TimeTracker-Datenbank (Tabelle Hund)
    */
    public class Hund : SQLObjekt
    {
        public static string TABELLE = "Hund";

        public static DBAttrStatic HUNDEID = new DBAttrStatic(true, "hundeid", "Id", 6);
        public static DBAttrStatic NAME = new DBAttrStatic(false, "name", "Name", 50);

        private DBAttrInt hundeId = new DBAttrInt(HUNDEID);
        private DBAttrText name = new DBAttrText(NAME);

        private Hund()
        {
        }

        private Hund(DataRow row)
        {
            setzeWerte(row);
        }

        public override ArrayList getAttrVector()
        {
            return new ArrayList { hundeId, name };
        }

        protected override string getTableName()
        {
            return TABELLE;
        }

        public override ArrayList sucheInDB(DBConnect dbCon, ArrayList suchparameter)
        {
            ArrayList liste = new ArrayList();
            // The inherited four-argument sucheInDB runs the query. The empty suffix adds no
            // ordering, and setzeWerte turns each returned row into a Hund.
            foreach (DataRow row in sucheInDB(dbCon, suchparameter, "", TABELLE).Rows)
            {
                liste.Add(new Hund(row));
            }
            return liste;
        }

        private static Hund suche(DBConnect dbCon, ArrayList suchparameter)
        {
            ArrayList liste = new Hund().sucheInDB(dbCon, suchparameter);
            // Only the first row is used. An empty result gives null, so callers must check for
            // it.
            return liste.Count > 0 ? (Hund)liste[0] : null;
        }

        public static Hund getHundById(DBConnect dbCon, int hundeId)
        {
            // The id is passed as text with GLEICH, which gives a single equality condition on
            // hundeid.
            return suche(dbCon, new ArrayList { suchAttribut(new DBAttrInt(HUNDEID), DBAttrBasis.GLEICH, hundeId.ToString()) });
        }

        /// <summary>
        /// Calls aendern() on every access, even when the caller only reads the name.
        /// </summary>
        public DBAttrText getNameAttr()
        {
            aendern();
            return name;
        }
    }
}
