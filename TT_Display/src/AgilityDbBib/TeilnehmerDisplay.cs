/*
 * Maps rows of the Teilnehmer table. Each row is one participant of a competition, with handler
 * and dog names, start data, discipline columns, results for the runs A1, J1, O1 and S1, and
 * registration and payment columns. List queries filter by competition and by a prefix on one
 * discipline column, optionally by group, and return raw DataTables in an order the caller
 * chooses. Single lookups by id, or by start number within a competition, return an object or
 * null. getNeuenTeilnehmer refuses a start number already used in the competition; otherwise it
 * builds an unsaved participant with zeroed results.
 */
using System;
using System.Collections;
using System.Data;

using DBFramework;

namespace AgilityDbBib
{
    /**
    Teilnehmer eines Wettkampfs mit seinen Ergebnissen (Tabelle Teilnehmer)
    */
    public class TeilnehmerDisplay : SQLObjekt
    {
        /// <summary>
        /// Table name used by getTableName and by every query below.
        /// </summary>
        public static string TABELLE = "Teilnehmer";

        /// <summary>
        /// Only id is built with true as its first argument; wkid is false here, unlike in
        /// Attributes and Settings.
        /// </summary>
        public static DBAttrStatic ID = new DBAttrStatic(true, "id", "Id", 6);
        public static DBAttrStatic WKID = new DBAttrStatic(false, "wkid", "Wettkampf", 6);
        public static DBAttrStatic TEAMNR = new DBAttrStatic(false, "TeamNr", "Team-Nr.", 6);
        public static DBAttrStatic STARTNR = new DBAttrStatic(false, "StartNr", "Start-Nr.", 6);
        public static DBAttrStatic HFVORNAME = new DBAttrStatic(false, "HfVorname", "Vorname", 50);
        public static DBAttrStatic HFNACHNAME = new DBAttrStatic(false, "HfNachname", "Nachname", 50);
        public static DBAttrStatic HUNDNAME = new DBAttrStatic(false, "HundName", "Hund", 50);
        public static DBAttrStatic STARTPOS = new DBAttrStatic(false, "StartPos", "Start-Pos.", 6);
        public static DBAttrStatic CAPDISZIPLINEN = new DBAttrStatic(false, "CapDisziplinen", "CAP-Disziplinen", 50);
        /// <summary>
        /// The four discipline columns hold text; the group queries below match them by prefix.
        /// </summary>
        public static DBAttrStatic ALAUF = new DBAttrStatic(false, "A_Lauf", "A-Lauf", 20);
        public static DBAttrStatic JUMPING = new DBAttrStatic(false, "Jumping", "Jumping", 20);
        public static DBAttrStatic OPEN = new DBAttrStatic(false, "Open", "Open", 20);
        public static DBAttrStatic SPIELE = new DBAttrStatic(false, "Spiele", "Spiele", 20);
        public static DBAttrStatic GRUPPE = new DBAttrStatic(false, "Gruppe", "Gruppe", 20);
        /// <summary>
        /// Each run has four result columns: errors, refusals, run time and Dis. Only the run time
        /// is text, with size 10; the other three are integers with size 3.
        /// </summary>
        public static DBAttrStatic FEHLER_A1 = new DBAttrStatic(false, "Fehler_A1", "Fehler A1", 3);
        public static DBAttrStatic VERWEIGERUNGEN_A1 = new DBAttrStatic(false, "Verweigerungen_A1", "Verweigerungen A1", 3);
        public static DBAttrStatic LAUFZEIT_A1 = new DBAttrStatic(false, "Laufzeit_A1", "Laufzeit A1", 10);
        public static DBAttrStatic DIS_A1 = new DBAttrStatic(false, "Dis_A1", "Dis A1", 3);
        public static DBAttrStatic FEHLER_J1 = new DBAttrStatic(false, "Fehler_J1", "Fehler J1", 3);
        public static DBAttrStatic VERWEIGERUNGEN_J1 = new DBAttrStatic(false, "Verweigerungen_J1", "Verweigerungen J1", 3);
        public static DBAttrStatic LAUFZEIT_J1 = new DBAttrStatic(false, "Laufzeit_J1", "Laufzeit J1", 10);
        public static DBAttrStatic DIS_J1 = new DBAttrStatic(false, "Dis_J1", "Dis J1", 3);
        public static DBAttrStatic FEHLER_O1 = new DBAttrStatic(false, "Fehler_O1", "Fehler O1", 3);
        public static DBAttrStatic VERWEIGERUNGEN_O1 = new DBAttrStatic(false, "Verweigerungen_O1", "Verweigerungen O1", 3);
        public static DBAttrStatic LAUFZEIT_O1 = new DBAttrStatic(false, "Laufzeit_O1", "Laufzeit O1", 10);
        public static DBAttrStatic DIS_O1 = new DBAttrStatic(false, "Dis_O1", "Dis O1", 3);
        public static DBAttrStatic FEHLER_S1 = new DBAttrStatic(false, "Fehler_S1", "Fehler S1", 3);
        public static DBAttrStatic VERWEIGERUNGEN_S1 = new DBAttrStatic(false, "Verweigerungen_S1", "Verweigerungen S1", 3);
        public static DBAttrStatic LAUFZEIT_S1 = new DBAttrStatic(false, "Laufzeit_S1", "Laufzeit S1", 10);
        public static DBAttrStatic DIS_S1 = new DBAttrStatic(false, "Dis_S1", "Dis S1", 3);
        /// <summary>
        /// Link ids, day, class and registration columns; gebuehr is held as text, not as a number.
        /// </summary>
        public static DBAttrStatic TEAMID = new DBAttrStatic(false, "teamid", "Team-Id", 6);
        public static DBAttrStatic HFID = new DBAttrStatic(false, "hfid", "Hundefuehrer-Id", 6);
        public static DBAttrStatic HUNDID = new DBAttrStatic(false, "hundid", "Hunde-Id", 6);
        public static DBAttrStatic TAG = new DBAttrStatic(false, "tag", "Tag", 3);
        public static DBAttrStatic DISZIPLINID = new DBAttrStatic(false, "DisziplinId", "Disziplin-Id", 6);
        public static DBAttrStatic CLASSID = new DBAttrStatic(false, "classId", "Klassen-Id", 6);
        public static DBAttrStatic GEMELDET = new DBAttrStatic(false, "gemeldet", "Gemeldet", 3);
        public static DBAttrStatic WARTEND = new DBAttrStatic(false, "wartend", "Wartend", 3);
        public static DBAttrStatic GEBUEHR = new DBAttrStatic(false, "gebuehr", "Startgebuehr", 10);
        public static DBAttrStatic BEZAHLT = new DBAttrStatic(false, "bezahlt", "Bezahlt", 3);
        public static DBAttrStatic ERMAESSIGT = new DBAttrStatic(false, "ermaessigt", "Ermaessigt", 3);
        public static DBAttrStatic ANMERKUNG = new DBAttrStatic(false, "anmerkung", "Anmerkung", 255);

