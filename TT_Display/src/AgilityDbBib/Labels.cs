/*
 * Maps rows of the Labels table to objects with an id, a description and a one-character lastused
 * column. It offers lookups by id or by description, plus the whole table ordered by id. The
 * lookups return the first matching row as an object, or null.
 */
using System;
using System.Collections;
using System.Data;

using DBFramework;

namespace AgilityDbBib
{
    /**
    Etikettenvorlage fuer den Barcodedruck; die Masse liest FormPrintBarcode direkt aus der Tabelle (Tabelle Labels)
    */
    public class Labels : SQLObjekt
    {
        public static string TABELLE = "Labels";

        /// <summary>
        /// Only labelid is built with true as its first argument.
        /// </summary>
        public static DBAttrStatic LABELID = new DBAttrStatic(true, "labelid", "Id", 6);
        public static DBAttrStatic BEZEICHNUNG = new DBAttrStatic(false, "bezeichnung", "Bezeichnung", 50);
        /// <summary>
        /// lastused has size 1 and is held as text, not as an integer.
        /// </summary>
        public static DBAttrStatic LASTUSED = new DBAttrStatic(false, "lastused", "Zuletzt benutzt", 1);

        private DBAttrInt labelId = new DBAttrInt(LABELID);
        private DBAttrText bezeichnung = new DBAttrText(BEZEICHNUNG);
        private DBAttrText lastUsed = new DBAttrText(LASTUSED);

        private Labels()
        {
        }

        private Labels(DataRow row)
        {
            setzeWerte(row);
        }

        public override ArrayList getAttrVector()
        {
            // Only these three columns are mapped through this object, in this order.
            return new ArrayList { labelId, bezeichnung, lastUsed };
        }

        protected override string getTableName()
        {
            return TABELLE;
        }

        public override ArrayList sucheInDB(DBConnect dbCon, ArrayList suchparameter)
        {
            ArrayList liste = new ArrayList();
            // The empty suffix adds no ordering; each row becomes its own instance.
            foreach (DataRow row in sucheInDB(dbCon, suchparameter, "", TABELLE).Rows)
            {
                liste.Add(new Labels(row));
            }
            return liste;
        }

        private static Labels suche(DBConnect dbCon, ArrayList suchparameter)
        {
            ArrayList liste = new Labels().sucheInDB(dbCon, suchparameter);
            // Returns the first match or null; if several labels share a description, only one of
            // them is returned.
            return liste.Count > 0 ? (Labels)liste[0] : null;
        }

        public static DataTable getLabels(DBConnect dbCon)
        {
            // Returns raw rows, not objects, ordered by labelid.
            return sucheInDB(dbCon, new ArrayList(), " ORDER BY labelid", TABELLE);
        }

        public static Labels getLabelById(DBConnect dbCon, int labelId)
        {
            return suche(dbCon, new ArrayList { suchAttribut(new DBAttrInt(LABELID), DBAttrBasis.GLEICH, labelId.ToString()) });
        }

        public static Labels getLabelByBezeichnung(DBConnect dbCon, string bezeichnung)
        {
            // A fresh DBAttrText on BEZEICHNUNG serves as the template for an equality condition
            // on the given text.
            return suche(dbCon, new ArrayList { suchAttribut(new DBAttrText(BEZEICHNUNG), DBAttrBasis.GLEICH, bezeichnung) });
        }

        /// <summary>
        /// There is no getter for bezeichnung. Both getters call aendern before returning, even for
        /// read-only use.
        /// </summary>
        public DBAttrInt getLabelIdAttr()
        {
            aendern();
            return labelId;
        }
        public DBAttrText getLastUsedAttr()
        {
            aendern();
            return lastUsed;
        }
    }
}
