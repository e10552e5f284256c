/*
 * Drives the main form through its toolbar buttons, menu items and scan handling, then checks the
 * result both in the grid and in the stored TeilnehmerDisplay records of the competition named
 * "Liste". Each test first calls starten and neueListe from the Programm base, and the scan and
 * reset tests also call wettkampfStarten before they touch the grid dgvTeilnehmer. Form members
 * are reached by their names through the inherited feld, setzeFeld and aufruf helpers, so renaming
 * a control or handler in the form breaks these tests.
 */
using System;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using AgilityDbBib;
using Xunit;

namespace Tests
{
    public class AktionenTests : Programm
    {
        /// <summary>
        /// Looks the competition ID up by name on every call, so the assertions always read records
        /// of the list "Liste".
        /// </summary>
        private int wk()
        {
            return Wettkampf.getWettkampfByName(dbCon, "Liste").getWkIdAttr().intValue();
        }

        [Fact]
        public void StartNrUndStartPosTauschen()
        {
            starten();
            neueListe("Liste", 3, 1);
            BindingSource bs = feld<BindingSource>("bs");
            // With the first starter selected, swapping start numbers with the next starter is
            // expected to put surname "1" under start number 2 and surname "2" under start number
            // 1.
            bs.Position = 0;
            Assert.True(feld<ToolStripButton>("tsBtnStartNoUp").Enabled);
            feld<ToolStripButton>("tsBtnStartNoUp").PerformClick();
            Assert.Equal("1", TeilnehmerDisplay.getTeilnehmerByStartnummer(dbCon, 2, wk()).getHfNachnameAttr().toString());
            Assert.Equal("2", TeilnehmerDisplay.getTeilnehmerByStartnummer(dbCon, 1, wk()).getHfNachnameAttr().toString());
            // der neu gebundene Editor zeigt die Spalten in der Reihenfolge der Tabelle
            Assert.All(feld<DataGridView>("dgvEditTeamlist").Columns.Cast<DataGridViewColumn>(), c => Assert.Equal(c.Index, c.DisplayIndex));

            // With the third row selected, moving the start position down is expected to leave
            // start number 3 at position 1 and start number 2 at position 3.
            feld<BindingSource>("bs").Position = 2;
            feld<ToolStripButton>("tsBtnStartPosDown").PerformClick();
            Assert.Equal(1, TeilnehmerDisplay.getTeilnehmerByStartnummer(dbCon, 3, wk()).getStartPosAttr().intValue());
            Assert.Equal(3, TeilnehmerDisplay.getTeilnehmerByStartnummer(dbCon, 2, wk()).getStartPosAttr().intValue());

            // ein einzelner Starter hat keinen Nachfolger zum Tauschen
            neueListe("Einer", 1, 1);
            Assert.False(feld<ToolStripButton>("tsBtnStartNoUp").Enabled);
            Assert.False(feld<ToolStripButton>("tsBtnStartPosUp").Enabled);
        }

        [Fact]
        public void ErmittelteWerteLoeschen()
        {
            starten();
            neueListe("Liste", 3, 1);
            wettkampfStarten();
            DataGridView dgv = feld<DataGridView>("dgvTeilnehmer");
            feld<BindingSource>("bs").Position = 1;
            // Cells 14, 16 and 17 of the second row get values; afterwards cells 14 to 17 read 0,
            // 0, 0.00 and empty, so cell 15 is reset too and the time keeps two decimals.
            dgv.Rows[1].Cells[14].Value = "3";
            dgv.Rows[1].Cells[16].Value = "31.20";
            dgv.Rows[1].Cells[17].Value = "X";
            feld<ToolStripMenuItem>("ermittelteWerteLöschenToolStripMenuItem").PerformClick();
            Assert.Equal("0", dgv.Rows[1].Cells[14].Value.ToString());
            Assert.Equal("0", dgv.Rows[1].Cells[15].Value.ToString());
            Assert.Equal("0.00", dgv.Rows[1].Cells[16].Value.ToString());
            Assert.Equal("", dgv.Rows[1].Cells[17].Value.ToString());
        }

        /// <summary>
        /// Appends one dtScan row per number, with a 1-based position counted from the rows already
        /// present; scannen(2) on an empty table adds startpos "1" and startno "2". The scanned
        /// flag is set before timer1_Tick is called directly in place of the timer.
        /// </summary>
        private void scannen(params int[] startNummern)
        {
            // wie serialBt_DataReceived: eine Zeile je gescannter Start-Nr., dann wertet timer1_Tick aus
            DataTable dtScan = feld<DataTable>("dtScan");
            foreach (int startNr in startNummern)
            {
                DataRow row = dtScan.NewRow();
                row["startpos"] = (dtScan.Rows.Count + 1).ToString();
                row["startno"] = startNr.ToString();
                dtScan.Rows.Add(row);
            }
            setzeFeld("scanned", true);
            aufruf("timer1_Tick", null, EventArgs.Empty);
        }

        [Fact]
        public void ScannerBestimmtStartreihenfolge()
        {
            starten();
            neueListe("Liste", 3, 1);
            wettkampfStarten();
            setzeFeld("barcodeActive", true);
            // Start-Nr. 2 wird als erste gescannt und laeuft damit vor Start-Nr. 1
            scannen(2);
            Assert.Equal("2", feld<Label>("lsc1").Text);
            Assert.True(feld<GroupBox>("gbStartRf").Visible);
            // Applying the scanned order puts start number 2 first, with 1 and 3 behind it, and
            // colours the first grid row Chartreuse.
            feld<Button>("btnStartRf").PerformClick();
            Assert.Equal(1, TeilnehmerDisplay.getTeilnehmerByStartnummer(dbCon, 2, wk()).getStartPosAttr().intValue());
            Assert.Equal(2, TeilnehmerDisplay.getTeilnehmerByStartnummer(dbCon, 1, wk()).getStartPosAttr().intValue());
            Assert.Equal(3, TeilnehmerDisplay.getTeilnehmerByStartnummer(dbCon, 3, wk()).getStartPosAttr().intValue());
            Assert.Equal(Color.Chartreuse, feld<DataGridView>("dgvTeilnehmer").Rows[0].DefaultCellStyle.BackColor);
        }

        [Fact]
        public void ScanListeLoeschen()
        {
            starten();
            neueListe("Liste", 3, 1);
            wettkampfStarten();
            setzeFeld("barcodeActive", true);
            scannen(2);
            // Clearing empties dtScan, blanks lsc1 and resets the colour of the first row to
            // Color.Empty.
            feld<ToolStripMenuItem>("tsmiScanListClear").PerformClick();
            Assert.Equal(0, feld<DataTable>("dtScan").Rows.Count);
            Assert.Equal("", feld<Label>("lsc1").Text);
            Assert.Equal(Color.Empty, feld<DataGridView>("dgvTeilnehmer").Rows[0].DefaultCellStyle.BackColor);
        }
    }
}