        /// <summary>
        /// Fields mirror the descriptors one for one and start at LEERINT or LEERSTRING.
        /// </summary>
        private DBAttrInt id = new DBAttrInt(ID);
        private DBAttrInt wkId = new DBAttrInt(WKID);
        private DBAttrInt teamNr = new DBAttrInt(TEAMNR);
        private DBAttrInt startNr = new DBAttrInt(STARTNR);
        private DBAttrText hfVorname = new DBAttrText(HFVORNAME);
        private DBAttrText hfNachname = new DBAttrText(HFNACHNAME);
        private DBAttrText hundName = new DBAttrText(HUNDNAME);
        private DBAttrInt startPos = new DBAttrInt(STARTPOS);
        private DBAttrText capDisziplinen = new DBAttrText(CAPDISZIPLINEN);
        private DBAttrText aLauf = new DBAttrText(ALAUF);
        private DBAttrText jumping = new DBAttrText(JUMPING);
        private DBAttrText open = new DBAttrText(OPEN);
        private DBAttrText spiele = new DBAttrText(SPIELE);
        private DBAttrText gruppe = new DBAttrText(GRUPPE);
        private DBAttrInt fehlerA1 = new DBAttrInt(FEHLER_A1);
        private DBAttrInt verweigerungenA1 = new DBAttrInt(VERWEIGERUNGEN_A1);
        /// <summary>
        /// Run times are DBAttrText, so a value such as "0.00" is kept exactly as given.
        /// </summary>
        private DBAttrText laufzeitA1 = new DBAttrText(LAUFZEIT_A1);
        private DBAttrInt disA1 = new DBAttrInt(DIS_A1);
        private DBAttrInt fehlerJ1 = new DBAttrInt(FEHLER_J1);
        private DBAttrInt verweigerungenJ1 = new DBAttrInt(VERWEIGERUNGEN_J1);
        private DBAttrText laufzeitJ1 = new DBAttrText(LAUFZEIT_J1);
        private DBAttrInt disJ1 = new DBAttrInt(DIS_J1);
        private DBAttrInt fehlerO1 = new DBAttrInt(FEHLER_O1);
        private DBAttrInt verweigerungenO1 = new DBAttrInt(VERWEIGERUNGEN_O1);
        private DBAttrText laufzeitO1 = new DBAttrText(LAUFZEIT_O1);
        private DBAttrInt disO1 = new DBAttrInt(DIS_O1);
        private DBAttrInt fehlerS1 = new DBAttrInt(FEHLER_S1);
        private DBAttrInt verweigerungenS1 = new DBAttrInt(VERWEIGERUNGEN_S1);
        private DBAttrText laufzeitS1 = new DBAttrText(LAUFZEIT_S1);
        private DBAttrInt disS1 = new DBAttrInt(DIS_S1);
        private DBAttrInt teamId = new DBAttrInt(TEAMID);
        private DBAttrInt hfId = new DBAttrInt(HFID);
        private DBAttrInt hundId = new DBAttrInt(HUNDID);
        private DBAttrInt tag = new DBAttrInt(TAG);
        private DBAttrInt disziplinId = new DBAttrInt(DISZIPLINID);
        private DBAttrInt classId = new DBAttrInt(CLASSID);
        private DBAttrInt gemeldet = new DBAttrInt(GEMELDET);
        private DBAttrInt wartend = new DBAttrInt(WARTEND);
        private DBAttrText gebuehr = new DBAttrText(GEBUEHR);
        private DBAttrInt bezahlt = new DBAttrInt(BEZAHLT);
        private DBAttrInt ermaessigt = new DBAttrInt(ERMAESSIGT);
        private DBAttrText anmerkung = new DBAttrText(ANMERKUNG);

