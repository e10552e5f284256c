/*
 * Maps the stored settings row: the competition, discipline, group and start line loaded last, an
 * autoload value and a sort option for the time limit. getSettings reads the first row of the
 * table with no filter, and getNeueSettings builds an unsaved object from explicit values. The
 * getters call aendern before returning an attribute.
 */
using System;
using System.Collections;
using System.Data;

using DBFramework;

namespace AgilityDbBib
{
    /**
    Zuletzt geladener Wettkampf, Disziplin, Gruppe und Startzeile (Tabelle Settings)
    */
    public class Settings : SQLObjekt
    {
        public static string TABELLE = "Settings";

        /// <summary>
        /// wkid is the only descriptor built with true as its first argument.
        /// </summary>
        public static DBAttrStatic WKID = new DBAttrStatic(true, "wkid", "Wettkampf", 6);
        /// <summary>
        /// autoload has size 1 and is held as an integer.
        /// </summary>
        public static DBAttrStatic AUTOLOAD = new DBAttrStatic(false, "autoload", "Automatisch laden", 1);
        public static DBAttrStatic DISZIPLIN = new DBAttrStatic(false, "disziplin", "Disziplin", 20);
        public static DBAttrStatic GRUPPE = new DBAttrStatic(false, "gruppe", "Gruppe", 20);
        public static DBAttrStatic STARTNO = new DBAttrStatic(false, "startno", "Startzeile", 6);
        public static DBAttrStatic SORTTIMELIMIT = new DBAttrStatic(false, "sorttimelimit", "Sortierung Zeitlimit", 6);

        private DBAttrInt wkId = new DBAttrInt(WKID);
        private DBAttrInt autoLoad = new DBAttrInt(AUTOLOAD);
        private DBAttrText disziplin = new DBAttrText(DISZIPLIN);
        private DBAttrText gruppe = new DBAttrText(GRUPPE);
        private DBAttrInt startNo = new DBAttrInt(STARTNO);
        private DBAttrInt sortTimeLimit = new DBAttrInt(SORTTIMELIMIT);

        private Settings()
        {
        }

        private Settings(DataRow row)
        {
            setzeWerte(row);
        }

        public override ArrayList getAttrVector()
        {
            // Six attributes, in the order the row columns are listed.
            return new ArrayList { wkId, autoLoad, disziplin, gruppe, startNo, sortTimeLimit };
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
                liste.Add(new Settings(row));
            }
            return liste;
        }

        private static Settings suche(DBConnect dbCon, ArrayList suchparameter)
        {
            ArrayList liste = new Settings().sucheInDB(dbCon, suchparameter);
            // With several rows, the first one the database returns is used.
            return liste.Count > 0 ? (Settings)liste[0] : null;
        }

        /**
        Die gespeicherten Einstellungen; null, wenn keine gespeichert sind
    */
        public static Settings getSettings(DBConnect dbCon)
        {
            // An empty condition list lets every row qualify, so this reads the first settings
            // row, or null for an empty table.
            return suche(dbCon, new ArrayList());
        }

        public static Settings getNeueSettings(DBConnect dbCon, int wkId, int autoLoad, string disziplin, string gruppe, int startNo, int sortTimeLimit)
        {
            // All six values are set explicitly. The integer columns use the int overload, so
            // nothing is parsed; a null discipline or group becomes LEERSTRING.
            Settings settings = new Settings();
            settings.wkId.setValue(wkId);
            settings.autoLoad.setValue(autoLoad);
            settings.disziplin.setValue(disziplin);
            settings.gruppe.setValue(gruppe);
            settings.startNo.setValue(startNo);
            settings.sortTimeLimit.setValue(sortTimeLimit);
            return settings;
        }

        public static Settings getLeereSettings()
        {
            // Every value stays at LEERINT or LEERSTRING.
            return new Settings();
        }

        public static DataTable getSettingsTable(DBConnect dbCon)
        {
            // Returns the whole table as raw rows, with no ordering.
            return sucheInDB(dbCon, new ArrayList(), "", TABELLE);
        }

        /// <summary>
        /// Getters exist for five of the six values; sortTimeLimit is set only through
        /// getNeueSettings or from a row. Each getter calls aendern before returning.
        /// </summary>
        public DBAttrInt getWkIdAttr()
        {
            aendern();
            return wkId;
        }
        public DBAttrInt getAutoLoadAttr()
        {
            aendern();
            return autoLoad;
        }
        public DBAttrText getDisziplinAttr()
        {
            aendern();
            return disziplin;
        }
        public DBAttrText getGruppeAttr()
        {
            aendern();
            return gruppe;
        }
        public DBAttrInt getStartNoAttr()
        {
            aendern();
            return startNo;
        }
    }
}
