/*
 * Checks the data-layer classes against the starter database provided by the Starterdatenbank
 * base. The checks cover competitions, participants with their discipline and group queries, the
 * single settings row, per-competition attributes, label templates, and the TimeTracker tables
 * reached through dbConTT. The helpers create a competition and read back its database-assigned ID
 * by name, create a participant with start position and discipline fields, and join the StartNr
 * column of a result into a string such as "2 1" for compact order checks. Results are compared
 * together with the .NET types the database returns, such as long for integer columns and string
 * for text.
 */
using System;
using System.Collections;
using System.Data;
using AgilityDbBib;
using DBFramework;
using THSDbBib;
using THSDbBib.Timetracker;
using Xunit;

namespace Tests
{
    public class DatenschichtTests : Starterdatenbank
    {
        private int neuerWettkampf(string name)
        {
            Wettkampf.getNeuenWettkampf(dbCon, name, "13.12.2026").syncMitDB(dbCon);
            // The ID is known only after saving, so the competition is reloaded by its name.
            return Wettkampf.getWettkampfByName(dbCon, name).getWkIdAttr().intValue();
        }

        private void neuerTeilnehmer(int wkId, int startNr, int startPos, string aLauf, string open, string spiele, string gruppe)
        {
            TeilnehmerDisplay t = TeilnehmerDisplay.getNeuenTeilnehmer(dbCon, startNr, "Vorname" + startNr, "Nachname", "Hund", wkId);
            t.getStartPosAttr().setValue(startPos);
            t.getALaufAttr().setValue(aLauf);
            t.getOpenAttr().setValue(open);
            t.getSpieleAttr().setValue(spiele);
            t.getGruppeAttr().setValue(gruppe);
            t.syncMitDB(dbCon);
        }

        private static string startNummern(DataTable dt)
        {
            string s = "";
            foreach (DataRow row in dt.Rows)
            {
                s += row["StartNr"] + " ";
            }
            // Trim drops the trailing blank, and an empty table gives an empty string.
            return s.Trim();
        }

        [Fact]
        public void WettkampfNeuDoppeltUndGefunden()
        {
            int wkId = neuerWettkampf("Turnier A");
            // A second competition with the same name is refused with null, and an unknown ID also
            // gives null.
            Assert.Null(Wettkampf.getNeuenWettkampf(dbCon, "Turnier A", "13.12.2026"));
            Assert.Null(Wettkampf.getWettkampfById(dbCon, wkId + 1));
            Wettkampf wk = Wettkampf.getWettkampfById(dbCon, wkId);
            // teamscnt is set from the string "12" and read back as the integer 12L.
            wk.getTeamsCntAttr().setValue("12");
            wk.syncMitDB(dbCon);
            DataTable alle = Wettkampf.getAllWettkaempfe(dbCon);
            Assert.Equal("Turnier A", alle.Rows[0]["bezeichnung"]);
            Assert.Equal(12L, alle.Rows[0]["teamscnt"]);
        }

        [Fact]
        public void TeilnehmerNachDisziplinGruppeUndReihenfolge()
        {
            int wkId = neuerWettkampf("Turnier A");
            int anderer = neuerWettkampf("Turnier B");
            // Four starters in Turnier A with different start positions, disciplines and groups,
            // plus one starter in Turnier B that no query for wkId may return.
            neuerTeilnehmer(wkId, 1, 3, "A1", "Open", "", "Small");
            neuerTeilnehmer(wkId, 2, 1, "A1", "", "Spiele", "Small");
            neuerTeilnehmer(wkId, 3, 2, "A2", "Open Senioren", "", "Large");
            neuerTeilnehmer(wkId, 4, 4, "", "", "Spiele", "Small");
            neuerTeilnehmer(anderer, 1, 1, "A1", "", "", "Small");

            // Only starters 1 and 2 run A1 in Small; ordered by StartPos (1 has position 3, 2 has
            // position 1), they read "2 1".
            Assert.Equal("2 1", startNummern(TeilnehmerDisplay.getAllALaufTeilnehmerByGruppe(dbCon, "A1", "Small", "StartPos", wkId)));
            // Discipline "A" covers both A1 and A2, and an empty group does not filter, so 1, 2
            // and 3 come back in descending start number; starter 4 has no A run.
            Assert.Equal("3 2 1", startNummern(TeilnehmerDisplay.getAllALaufTeilnehmerByGruppe(dbCon, "A", "", "StartNr DESC", wkId)));
            Assert.Equal("3", startNummern(TeilnehmerDisplay.getAllALaufTeilnehmerByGruppe(dbCon, "", "Large", "StartPos", wkId)));
            // Discipline "Open" also matches "Open Senioren": starter 3 (position 2) comes before
            // starter 1 (position 3).
            Assert.Equal("3 1", startNummern(TeilnehmerDisplay.getAllOpenTeilnehmerByGruppe(dbCon, "Open", "", "StartPos", wkId)));
            Assert.Equal("2 4", startNummern(TeilnehmerDisplay.getAllOpenTeilnehmerByGruppe(dbCon, "S", "", "StartNr", wkId)));
            Assert.Equal("2 4", startNummern(TeilnehmerDisplay.getAllSpieleTeilnehmerByGruppe(dbCon, "Spiele", "Small", "StartPos", wkId)));
            // No starter has a Jumping entry, so the result is an empty table rather than null.
            Assert.Equal(0, TeilnehmerDisplay.getAllJumpingTeilnehmerByGruppe(dbCon, "Jumping 1", "", "StartPos", wkId).Rows.Count);
            // The order column is passed as text, here in lowercase as startnr.
            Assert.Equal("1 2 3 4", startNummern(TeilnehmerDisplay.getAllTeilnehmerByWkId(dbCon, "startnr", wkId)));
        }

