/*
 * Tests the competition workflow on the main form: creating, loading and editing team lists,
 * starting the competition view, and recording runs with timing, faults, refusals and
 * disqualification. Every test starts the form, builds a list named "Liste" through neueListe, and
 * then checks the grids and labels of the form against the participant data read back from the
 * database. Runs are driven through klick, which also asserts the caption of the start button, so
 * each step checks the button state before it acts.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using AgilityDbBib;
using Xunit;

namespace Tests
{
    public class WettkampfTests : Programm
    {
        /// <summary>
        /// Looks the competition up by name on every call, so it only works after a list named
        /// "Liste" has been created.
        /// </summary>
        private int wk()
        {
            return Wettkampf.getWettkampfByName(dbCon, "Liste").getWkIdAttr().intValue();
        }

        private TeilnehmerDisplay teilnehmer(int startNr)
        {
            return TeilnehmerDisplay.getTeilnehmerByStartnummer(dbCon, startNr, wk());
        }

        [Fact]
        public void NeueLeereListe()
        {
            starten();
            neueListe("Liste", 3, 5);
            DataTable liste = TeilnehmerDisplay.getAllTeilnehmerByWkId(dbCon, "StartNr", wk());
            Assert.Equal(3, liste.Rows.Count);
            // Three teams starting at 5 get start numbers 5, 6 and 7; start number 7 is in
            // position 3, and every new team starts in A1.
            Assert.Equal("5 6 7", liste.Rows[0]["StartNr"] + " " + liste.Rows[1]["StartNr"] + " " + liste.Rows[2]["StartNr"]);
            Assert.Equal(3, teilnehmer(7).getStartPosAttr().intValue());
            Assert.Equal("A1", teilnehmer(7).getALaufAttr().toString());
            Assert.Equal(3, feld<DataGridView>("dgvEditTeamlist").Rows.Count);
            Assert.True(feld<ToolStripButton>("tsBtnWkStart").Enabled);
            // ohne Haken bei "automatisch laden" bleibt das Auto-Laden aus
            Assert.Equal(0, Settings.getSettings(dbCon).getAutoLoadAttr().intValue());
        }

        [Fact]
        public void ListeLadenUndAutoLadenBeimNaechstenStart()
        {
            starten();
            feld<CheckBox>("cbTeamlistAutoLoad").Checked = true;
            // noch keine gespeicherte Liste zum Laden
            feld<Button>("btnWettkampf").PerformClick();
            feld<RadioButton>("rbTeamlistLoad").Checked = true;
            Assert.False(feld<ComboBox>("cbTeamlistauswahl").Enabled);
            neueListe("Liste", 2, 1);
            neueListe("Zweite", 4, 1);
            // The first form is closed and disposed here, because starten replaces the form field
            // and the base's Dispose only handles the current form.
            form.Close();
            form.Dispose();

            // The second start resets the static fields of Form1, so the form behaves as after a
            // new program start and reads the saved settings.
            starten();
            feld<Button>("btnWettkampf").PerformClick();
            feld<RadioButton>("rbTeamlistLoad").Checked = true;
            // die zuletzt gespeicherte Liste wird vorgewählt und geladen
            Assert.Equal("Zweite", feld<ComboBox>("cbTeamlistauswahl").Text);
            Assert.Equal(4, feld<DataGridView>("dgvEditTeamlist").Rows.Count);
            feld<ComboBox>("cbTeamlistauswahl").SelectedItem = "Liste";
            Assert.Equal(2, feld<DataGridView>("dgvEditTeamlist").Rows.Count);
            // Selecting "Liste" loads its two rows and stores its id in the settings.
            Assert.Equal(wk(), Settings.getSettings(dbCon).getWkIdAttr().intValue());
        }

        [Fact]
        public void ListeBearbeitenUndWertUebernehmen()
        {
            starten();
            neueListe("Liste", 3, 1);
            DataGridView dgv = feld<DataGridView>("dgvEditTeamlist");
            dgv.Rows[1].Cells["HundName"].Value = "Rex";
            // Editing a grid cell writes the value to the database at once.
            Assert.Equal("Rex", teilnehmer(2).getHundNameAttr().toString());

            // A2 in Zeile 1 bis Start-Nr. 3 übernehmen; Jumping folgt paarweise
            dgv.CurrentCell = dgv.Rows[0].Cells["A_Lauf"];
            dgv.Rows[0].Cells["A_Lauf"].Value = "A2";
            feld<ToolStripComboBox>("tscbMenu").Text = "3";
            // The menu item copies the value down to the start number typed into the menu box,
            // here 3.
            feld<ToolStripMenuItem>("tsMenuItem1").PerformClick();
            Assert.Equal("A2", teilnehmer(3).getALaufAttr().toString());
            Assert.Equal("Jumping 2", teilnehmer(3).getJumpingAttr().toString());
        }

        [Fact]
        public void AutoLadenBeginntBeiDerErstenZeile()
        {
            starten();
            feld<CheckBox>("cbTeamlistAutoLoad").Checked = true;
            neueListe("Liste", 10, 21);
            wettkampfStarten();
            Assert.True(feld<Panel>("panelErgebnisse").Visible);
            // With auto-load on, the competition view opens at the first row, and the next-starter
            // label shows its start number 21.
            Assert.Equal(0, feld<BindingSource>("bs").Position);
            Assert.Equal("21", feld<Label>("lNextTeilnehmer").Text);
        }

        [Fact]
        public void WettkampfStartenZeigtDisziplinenUndAufruf()
        {
            starten();
            neueListe("Liste", 4, 1);
            feld<DataGridView>("dgvEditTeamlist").Rows[3].Cells["Gruppe"].Value = "Large";
            wettkampfStarten();
            Assert.True(feld<Panel>("panelErgebnisse").Visible);
            Assert.True(feld<Panel>("panelDisplayHg").Visible);
            // Only the disciplines and groups in use are offered: the new teams' A1 and Jumping 1,
            // and Small plus the one team changed to Large.
            Assert.Equal(new object[] { "A1", "Jumping 1" }, feld<ComboBox>("cbDisziplin").Items.Cast<object>());
            Assert.Equal(new object[] { "Small", "Large" }, feld<ComboBox>("cbGruppe").Items.Cast<object>());
            // The grid shows only the current group Small, so 3 of the 4 teams; the next label
            // shows 1, the first ready label 2, and the third ready label "---" because no fourth
            // Small starter is left.
            Assert.Equal(3, feld<DataGridView>("dgvTeilnehmer").Rows.Count);
            Assert.Equal("1", feld<Label>("lNextTeilnehmer").Text);
            Assert.Equal("2", feld<Label>("lReadyTeilnehmer1").Text);
            Assert.Equal("---", feld<Label>("lReadyTeilnehmer3").Text);
        }

        [Fact]
        public void LaufInDerSimulationZeitnehmen()
        {
            starten();
            neueListe("Liste", 3, 1);
            wettkampfStarten();
            DataGridView dgv = feld<DataGridView>("dgvTeilnehmer");
            klick("Start freigeben");
            klick("Manuell starten");
            DateTime ende = DateTime.Now.AddMilliseconds(1100);
            // DoEvents is pumped for about 1.1 seconds so the running timer can tick; the time
            // read from column 16 must then lie between 1.00 and 1.99.
            while (DateTime.Now < ende)
            {
                Application.DoEvents();
            }
            klick("Manuell stoppen");
            string zeit = dgv.Rows[0].Cells[16].Value.ToString();
            Assert.Matches(@"^1\.[0-9]{2}$", zeit);
            feld<Button>("btnFehlerPlus").PerformClick();
            feld<Button>("btnVerwPlus").PerformClick();
            // der naechste Starter wird aufgerufen, der Lauf steht in der Historie
            klick("Start freigeben");
            // Releasing the next start saves the finished run and moves to position 1; the stored
            // time, fault and refusal must match the grid.
            Assert.Equal(1, feld<BindingSource>("bs").Position);
            TeilnehmerDisplay t = teilnehmer(1);
            Assert.Equal(zeit, t.getLaufzeitA1Attr().toString());
            Assert.Equal(1, t.getFehlerA1Attr().intValue());
            Assert.Equal(1, t.getVerweigerungA1Attr().intValue());
            Assert.Equal(0, t.getDisA1Attr().intValue());
            Assert.Equal("1\t     1\t\t" + zeit + "\t1\t1\t", feld<RichTextBox>("rtHistorie").Text.TrimEnd('\n'));

            // Export als Text, wie ihn der Dialog mit Dateiname und Filter "txt" liefert
            SaveFileDialog dialog = feld<SaveFileDialog>("sFileDlg");
            dialog.FileName = Path.Combine(Ordner, "historie.txt");
            dialog.FilterIndex = 1;
            // mitDialog answers the save dialog with OK through its accept button, so the preset
            // file name and the txt filter are used.
            mitDialog(DialogResult.OK, delegate { feld<Button>("button13").PerformClick(); });
            Assert.Contains("1\t     1\t\t" + zeit, File.ReadAllText(dialog.FileName));
        }

        [Fact]
        public void SchlussspurtMitZweiLichtschranken()
        {
            starten();
            neueListe("Liste", 2, 1);
            wettkampfStarten();
            // lsNo is set to 2 before the two handlers run; the display then reads "THS (2 LS)"
            // and modus is 2.
            setzeFeld("lsNo", 2);
            aufruf("button_Click", feld<Button>("button10"), EventArgs.Empty);
            aufruf("button_Click", feld<Button>("button2"), EventArgs.Empty);
            klick("Start freigeben");
            Assert.Equal("THS (2 LS)", feld<string>("lcdLine0"));
            Assert.Equal(2, feld<int>("modus"));
            // von Hand gestoppt, bevor Lichtschranke 2 ausgeloest hat: die laufende Zeit zaehlt
            klick("Manuell starten");
            klick("Manuell stoppen");
            // A manual stop ends the run at once, so running is 0 and the time is below one
            // second.
            Assert.Equal(0, feld<int>("running"));
            Assert.Matches(@"^0\.[0-9]{2}$", feld<DataGridView>("dgvTeilnehmer").Rows[0].Cells[16].Value.ToString());
        }

        [Fact]
        public void FehlerVerweigerungenUndDisqualifikation()
        {
            starten();
            neueListe("Liste", 2, 1);
            wettkampfStarten();
            DataGridViewRow row = feld<DataGridView>("dgvTeilnehmer").Rows[0];
            feld<Button>("btnFehlerPlus").PerformClick();
            feld<Button>("btnFehlerPlus").PerformClick();
            feld<Button>("btnFehlerMinus").PerformClick();
            feld<Button>("btnVerwMinus").PerformClick();
            // Two faults minus one leaves 1, and removing a refusal at 0 stays at 0 instead of
            // going negative.
            Assert.Equal("1", row.Cells[14].Value.ToString());
            Assert.Equal("0", row.Cells[15].Value.ToString());
            // leere Zellen zaehlen ab 0
            row.Cells[15].Value = DBNull.Value;
            feld<Button>("btnVerwPlus").PerformClick();
            Assert.Equal("1", row.Cells[15].Value.ToString());
            feld<Button>("btnVerwMinus").PerformClick();
            // Ruecktaste, Pfeile und Umschalttaste in einer Fehlerzelle lassen den Wert stehen
            setzeFeld("colName", "Fehler_A1");
            TextBox zelle = new TextBox();
            zelle.Text = "12";
            // These key-down calls are made with colName set to Fehler_A1, so they act as in a
            // fault cell.
            aufruf("dgvListenCell_KeyDown", zelle, new KeyEventArgs(Keys.Back));
            aufruf("dgvListenCell_KeyDown", zelle, new KeyEventArgs(Keys.Left));
            aufruf("dgvListenCell_KeyDown", zelle, new KeyEventArgs(Keys.ShiftKey));
            Assert.Equal("12", zelle.Text);

            feld<Button>("btnDis").PerformClick();
            // Disqualifying sets X, resets the time to 0.00 and the faults to 0, saves the starter
            // and calls up the next one.
            Assert.Equal("X", row.Cells[17].Value.ToString());
            Assert.Equal("0.00", row.Cells[16].Value.ToString());
            Assert.Equal("0", row.Cells[14].Value.ToString());
            // der disqualifizierte Starter ist gespeichert, der naechste ist aufgerufen
            Assert.Equal(1, feld<BindingSource>("bs").Position);
            Assert.Equal(1, TeilnehmerDisplay.getTeilnehmerByStartnummer(dbCon, 1, wk()).getDisA1Attr().intValue());

            // Going back to the first starter and pressing the button again lifts the
            // disqualification, and the position stays at 0.
            feld<BindingSource>("bs").Position = 0;
            feld<Button>("btnDis").PerformClick();
            Assert.Equal("", row.Cells[17].Value.ToString());
            Assert.Equal(0, feld<BindingSource>("bs").Position);
        }
    }
}
