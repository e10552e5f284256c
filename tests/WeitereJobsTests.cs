/*
 * Covers the remaining workflows of the main form: importing a tournament from the TimeTracker
 * database, course data per discipline and the times derived from it, the column layout used for
 * backups, the print dialog and closing the program. Most tests seed data through the database
 * classes or the base's helpers, start the form, and then drive its controls and private handlers
 * by reflection. The print dialog test builds its own dialog instead of using Form1.
 */
using System;
using System.Collections;
using System.Data;
using System.Windows.Forms;
using AgilityDbBib;
using DBFramework;
using TimeTracker;
using TT_Display;
using Xunit;

namespace Tests
{
    public class WeitereJobsTests : Programm
    {
        [Fact]
        public void TurnierAusTimeTrackerImportieren()
        {
            // The TimeTracker copy is seeded with one tournament holding two teams, each made up
            // of a handler and a dog; only tournament 4 is offered for import afterwards.
            ausfuehren(dbConTT, "INSERT INTO Turnier (turnierid, veranstalterid, turnierartid, bezeichnung) VALUES (4, 1, 3, 'Pfingstturnier')");
            ausfuehren(dbConTT, "INSERT INTO Hundefuehrer (hundefuehrerid, vorname, nachname) VALUES (8, 'Eva', 'Maier'), (9, 'Tom', 'Huber')");
            ausfuehren(dbConTT, "INSERT INTO Hund (hundeid, name) VALUES (5, 'Rex'), (6, 'Bella')");
            ausfuehren(dbConTT, "INSERT INTO Team (turnierid, hundefuehrerid, hundeid, startnummer, gruppe, alauf, jumping, open) VALUES (4, 8, 5, 12, 2, 2, 0, '1'), (4, 9, 6, 11, 3, 0, 3, '0')");
            starten();
            feld<Button>("btnWettkampf").PerformClick();
            feld<RadioButton>("rbTeamlistImport").Checked = true;
            feld<RadioButton>("rbImportTT").PerformClick();
            ComboBox turniere = feld<ComboBox>("cbImportWkList");
            Assert.True(feld<Panel>("panelImportTT").Visible);
            // Items is copied into an ArrayList so the items can be compared as an array; the
            // copied starter database adds no tournaments of its own.
            Assert.Equal(new object[] { "Pfingstturnier" }, new ArrayList(turniere.Items).ToArray());
            // Selecting the tournament performs the import: it creates a competition with the
            // tournament's name in the display database.
            turniere.SelectedIndex = 0;

            int wkId = Wettkampf.getWettkampfByName(dbCon, "Pfingstturnier").getWkIdAttr().intValue();
            TeilnehmerDisplay eva = TeilnehmerDisplay.getTeilnehmerByStartnummer(dbCon, 12, wkId);
            Assert.Equal("Eva Maier Rex", eva.getHfVornameAttr().toString() + " " + eva.getHfNachnameAttr().toString() + " " + eva.getHundNameAttr().toString());
            // The expected texts show how the imported codes are mapped: Eva's alauf 2 gives A2,
            // jumping 0 gives Jumping 1 and open '1' gives Open.
            Assert.Equal("A2 Jumping 1 Open Senioren Medium", eva.getALaufAttr().toString() + " " + eva.getJumpingAttr().toString() + " " + eva.getOpenAttr().toString() + " " + eva.getGruppeAttr().toString());
            TeilnehmerDisplay tom = TeilnehmerDisplay.getTeilnehmerByStartnummer(dbCon, 11, wkId);
            // For Tom, open '0' gives an empty text, hence the two spaces between "Jumping 3" and
            // "Large".
            Assert.Equal("A1 Jumping 3  Large", tom.getALaufAttr().toString() + " " + tom.getJumpingAttr().toString() + " " + tom.getOpenAttr().toString() + " " + tom.getGruppeAttr().toString());
            // After the import the settings point to the new competition with A1 and Large, the
            // entries of Tom, who has the lower start number 11.
            Settings settings = Settings.getSettings(dbCon);
            Assert.Equal(wkId, settings.getWkIdAttr().intValue());
            Assert.Equal("A1 Large", settings.getDisziplinAttr().toString() + " " + settings.getGruppeAttr().toString());
            Assert.Equal(2, feld<DataGridView>("dgvEditTeamlist").Rows.Count);
        }

