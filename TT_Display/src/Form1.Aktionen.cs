/*
 * Handles menu and toolbar actions of the main window: opening the barcode print form, switching
 * the Bluetooth barcode scanner on and off, clearing scans or measured values, swapping start
 * numbers or start positions of neighbouring participants, and opening the help address. Scanner
 * state lives in serialBt and barcodeActive; activation sets the flag only after the port is open,
 * and deactivation clears it together with the scan panels. The grid handlers take their row from
 * bs.Position.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using Microsoft.Win32;
using AgilityDbBib;

namespace TT_Display
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Barcode-Etiketten für den aktuellen Wettkampf drucken
        /// </summary>
        private void barcodesDruckenToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // FormPrintBarcode takes its paths and the competition id from static fields, so they
            // are set before the form is created and initializeVorlagen runs.
            FormPrintBarcode.DBPath = DBPath;
            FormPrintBarcode.ReportPath = ReportPath;
            FormPrintBarcode.wkId = wkId;
            FormPrintBarcode fpb = new FormPrintBarcode();
            fpb.initializeVorlagen();
            fpb.Show();
        }

        /// <summary>
        /// Öffnet den Barcode-Scanner am ersten Bluetooth-Port; bei angezeigter Ergebnisliste wird
        /// die Startreihenfolge gleich geprüft.
        /// </summary>
        private void aktivierenToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // If no Bluetooth port is found, indexing the first entry throws and the catch
                // below reports it.
                btPortNames = btComPortNames();
                // The port name is only set on a closed port, because SerialPort refuses a name
                // change while open.
                if (!serialBt.IsOpen)
                {
                    serialBt.PortName = btPortNames[0].ToString();
                    serialBt.Open();
                }
                // Reached only when no exception occurred, so a failed open leaves barcodeActive
                // unchanged.
                barcodeActive = true;
                if (panelErgebnisse.Visible)
                {
                    checkBarcodes(null);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Probleme mit der Bluetooth-Schnittstelle:\r\n" + ex.ToString());
            }
        }

        private void deaktivierenToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (serialBt.IsOpen)
            {
                serialBt.Close();
            }
            barcodeActive = false;
            // Hides the scan panels, re-enables btnRunning and restores the WhiteSmoke background
            // the designer gives panelInfo.
            gbStartRf.Visible = false;
            panelNewScann.Visible = false;
            btnRunning.Enabled = true;
            panelInfo.BackColor = Color.WhiteSmoke;
        }

        private void tsBtnBarcode_Click(object sender, EventArgs e)
        {
            // Toggles on barcodeActive, not on whether the port is open.
            if (barcodeActive)
            {
                deaktivierenToolStripMenuItem_Click(sender, e);
            }
            else
            {
                aktivierenToolStripMenuItem_Click(sender, e);
            }
        }

        /// <summary>
        /// Verwirft alle noch nicht übernommenen Scans.
        /// </summary>
        private void tsmiScanListClear_Click(object sender, EventArgs e)
        {
            dtScan.Rows.Clear();
            scanned = false;
            lsc1.Text = "";
            lsc2.Text = "";
            lsc3.Text = "";
            lsc4.Text = "";
            lsc5.Text = "";
            foreach (DataGridViewRow row in dgvTeilnehmer.Rows)
            {
                // Color.Empty drops the row's own back colour, so the grid's default style shows
                // again.
                row.DefaultCellStyle.BackColor = Color.Empty;
            }
        }

        /// <summary>
        /// Setzt Fehler, Verweigerungen, Laufzeit und Dis der aktuellen Disziplin in der
        /// gewählten Zeile zurück, mit den Werten, die auch btnDis_Click schreibt.
        /// </summary>
        private void ermittelteWerteLöschenToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Each discipline owns four adjacent columns in the order written below; the first
            // letter of cbDisziplin picks the block, J at 18, O at 22, S at 26, anything else 14,
            // so an O discipline resets columns 22 to 25.
            int colNr = 14;
            colNr = cbDisziplin.Text.StartsWith("J") ? 18 : colNr;
            colNr = cbDisziplin.Text.StartsWith("O") ? 22 : colNr;
            colNr = cbDisziplin.Text.StartsWith("S") ? 26 : colNr;
            DataGridViewRow row = dgvTeilnehmer.Rows[bs.Position];
            row.Cells[colNr].Value = "0";
            row.Cells[colNr + 1].Value = "0";
            row.Cells[colNr + 2].Value = "0.00";
            row.Cells[colNr + 3].Value = "";
        }

        /// <summary>
        /// Tauscht Start-Nr. bzw. Start-Pos. der aktuellen Zeile mit der folgenden (auf) oder
        /// vorhergehenden (ab) Zeile und speichert beide Teilnehmer.
        /// </summary>
        private void tsBtnStartNoPos_Click(object sender, EventArgs e)
        {
            bool startNr = sender.Equals(tsBtnStartNoUp) || sender.Equals(tsBtnStartNoDown);
            // Up pairs bs.Position with the next row, Down with the previous one; at position 3,
            // tsBtnStartNoUp pairs rows 3 and 4. Down on the first row or Up on the last row gives
            // an index outside the grid, which throws here.
            int andere = sender.Equals(tsBtnStartNoUp) || sender.Equals(tsBtnStartPosUp) ? bs.Position + 1 : bs.Position - 1;
            // Both participants are looked up again in the database by the StartNr shown in the
            // editor grid, within the current competition.
            TeilnehmerDisplay t1 = TeilnehmerDisplay.getTeilnehmerByStartnummer(dbCon, Convert.ToInt16(dgvEditTeamlist.Rows[bs.Position].Cells["StartNr"].Value), wkId);
            TeilnehmerDisplay t2 = TeilnehmerDisplay.getTeilnehmerByStartnummer(dbCon, Convert.ToInt16(dgvEditTeamlist.Rows[andere].Cells["StartNr"].Value), wkId);
            if (startNr)
            {
                // Swapped through a temporary: start numbers 5 and 6 become 6 and 5.
                int nr = t1.getStartNrAttr().intValue();
                t1.getStartNrAttr().setValue(t2.getStartNrAttr().intValue());
                t2.getStartNrAttr().setValue(nr);
            }
            else
            {
                int pos = t1.getStartPosAttr().intValue();
                t1.getStartPosAttr().setValue(t2.getStartPosAttr().intValue());
                t2.getStartPosAttr().setValue(pos);
            }
            // Both records are written before the list is reloaded, so the grid shows the swapped
            // values.
            t1.syncMitDB(dbCon);
            t2.syncMitDB(dbCon);
            cbTeamlistauswahl_SelectedIndexChanged(sender, e);
        }

        private void btnTeamlistNewCancel_Click(object sender, EventArgs e)
        {
            // Unchecking rbTeamlistEmpty fires rbTeamlist_CheckedChanged, which the designer wires
            // to it.
            gbTeamlistEmpty.Visible = false;
            gbTeamlistEmptyDesc.Visible = false;
            rbTeamlistEmpty.Checked = false;
        }

        /// <summary>
        /// Öffnet die Info-Adresse, die FormPathConfig als "UrlInfoAbout" speichert.
        /// </summary>
        private void onlineHilfeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Reads from the .DEFAULT profile under HKEY_USERS, not the current user; OpenSubKey
            // returns null when the key is missing, and a missing value falls back to an empty
            // string.
            RegistryKey registryUser = Registry.Users.OpenSubKey(@".DEFAULT\Software\TT-Display");
            showDocument("htm", registryUser.GetValue("UrlInfoAbout", "").ToString());
            registryUser.Close();
        }
    }
}
