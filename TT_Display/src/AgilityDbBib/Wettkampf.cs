/*
 * Maps rows of the Wettkampf table onto objects built on SQLObjekt. Static DBAttrStatic
 * descriptors define the columns, and each instance wraps them in its own DBAttrInt or DBAttrText
 * values, which getAttrVector lists in column order. Lookups by name or id go through the private
 * suche, which calls the sucheInDB override on an empty instance and keeps the first match. Both
 * constructors are private, so callers get instances only from these lookups, getNeuenWettkampf or
 * getLeerenWettkampf.
 */
using System;
using System.Collections;
using System.Data;

using DBFramework;

namespace AgilityDbBib
{
    /**
    Wettkampf mit Bezeichnung, Datum und Anzahl der Teams (Tabelle Wettkampf)
    */
    public class Wettkampf : SQLObjekt
    {
        public static string TABELLE = "Wettkampf";

        /// <summary>
        /// Of the six descriptors, only WKID is built with true as its first argument.
        /// </summary>
        public static DBAttrStatic WKID = new DBAttrStatic(true, "wkid", "Wettkampf", 6);
        public static DBAttrStatic TURNIERID = new DBAttrStatic(false, "turnierid", "Turnier", 6);
        public static DBAttrStatic KENNZIFFER = new DBAttrStatic(false, "kennziffer", "Kennziffer", 6);
        public static DBAttrStatic BEZEICHNUNG = new DBAttrStatic(false, "bezeichnung", "Bezeichnung", 80);
        public static DBAttrStatic DATUM = new DBAttrStatic(false, "datum", "Datum", 20);
        public static DBAttrStatic TEAMSCNT = new DBAttrStatic(false, "teamscnt", "Anzahl Teams", 6);

        /// <summary>
        /// Field initializers give each instance its own attribute objects, while the static
        /// descriptors are shared.
        /// </summary>
        private DBAttrInt wkId = new DBAttrInt(WKID);
        private DBAttrInt turnierId = new DBAttrInt(TURNIERID);
        private DBAttrInt kennziffer = new DBAttrInt(KENNZIFFER);
        private DBAttrText bezeichnung = new DBAttrText(BEZEICHNUNG);
        private DBAttrText datum = new DBAttrText(DATUM);
        private DBAttrInt teamsCnt = new DBAttrInt(TEAMSCNT);

        private Wettkampf()
        {
        }

        private Wettkampf(DataRow row)
        {
            // Fills the attributes from the row through the base class's setzeWerte; sucheInDB
            // uses this for each result row.
            setzeWerte(row);
        }

        public override ArrayList getAttrVector()
        {
            return new ArrayList { wkId, turnierId, kennziffer, bezeichnung, datum, teamsCnt };
        }

        protected override string getTableName()
        {
            return TABELLE;
        }

        public override ArrayList sucheInDB(DBConnect dbCon, ArrayList suchparameter)
        {
            ArrayList liste = new ArrayList();
            // Runs the base query with an empty ordering text and wraps each returned row, so no
            // rows gives an empty list.
            foreach (DataRow row in sucheInDB(dbCon, suchparameter, "", TABELLE).Rows)
            {
                liste.Add(new Wettkampf(row));
            }
            return liste;
        }

        private static Wettkampf suche(DBConnect dbCon, ArrayList suchparameter)
        {
            // The empty instance only serves to reach the sucheInDB override; if several rows
            // match, all but the first are dropped.
            ArrayList liste = new Wettkampf().sucheInDB(dbCon, suchparameter);
            return liste.Count > 0 ? (Wettkampf)liste[0] : null;
        }

        public static DataTable getAllWettkaempfe(DBConnect dbCon)
        {
            return sucheInDB(dbCon, new ArrayList(), " ORDER BY wkid", TABELLE);
        }

        public static Wettkampf getWettkampfByName(DBConnect dbCon, string bezeichnung)
        {
            // A throwaway attribute describes the equality condition on bezeichnung; with no
            // matching row the result is null.
            return suche(dbCon, new ArrayList { suchAttribut(new DBAttrText(BEZEICHNUNG), DBAttrBasis.GLEICH, bezeichnung) });
        }

        public static Wettkampf getWettkampfById(DBConnect dbCon, int wkId)
        {
            return suche(dbCon, new ArrayList { suchAttribut(new DBAttrInt(WKID), DBAttrBasis.GLEICH, wkId.ToString()) });
        }

        /**
        Neuer Wettkampf (noch nicht gespeichert); null, wenn die Bezeichnung schon vergeben ist
    */
        public static Wettkampf getNeuenWettkampf(DBConnect dbCon, string bezeichnung, string datum)
        {
            // Name uniqueness is checked with a separate query before the object exists; id,
            // turnier, kennziffer and team count keep their attribute defaults.
            if (getWettkampfByName(dbCon, bezeichnung) != null)
            {
                return null;
            }
            Wettkampf wettkampf = new Wettkampf();
            wettkampf.bezeichnung.setValue(bezeichnung);
            wettkampf.datum.setValue(datum);
            return wettkampf;
        }

        public static Wettkampf getLeerenWettkampf()
        {
            return new Wettkampf();
        }

        public DBAttrInt getWkIdAttr()
        {
            // Each of these getters calls aendern() before handing out the attribute, so a caller
            // that then changes the value has already passed through it; kennziffer, bezeichnung
            // and datum have no such getter.
            aendern();
            return wkId;
        }
        public DBAttrInt getTurnierIdAttr()
        {
            aendern();
            return turnierId;
        }
        public DBAttrInt getTeamsCntAttr()
        {
            aendern();
            return teamsCnt;
        }
    }
}