        [Fact]
        public void DisziplinWechselnUndParcoursdaten()
        {
            starten();
            neueListe("Liste", 2, 1);
            int wkId = Wettkampf.getWettkampfByName(dbCon, "Liste").getWkIdAttr().intValue();
            wettkampfStarten();
            TextBox laenge = feld<TextBox>("tbLaenge");
            laenge.Text = "180";
            // The key-up handler is called directly, because setting Text does not raise KeyUp;
            // with the default factor 2,50 the standard time becomes 180 / 2,50 = 72, and both
            // values are stored for A1.
            aufruf("attributes_KeyUp", laenge, new KeyEventArgs(Keys.D0));
            Assert.Equal("72", feld<TextBox>("tbStdZeit").Text);
            Assert.Equal("2,50", feld<TextBox>("tbMultiplikator").Text);
            Attributes attrs = Attributes.getAttributesByWkId(dbCon, wkId);
            Assert.Equal("180", attrs.getA1StreckeAttr().toString());
            Assert.Equal("72", attrs.getA1StdZeitAttr().toString());

            ComboBox disziplin = feld<ComboBox>("cbDisziplin");
            disziplin.SelectedItem = "Jumping 1";
            // Jumping 1 has no course data yet, so its length shows 0; switching back to A1
            // reloads 180 and 72 from the database.
            Assert.Equal("Startliste Jumping 1 Small", feld<GroupBox>("gbTeilnehmerliste").Text);
            Assert.Equal("0", laenge.Text);
            disziplin.SelectedItem = "A1";
            Assert.Equal("180", laenge.Text);
            Assert.Equal("72", feld<TextBox>("tbStdZeit").Text);

            // ein neuer Faktor: Standardzeit 180 / 3 = 60, Maximalzeit 1,5 x 60 = 90
            TextBox faktor = feld<TextBox>("tbMultiplikator");
            faktor.Text = "3";
            aufruf("attributes_KeyUp", faktor, new KeyEventArgs(Keys.D3));
            Assert.Equal("60", feld<TextBox>("tbStdZeit").Text);
            Assert.Equal("90", feld<TextBox>("tbMaxZeit").Text);
            KeyPressEventArgs schraegstrich = new KeyPressEventArgs('/');
            // A slash typed into a course field is rejected by marking the key press as handled.
            aufruf("attributes_KeyPressed", laenge, schraegstrich);
            Assert.True(schraegstrich.Handled);

            // Klassen ohne Parcoursdaten zeigen "---"; Tab darin und das Laden danach rechnen nicht damit
            foreach (string box in new string[] { "tbMultiplikator", "tbLaenge", "tbStdZeit", "tbMaxZeit" })
            {
                feld<TextBox>(box).Text = "---";
            }
            // Tab in a field showing "---" must not be taken as a value, and
            // loadStreckenAttributes still returns true and restores the stored length 180.
            aufruf("attributes_KeyUp", laenge, new KeyEventArgs(Keys.Tab));
            Assert.True((bool)aufruf("loadStreckenAttributes"));
            Assert.Equal("180", laenge.Text);
        }

        [Fact]
        public void A3ZeitenAusDemBestenA1Lauf()
        {
            starten();
            neueListe("Liste", 3, 1);
            int wkId = Wettkampf.getWettkampfByName(dbCon, "Liste").getWkIdAttr().intValue();
            // Starters 2 and 3 become A3 starters with A1 times; the entry at index 0 is not used.
            // Starter 2 runs 32.15 with 0 faults, starter 3 runs 30.00 with 1 fault, so the faster
            // run does not count.
            string[] zeiten = { "", "32.15", "30.00" };
            for (int startNr = 2; startNr <= 3; startNr++)
            {
                TeilnehmerDisplay t = TeilnehmerDisplay.getTeilnehmerByStartnummer(dbCon, startNr, wkId);
                t.getALaufAttr().setValue("A3");
                t.getLaufzeitA1Attr().setValue(zeiten[startNr - 1]);
                t.getFehlerA1Attr().setValue(startNr - 2);
                t.syncMitDB(dbCon);
            }
            wettkampfStarten();
            feld<ComboBox>("cbDisziplin").SelectedItem = "A3";
            // beim Aufruf des naechsten Starters (RowEnter) kommen die Zeiten aus den A1-Laeufen
            feld<BindingSource>("bs").MoveNext();
            // Faktor 1,2 auf den fehlerfreien Lauf 32,15 s: Standardzeit 38, Maximalzeit (1,2 + 0,3) x 32,15 = 48
            Assert.Equal("1,2", feld<TextBox>("tbMultiplikator").Text);
            // 1,2 x 32,15 = 38,58 is shown as 38, so the value is cut off, not rounded.
            Assert.Equal("38", feld<TextBox>("tbStdZeit").Text);
            Assert.Equal("48", feld<TextBox>("tbMaxZeit").Text);
        }