        /// <summary>
        /// Used for new participants and as a throwaway receiver for the instance method sucheInDB.
        /// </summary>
        private TeilnehmerDisplay()
        {
        }

        private TeilnehmerDisplay(DataRow row)
        {
            setzeWerte(row);
        }

        public override ArrayList getAttrVector()
        {
            // 42 attributes, in the same order as the descriptors.
            return new ArrayList { id, wkId, teamNr, startNr, hfVorname, hfNachname, hundName, startPos, capDisziplinen, aLauf, jumping, open, spiele, gruppe, fehlerA1, verweigerungenA1, laufzeitA1, disA1, fehlerJ1, verweigerungenJ1, laufzeitJ1, disJ1, fehlerO1, verweigerungenO1, laufzeitO1, disO1, fehlerS1, verweigerungenS1, laufzeitS1, disS1, teamId, hfId, hundId, tag, disziplinId, classId, gemeldet, wartend, gebuehr, bezahlt, ermaessigt, anmerkung };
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
                liste.Add(new TeilnehmerDisplay(row));
            }
            return liste;
        }

        private static TeilnehmerDisplay suche(DBConnect dbCon, ArrayList suchparameter)
        {
            ArrayList liste = new TeilnehmerDisplay().sucheInDB(dbCon, suchparameter);
            // Returns the first match or null; any further matches are ignored.
            return liste.Count > 0 ? (TeilnehmerDisplay)liste[0] : null;
        }