        [Fact]
        public void TeilnehmerDoppeltAendernUndLoeschen()
        {
            int wkId = neuerWettkampf("Turnier A");
            neuerTeilnehmer(wkId, 7, 1, "A1", "", "", "Small");
            // Start number 7 is already taken in this competition, so a second one is refused; in
            // another competition the same number is accepted.
            Assert.Null(TeilnehmerDisplay.getNeuenTeilnehmer(dbCon, 7, "X", "Y", "Z", wkId));
            Assert.NotNull(TeilnehmerDisplay.getNeuenTeilnehmer(dbCon, 7, "X", "Y", "Z", wkId + 1));

            TeilnehmerDisplay t = TeilnehmerDisplay.getTeilnehmerByStartnummer(dbCon, 7, wkId);
            t.getLaufzeitA1Attr().setValue("32.15");
            t.getFehlerA1Attr().setValue(2);
            t.getDisA1Attr().setValue(1);
            t.syncMitDB(dbCon);
            // Columns are read by index: 14 holds FehlerA1 as 2L, 15 the unset value as 0L, 16
            // LaufzeitA1 as the text "32.15", and 17 DisA1 as the text "1".
            DataRow row = TeilnehmerDisplay.getAllTeilnehmerByWkId(dbCon, "StartNr", wkId).Rows[0];
            Assert.Equal("32.15", row[16]);
            Assert.Equal(2L, row[14]);
            Assert.Equal("1", row[17]);
            Assert.Equal(0L, row[15]);
            int id = Convert.ToInt32(row["id"]);
            Assert.Equal("Vorname7", TeilnehmerDisplay.getTeilnehmerById(dbCon, id).getHfVornameAttr().toString());

            t = TeilnehmerDisplay.getTeilnehmerByStartnummer(dbCon, 7, wkId);
            // After deletion the starter is found neither by start number nor by row ID.
            t.loeschen();
            t.syncMitDB(dbCon);
            Assert.Null(TeilnehmerDisplay.getTeilnehmerByStartnummer(dbCon, 7, wkId));
            Assert.Null(TeilnehmerDisplay.getTeilnehmerById(dbCon, id));
        }

        [Fact]
        public void SettingsFuerAnderenWettkampfErsetzt()
        {
            // Before any save getSettings returns null. After one save it returns the row for
            // competition 1, and a later change to that row is updated in place.
            Assert.Null(Settings.getSettings(dbCon));
            Settings.getNeueSettings(dbCon, 1, 1, "A1", "Small", 1, 1).syncMitDB(dbCon);
            Settings s = Settings.getSettings(dbCon);
            Assert.Equal(1, s.getWkIdAttr().intValue());
            s.getStartNoAttr().setValue(4);
            s.syncMitDB(dbCon);
            Assert.Equal(4, Settings.getSettings(dbCon).getStartNoAttr().intValue());

            // Deleting the old row before saving settings for competition 2 leaves exactly one
            // row, holding the new discipline, the new group and auto-load 0.
            s.loeschen();
            s.syncMitDB(dbCon);
            Settings.getNeueSettings(dbCon, 2, 0, "Jumping 1", "Large", 3, 1).syncMitDB(dbCon);
            DataTable alle = Settings.getSettingsTable(dbCon);
            Assert.Equal(1, alle.Rows.Count);
            s = Settings.getSettings(dbCon);
            Assert.Equal("Jumping 1", s.getDisziplinAttr().toString());
            Assert.Equal("Large", s.getGruppeAttr().toString());
            Assert.Equal(0, s.getAutoLoadAttr().intValue());
        }

