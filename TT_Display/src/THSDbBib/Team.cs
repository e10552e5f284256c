/*
 * Maps the Team table, which ties a handler and a dog to a tournament together with a start
 * number, a group and per-discipline entries. Unlike the other table classes it has no
 * single-object lookup. getAgilityTeams returns the raw DataTable for one tournament sorted by
 * start number, while sucheInDB turns matching rows into Team objects.
 */
using System;
using System.Collections;
using System.Data;

using DBFramework;

namespace THSDbBib
{
    /**
    Team (Hundefuehrer mit Hund) eines Turniers der TimeTracker-Datenbank (Tabelle Team)
    */
    public class Team : SQLObjekt
    {
        public static string TABELLE = "Team";

        public static DBAttrStatic TEAMID = new DBAttrStatic(true, "teamid", "Id", 6);
        public static DBAttrStatic TURNIERID = new DBAttrStatic(false, "turnierid", "Turnier", 6);
        public static DBAttrStatic HUNDEFUEHRERID = new DBAttrStatic(false, "hundefuehrerid", "Hundefuehrer", 6);
        public static DBAttrStatic HUNDEID = new DBAttrStatic(false, "hundeid", "Hund", 6);
        public static DBAttrStatic STARTNUMMER = new DBAttrStatic(false, "startnummer", "Start-Nr.", 6);
        public static DBAttrStatic GRUPPE = new DBAttrStatic(false, "gruppe", "Gruppe", 3);
        public static DBAttrStatic ALAUF = new DBAttrStatic(false, "alauf", "A-Lauf", 3);
        public static DBAttrStatic JUMPING = new DBAttrStatic(false, "jumping", "Jumping", 3);
        public static DBAttrStatic OPEN = new DBAttrStatic(false, "open", "Open", 3);

        private DBAttrInt teamId = new DBAttrInt(TEAMID);
        private DBAttrInt turnierId = new DBAttrInt(TURNIERID);
        private DBAttrInt hundefuehrerId = new DBAttrInt(HUNDEFUEHRERID);
        private DBAttrInt hundeId = new DBAttrInt(HUNDEID);
        private DBAttrInt startnummer = new DBAttrInt(STARTNUMMER);
        /// <summary>
        /// gruppe, aLauf and jumping are integer attributes, while open is a text attribute.
        /// </summary>
        private DBAttrInt gruppe = new DBAttrInt(GRUPPE);
        private DBAttrInt aLauf = new DBAttrInt(ALAUF);
        private DBAttrInt jumping = new DBAttrInt(JUMPING);
        private DBAttrText open = new DBAttrText(OPEN);

        private Team()
        {
        }

        private Team(DataRow row)
        {
            setzeWerte(row);
        }

        public override ArrayList getAttrVector()
        {
            // The order follows the declared statics: the team id first, then the tournament,
            // handler and dog keys, then the discipline columns.
            return new ArrayList { teamId, turnierId, hundefuehrerId, hundeId, startnummer, gruppe, aLauf, jumping, open };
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
                liste.Add(new Team(row));
            }
            return liste;
        }

        /**
        Die Teams eines Turniers, nach Start-Nr.
    */
        public static DataTable getAgilityTeams(DBConnect dbCon, int turnierId)
        {
            // The only condition is turnierid equal to the given id, with the id passed as text.
            ArrayList suchparameter = new ArrayList { suchAttribut(new DBAttrInt(TURNIERID), DBAttrBasis.GLEICH, turnierId.ToString()) };
            // The ORDER BY suffix is appended to the generated query, so rows come back in
            // ascending start number.
            return sucheInDB(dbCon, suchparameter, " ORDER BY startnummer", TABELLE);
        }

    }
}