        /**
        Teilnehmer eines Wettkampfs, deren Disziplin in der Spalte mit dem Praefix beginnt; Gruppe "" = alle
    */
        private static DataTable getTeilnehmerByGruppe(DBConnect dbCon, DBAttrStatic spalte, string disziplin, string gruppe, string orderBy, int wkId)
        {
            // Conditions are added in this order: wkid, the discipline column, then Gruppe if one
            // is given.
            ArrayList suchparameter = new ArrayList();
            suchparameter.Add(suchAttribut(new DBAttrInt(WKID), DBAttrBasis.GLEICH, wkId.ToString()));
            // LIKE_RAW with disziplin plus "%" matches by prefix. For example, "A1" gives the
            // pattern "A1%", and an empty disziplin gives just "%".
            suchparameter.Add(suchAttribut(new DBAttrText(spalte), DBAttrBasis.LIKE_RAW, disziplin + "%"));
            // gruppe must not be null, since its Length is read; an empty group skips the group
            // filter and returns all groups.
            if (gruppe.Length > 0)
            {
                suchparameter.Add(suchAttribut(new DBAttrText(GRUPPE), DBAttrBasis.GLEICH, gruppe));
            }
            // orderBy is inserted unchanged after " ORDER BY ", so it must be a non-empty column
            // list such as "StartPos".
            return sucheInDB(dbCon, suchparameter, " ORDER BY " + orderBy, TABELLE);
        }

        public static DataTable getAllALaufTeilnehmerByGruppe(DBConnect dbCon, string disziplin, string gruppe, string orderBy, int wkId)
        {
            // Filters on the A_Lauf column.
            return getTeilnehmerByGruppe(dbCon, ALAUF, disziplin, gruppe, orderBy, wkId);
        }

        public static DataTable getAllJumpingTeilnehmerByGruppe(DBConnect dbCon, string disziplin, string gruppe, string orderBy, int wkId)
        {
            // Filters on the Jumping column.
            return getTeilnehmerByGruppe(dbCon, JUMPING, disziplin, gruppe, orderBy, wkId);
        }

        /**
        Wird auch fuer Spiele ("S...") aufgerufen; dann wird die Spalte Spiele durchsucht
    */
        public static DataTable getAllOpenTeilnehmerByGruppe(DBConnect dbCon, string disziplin, string gruppe, string orderBy, int wkId)
        {
            // StartsWith is case-sensitive, so "S1" searches Spiele while "s1" searches Open; a
            // null disziplin throws.
            return getTeilnehmerByGruppe(dbCon, disziplin.StartsWith("S") ? SPIELE : OPEN, disziplin, gruppe, orderBy, wkId);
        }

        public static DataTable getAllSpieleTeilnehmerByGruppe(DBConnect dbCon, string disziplin, string gruppe, string orderBy, int wkId)
        {
            // Always filters on Spiele, which for an "S" prefix gives the same query as
            // getAllOpenTeilnehmerByGruppe.
            return getTeilnehmerByGruppe(dbCon, SPIELE, disziplin, gruppe, orderBy, wkId);
        }

        public static DataTable getAllTeilnehmerByWkId(DBConnect dbCon, string orderBy, int wkId)
        {
            // Every participant of one competition, with no discipline or group filter, ordered as
            // the caller asks.
            ArrayList suchparameter = new ArrayList { suchAttribut(new DBAttrInt(WKID), DBAttrBasis.GLEICH, wkId.ToString()) };
            return sucheInDB(dbCon, suchparameter, " ORDER BY " + orderBy, TABELLE);
        }

        public static DataTable getFullTeilnehmerList(DBConnect dbCon)
        {
            // Every row in the table, across all competitions, ordered by id.
            return sucheInDB(dbCon, new ArrayList(), " ORDER BY id", TABELLE);
        }

        public static TeilnehmerDisplay getTeilnehmerByStartnummer(DBConnect dbCon, int startNr, int wkId)
        {
            // The start number is matched together with the competition, so the same number may
            // appear in other competitions.
            return suche(dbCon, new ArrayList { suchAttribut(new DBAttrInt(STARTNR), DBAttrBasis.GLEICH, startNr.ToString()),
                suchAttribut(new DBAttrInt(WKID), DBAttrBasis.GLEICH, wkId.ToString()) });
        }