        [Fact]
        public void AttributeJeWettkampf()
        {
            // Attributes are looked up per competition ID, and none exist for 5 until the object
            // from getNewAttributes is saved.
            Assert.Null(Attributes.getAttributesByWkId(dbCon, 5));
            Attributes a = Attributes.getNewAttributes(dbCon, 5);
            a.getA1StreckeAttr().setValue(180);
            // A1Mul keeps the decimal comma as the text "2,50", and A3Strecke accepts the string
            // "200" and returns it unchanged.
            a.getA1MulAttr().setValue("2,50");
            a.syncMitDB(dbCon);
            a = Attributes.getAttributesByWkId(dbCon, 5);
            Assert.Equal("180", a.getA1StreckeAttr().toString());
            a.getA3StreckeAttr().setValue("200");
            a.syncMitDB(dbCon);
            a = Attributes.getAttributesByWkId(dbCon, 5);
            Assert.Equal("200", a.getA3StreckeAttr().toString());
            Assert.Equal("2,50", a.getA1MulAttr().toString());
            // The second save updated the existing row, so a single row holds both values.
            Assert.Equal(1, Attributes.getAttributes(dbCon).Rows.Count);
        }

        [Fact]
        public void EtikettenvorlageZuletztBenutzt()
        {
            // The starter database already contains the template "Benutzerdefiniert", marked as
            // last used and carrying the six measurements checked below.
            DataTable labels = Labels.getLabels(dbCon);
            DataRow benutzer = labels.Select("bezeichnung = 'Benutzerdefiniert'")[0];
            Assert.Equal("Y", benutzer["lastused"]);
            Assert.Equal("10 10 35 22 9 9", benutzer["top"] + " " + benutzer["left"] + " " + benutzer["width"] + " " + benutzer["height"] + " " + benutzer["disth"] + " " + benutzer["distv"]);
            Labels l = Labels.getLabelByBezeichnung(dbCon, "Benutzerdefiniert");
            // Lookup by name and lookup by the labelid column reach the same label.
            Assert.Equal(l.getLabelIdAttr().intValue(), Labels.getLabelById(dbCon, Convert.ToInt32(benutzer["labelid"])).getLabelIdAttr().intValue());
            l.getLastUsedAttr().setValue("N");
            l.syncMitDB(dbCon);
            // Rows[0] is the Benutzerdefiniert row here; after the change it reads "N", while
            // other columns such as height 22 stay as they were.
            Assert.Equal("N", Labels.getLabels(dbCon).Rows[0]["lastused"]);
            Assert.Equal(22L, Labels.getLabels(dbCon).Rows[0]["height"]);
        }

        [Fact]
        public void TimeTrackerTurnierTeamsHundefuehrerHund()
        {
            // Three tournaments, of which 4 and 6 belong to organiser 1 with type 3, and three
            // teams, two in tournament 4 and one in tournament 6.
            ausfuehren(dbConTT, "INSERT INTO Turnier (turnierid, veranstalterid, turnierartid, bezeichnung) VALUES (4, 1, 3, 'Pfingstturnier'), (5, 1, 2, 'Obedience'), (6, 1, 3, 'Herbstturnier')");
            ausfuehren(dbConTT, "INSERT INTO Hundefuehrer (hundefuehrerid, vorname, nachname) VALUES (8, 'Eva', 'Maier')");
            ausfuehren(dbConTT, "INSERT INTO Hund (hundeid, name) VALUES (9, 'Rex')");
            ausfuehren(dbConTT, "INSERT INTO Team (turnierid, hundefuehrerid, hundeid, startnummer, gruppe, alauf, jumping, open) VALUES (4, 8, 9, 12, 2, 1, 1, '1'), (4, 8, 9, 11, 1, 2, 0, '0'), (6, 8, 9, 1, 1, 1, 1, '0')");

            DataTable turniere = Turnier.getAllTurniereByVeranstalterIdAndTurnierArtId(dbConTT, 1, 3);
            Assert.Equal("Herbstturnier", turniere.Rows[0]["bezeichnung"]);
            Assert.Equal(2, turniere.Rows.Count);
            int turnierId = Turnier.getTurnierByNameVeranstalterIdAndturnierArtId(dbConTT, "Pfingstturnier", 1, 3).getTurnierIdAttr().intValue();
            Assert.Equal(4, turnierId);
            // Lookup by name also filters by organiser and type, so Obedience, which has type 2,
            // gives null.
            Assert.Null(Turnier.getTurnierByNameVeranstalterIdAndturnierArtId(dbConTT, "Obedience", 1, 3));
            DataTable teams = Team.getAgilityTeams(dbConTT, turnierId);
            // Only the two teams of tournament 4 are returned, start number 11 before 12 although
            // 12 was inserted first, and team 12 carries open "1".
            Assert.Equal("11 12", teams.Rows[0]["startnummer"] + " " + teams.Rows[1]["startnummer"]);
            Assert.True(teams.Rows[1]["open"].Equals("1"));
            Assert.Equal("Maier", Hundefuehrer.getHundefuehrerById(dbConTT, 8).getNachnameAttr().toString());
            Assert.Equal("Eva", Hundefuehrer.getHundefuehrerById(dbConTT, 8).getVornameAttr().toString());
            Assert.Equal("Rex", Hund.getHundById(dbConTT, 9).getNameAttr().toString());
        }
    }
}