        [Fact]
        public void DatensicherungSpaltenWieAttributvektor()
        {
            starten();
            neueListe("Liste", 2, 1);
            // An attributes row is stored so that the attributes table is not empty when it is
            // read.
            Attributes.getNewAttributes(dbCon, 1).syncMitDB(dbCon);
            ArrayList[] vektoren = { TeilnehmerDisplay.getLeerenTeilnehmer().getAttrVector(), Wettkampf.getLeerenWettkampf().getAttrVector(),
                Attributes.getLeereAttributes().getAttrVector(), Settings.getLeereSettings().getAttrVector() };
            DataTable[] tabellen = { TeilnehmerDisplay.getFullTeilnehmerList(dbCon), Wettkampf.getAllWettkaempfe(dbCon),
                Attributes.getAttributes(dbCon), Settings.getSettingsTable(dbCon) };
            // For each of the four record types, the table columns must match the attribute vector
            // in count and in order, since the backup is built from these vectors.
            for (int k = 0; k < 4; k++)
            {
                Assert.Equal(vektoren[k].Count, tabellen[k].Columns.Count);
                for (int i = 0; i < vektoren[k].Count; i++)
                {
                    Assert.Equal(((DBAttrBasis)vektoren[k][i]).getName(), tabellen[k].Columns[i].ColumnName);
                }
            }
            string felder = Form1.getFieldDefinition(vektoren[0]);
            Assert.StartsWith("[id] char(6),[wkid] char(6),[TeamNr] char(6),[StartNr] char(6),[HfVorname] char(50)", felder);
            Assert.EndsWith("[anmerkung] char(255)", felder);
            // Each attribute becomes one "[name] char(n)" entry joined by commas, giving 42
            // entries for a participant; an empty vector yields an empty string.
            Assert.Equal(42, felder.Split(',').Length);
            Assert.Equal("", Form1.getFieldDefinition(new ArrayList()));
        }

        [Fact]
        public void DruckdialogBereichUndKarten()
        {
            // The print dialog is created on its own without Form1, so the test closes it itself
            // at the end.
            PrintDlg dlg = new PrintDlg();
            dlg.Show();
            Assert.False(dlg.pBewPrtDlg.Enabled);
            // Choosing the team range fixes the cards per page at 1 and locks that choice.
            dlg.rbRangeTeam.Checked = true;
            Assert.Equal("1", dlg.cbCardsPerPage.Text);
            Assert.False(dlg.cbCardsPerPage.Enabled);
            dlg.tbToPage.Focus();
            dlg.tbToPage.Text = "3";
            // Typing a last page switches to the page range while the focus stays in the text box,
            // and the cards per page can be chosen again.
            Assert.True(dlg.rbRangePages.Checked);
            Assert.True(dlg.tbToPage.Focused);
            Assert.True(dlg.cbCardsPerPage.Enabled);
            dlg.cbBewertung.Checked = true;
            dlg.cbAnmerkung.Checked = false;
            // Each check box enables or disables its own panel.
            Assert.True(dlg.pBewPrtDlg.Enabled);
            Assert.False(dlg.pAnmPrtDlg.Enabled);
            dlg.Close();
        }

        [Fact]
        public void BeendenSchliesstFensterUndSchnittstellen()
        {
            starten();
            System.IO.Ports.SerialPort port = feld<System.IO.Ports.SerialPort>("serialPort1");
            // The menu item disposes the form; the serial port taken from the form beforehand must
            // be closed afterwards.
            feld<ToolStripMenuItem>("beendenToolStripMenuItem").PerformClick();
            Assert.True(form.IsDisposed);
            Assert.False(port.IsOpen);
        }
    }
}