        public static TeilnehmerDisplay getTeilnehmerById(DBConnect dbCon, int id)
        {
            // Looks up by id alone, without a competition filter.
            return suche(dbCon, new ArrayList { suchAttribut(new DBAttrInt(ID), DBAttrBasis.GLEICH, id.ToString()) });
        }

        /**
        Neuer Teilnehmer (noch nicht gespeichert); null, wenn die Start-Nr. im Wettkampf schon vergeben ist
    */
        public static TeilnehmerDisplay getNeuenTeilnehmer(DBConnect dbCon, int startNr, string hfVorname, string hfNachname, string hundName, int wkId)
        {
            // One extra query runs before anything is built. The new participant is not saved
            // here, so the check sees only rows already in the table.
            if (getTeilnehmerByStartnummer(dbCon, startNr, wkId) != null)
            {
                return null;
            }
            // A fresh object with every value at LEERINT or LEERSTRING.
            TeilnehmerDisplay teilnehmer = new TeilnehmerDisplay();
            // Ergebnisse beginnen ungelaufen: 0 Fehler, 0 Verweigerungen, Laufzeit "0.00", nicht disqualifiziert
            foreach (DBAttrBasis attribut in new DBAttrBasis[] { teilnehmer.fehlerA1, teilnehmer.verweigerungenA1, teilnehmer.disA1,
                teilnehmer.fehlerJ1, teilnehmer.verweigerungenJ1, teilnehmer.disJ1, teilnehmer.fehlerO1, teilnehmer.verweigerungenO1,
                teilnehmer.disO1, teilnehmer.fehlerS1, teilnehmer.verweigerungenS1, teilnehmer.disS1 })
            {
                attribut.setValue("0");
            }
            // The run times are set as text, so "0.00" is stored as written and not parsed.
            teilnehmer.laufzeitA1.setValue("0.00");
            teilnehmer.laufzeitJ1.setValue("0.00");
            teilnehmer.laufzeitO1.setValue("0.00");
            teilnehmer.laufzeitS1.setValue("0.00");
            // startNr and wkId use the int overload; the names use the string overload, where null
            // becomes LEERSTRING.
            teilnehmer.startNr.setValue(startNr);
            teilnehmer.hfVorname.setValue(hfVorname);
            teilnehmer.hfNachname.setValue(hfNachname);
            teilnehmer.hundName.setValue(hundName);
            teilnehmer.wkId.setValue(wkId);
            // The other columns, such as id, teamNr, startPos, the discipline columns and Gruppe,
            // stay empty, and toSqlWert renders them as null.
            return teilnehmer;
        }

        public static TeilnehmerDisplay getLeerenTeilnehmer()
        {
            // Every value stays empty, including the results, unlike getNeuenTeilnehmer.
            return new TeilnehmerDisplay();
        }

        /// <summary>
        /// getRunIdAttr returns the id attribute. No getters exist for wkId or disziplinId, and
        /// each getter calls aendern before returning.
        /// </summary>
        public DBAttrInt getRunIdAttr()
        {
            aendern();
            return id;
        }
        public DBAttrInt getTeamNrAttr()
        {
            aendern();
            return teamNr;
        }
        public DBAttrText getHfVornameAttr()
        {
            aendern();
            return hfVorname;
        }
        public DBAttrText getHfNachnameAttr()
        {
            aendern();
            return hfNachname;
        }
        public DBAttrText getHundNameAttr()
        {
            aendern();
            return hundName;
        }
        public DBAttrInt getStartNrAttr()
        {
            aendern();
            return startNr;
        }
        public DBAttrInt getStartPosAttr()
        {
            aendern();
            return startPos;
        }
        /// <summary>
        /// getCapDiszNrAttr returns the capDisziplinen text attribute.
        /// </summary>
        public DBAttrText getCapDiszNrAttr()
        {
            aendern();
            return capDisziplinen;
        }
        /// <summary>
        /// These return the text discipline columns that the group queries match by prefix.
        /// </summary>
        public DBAttrText getALaufAttr()
        {
            aendern();
            return aLauf;
        }
        public DBAttrText getJumpingAttr()
        {
            aendern();
            return jumping;
        }
        public DBAttrText getOpenAttr()
        {
            aendern();
            return open;
        }
        public DBAttrText getSpieleAttr()
        {
            aendern();
            return spiele;
        }
        public DBAttrText getGruppeAttr()
        {
            aendern();
            return gruppe;
        }
        /// <summary>
        /// The A1 getters return errors, refusals and Dis as DBAttrInt and the run time as
        /// DBAttrText. J1, O1 and S1 below follow the same pattern.
        /// </summary>
        public DBAttrInt getFehlerA1Attr()
        {
            aendern();
            return fehlerA1;
        }
        public DBAttrInt getVerweigerungA1Attr()
        {
            aendern();
            return verweigerungenA1;
        }
        public DBAttrText getLaufzeitA1Attr()
        {
            aendern();
            return laufzeitA1;
        }
        public DBAttrInt getDisA1Attr()
        {
            aendern();
            return disA1;
        }
        public DBAttrInt getFehlerJ1Attr()
        {
            aendern();
            return fehlerJ1;
        }
        public DBAttrInt getVerweigerungJ1Attr()
        {
            aendern();
            return verweigerungenJ1;
        }
        public DBAttrText getLaufzeitJ1Attr()
        {
            aendern();
            return laufzeitJ1;
        }
        public DBAttrInt getDisJ1Attr()
        {
            aendern();
            return disJ1;
        }
        public DBAttrInt getFehlerO1Attr()
        {
            aendern();
            return fehlerO1;
        }
        public DBAttrInt getVerweigerungO1Attr()
        {
            aendern();
            return verweigerungenO1;
        }
        public DBAttrText getLaufzeitO1Attr()
        {
            aendern();
            return laufzeitO1;
        }
        public DBAttrInt getDisO1Attr()
        {
            aendern();
            return disO1;
        }
        public DBAttrInt getFehlerS1Attr()
        {
            aendern();
            return fehlerS1;
        }
        public DBAttrInt getVerweigerungS1Attr()
        {
            aendern();
            return verweigerungenS1;
        }
        public DBAttrText getLaufzeitS1Attr()
        {
            aendern();
            return laufzeitS1;
        }
        public DBAttrInt getDisS1Attr()
        {
            aendern();
            return disS1;
        }
        /// <summary>
        /// Link ids for team, handler and dog, then day, class and registration values, all
        /// integers.
        /// </summary>
        public DBAttrInt getTeamIdAttr()
        {
            aendern();
            return teamId;
        }
        public DBAttrInt getHfIdAttr()
        {
            aendern();
            return hfId;
        }
        public DBAttrInt getHundeIdAttr()
        {
            aendern();
            return hundId;
        }
        public DBAttrInt getTagAttr()
        {
            aendern();
            return tag;
        }
        /// <summary>
        /// getKlassenIdAttr returns the classId attribute.
        /// </summary>
        public DBAttrInt getKlassenIdAttr()
        {
            aendern();
            return classId;
        }
        public DBAttrInt getGemeldetAttr()
        {
            aendern();
            return gemeldet;
        }
        public DBAttrInt getWartendAttr()
        {
            aendern();
            return wartend;
        }
        /// <summary>
        /// getStartgebuehrAttr returns gebuehr, a text attribute with size 10.
        /// </summary>
        public DBAttrText getStartgebuehrAttr()
        {
            aendern();
            return gebuehr;
        }
        public DBAttrInt getBezahltAttr()
        {
            aendern();
            return bezahlt;
        }
        public DBAttrInt getErmaessigtAttr()
        {
            aendern();
            return ermaessigt;
        }
        /// <summary>
        /// anmerkung is the widest text column, with size 255.
        /// </summary>
        public DBAttrText getAnmerkungAttr()
        {
            aendern();
            return anmerkung;
        }
    }
}
