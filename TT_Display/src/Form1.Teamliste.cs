/*
 * Drives the start-list and team-list screens of the form. Choosing a discipline fills the group
 * box with the groups that have entrants and binds that start list to dgvTeilnehmer. Entering a
 * row updates the call and ready labels, can mark rows as scanned in dtScan and can write the
 * position to the stored Settings; leaving a row writes the grid's result columns back to the
 * entrant. The team-list handlers load, create or empty a competition: creating one stores
 * numbered default entrants, and selecting one sets wkId, can replace the Settings and fills the
 * editor grid. Shared fields tie these together: wkId scopes every entrant query, rowIndex carries
 * the row from RowEnter to RowLeave, and the load and autoLoad flags decide whether row changes
 * are persisted.
 */
using AgilityDbBib;
using DBFramework;
using System;
using System.Collections;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace TT_Display
{
    public partial class Form1 : Form
    {
        /* ********* Disziplinauswahl *********** */

        #region Disziplinauswahl
        private void cbDisziplin_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Each call clears the white-dog box and resets failuresA3 to 99 before anything else,
            // whichever control raised it.
            cbWhiteDog.Checked = false;
            failuresA3 = 99;
            // Only a change coming from the discipline box rebuilds the group list and the course
            // settings; any other sender goes straight on to loading the start list for the
            // current discipline and group.
            if (sender.Equals(cbDisziplin))
            {
                cbGruppe.Items.Clear();

                // Any discipline text containing a 3, such as A3, switches the factor label and
                // presets the factor text to 1,2; other disciplines leave both fields as they
                // were.
                if (cbDisziplin.Text.IndexOf("3") > -1)
                {
                    lMultiplikator.Text = "Faktor: A3";
                    tbMultiplikator.Text = "1,2";
                }

                // The first letter (A, J, O or S) selects which of the four TeilnehmerDisplay
                // query families is used. For each of Small, Medium and Large one query runs, and
                // the group is listed only if it returns at least one row, so a discipline with
                // entrants only in Medium offers just Medium.
                if (cbDisziplin.Text.StartsWith("A"))
                {
                    if (AgilityDbBib.TeilnehmerDisplay.getAllALaufTeilnehmerByGruppe(dbCon, cbDisziplin.Text, "Small", "StartPos", wkId).Rows.Count > 0)
                    {
                        cbGruppe.Items.Add("Small");
                    }
                    if (AgilityDbBib.TeilnehmerDisplay.getAllALaufTeilnehmerByGruppe(dbCon, cbDisziplin.Text, "Medium", "StartPos", wkId).Rows.Count > 0)
                    {
                        cbGruppe.Items.Add("Medium");
                    }
                    if (AgilityDbBib.TeilnehmerDisplay.getAllALaufTeilnehmerByGruppe(dbCon, cbDisziplin.Text, "Large", "StartPos", wkId).Rows.Count > 0)
                    {
                        cbGruppe.Items.Add("Large");
                    }
                }
                else if (cbDisziplin.Text.StartsWith("J"))
                {
                    if (AgilityDbBib.TeilnehmerDisplay.getAllJumpingTeilnehmerByGruppe(dbCon, cbDisziplin.Text, "Small", "StartPos", wkId).Rows.Count > 0)
                    {
                        cbGruppe.Items.Add("Small");
                    }
                    if (AgilityDbBib.TeilnehmerDisplay.getAllJumpingTeilnehmerByGruppe(dbCon, cbDisziplin.Text, "Medium", "StartPos", wkId).Rows.Count > 0)
                    {
                        cbGruppe.Items.Add("Medium");
                    }
                    if (AgilityDbBib.TeilnehmerDisplay.getAllJumpingTeilnehmerByGruppe(dbCon, cbDisziplin.Text, "Large", "StartPos", wkId).Rows.Count > 0)
                    {
                        cbGruppe.Items.Add("Large");
                    }
                }
                else if (cbDisziplin.Text.StartsWith("O"))
                {
                    if (AgilityDbBib.TeilnehmerDisplay.getAllOpenTeilnehmerByGruppe(dbCon, cbDisziplin.Text, "Small", "StartPos", wkId).Rows.Count > 0)
                    {
                        cbGruppe.Items.Add("Small");
                    }
                    if (AgilityDbBib.TeilnehmerDisplay.getAllOpenTeilnehmerByGruppe(dbCon, cbDisziplin.Text, "Medium", "StartPos", wkId).Rows.Count > 0)
                    {
                        cbGruppe.Items.Add("Medium");
                    }
                    if (AgilityDbBib.TeilnehmerDisplay.getAllOpenTeilnehmerByGruppe(dbCon, cbDisziplin.Text, "Large", "StartPos", wkId).Rows.Count > 0)
                    {
                        cbGruppe.Items.Add("Large");
                    }
                }
                else if (cbDisziplin.Text.StartsWith("S"))
                {
                    if (AgilityDbBib.TeilnehmerDisplay.getAllSpieleTeilnehmerByGruppe(dbCon, cbDisziplin.Text, "Small", "StartPos", wkId).Rows.Count > 0)
                    {
                        cbGruppe.Items.Add("Small");
                    }
                    if (AgilityDbBib.TeilnehmerDisplay.getAllSpieleTeilnehmerByGruppe(dbCon, cbDisziplin.Text, "Medium", "StartPos", wkId).Rows.Count > 0)
                    {
                        cbGruppe.Items.Add("Medium");
                    }
                    if (AgilityDbBib.TeilnehmerDisplay.getAllSpieleTeilnehmerByGruppe(dbCon, cbDisziplin.Text, "Large", "StartPos", wkId).Rows.Count > 0)
                    {
                        cbGruppe.Items.Add("Large");
                    }
                }
                // The first listed group is preselected, so the start list further down can load
                // without a user choice.
                if (cbGruppe.Items.Count > 0)
                    cbGruppe.SelectedIndex = 0;

                // Course data for the new discipline is loaded when available; when
                // loadStreckenAttributes returns false, setStreckenAttributes is called with the
                // length box instead.
                if (!loadStreckenAttributes())
                {
                    setStreckenAttributes(tbLaenge);
                }
                
            }

            // The start list loads only when both a discipline and a group text are set.
            if ((!cbDisziplin.Text.Equals("") && !cbGruppe.Text.Equals("")))
            {
                // DataTable for barcode scanner
                dtScan = new DataTable("BarCodes");
                DataColumn column;

                // Create new DataColumn, set DataType, ColumnName and add to DataTable.
                column = new DataColumn();
                column.DataType = Type.GetType("System.String");
                column.ColumnName = "startpos";
                // Add the Column to the DataColumnCollection.
                dtScan.Columns.Add(column);

                // Create second column.
                column = new DataColumn();
                column.DataType = Type.GetType("System.String");
                column.ColumnName = "startno";
                // Add the Column to the DataColumnCollection.
                dtScan.Columns.Add(column);

                gbTeilnehmerliste.Text = "Startliste " + cbDisziplin.Text + " " + cbGruppe.Text;

                DataTable showTeilnehmer = null;
                // These are independent checks on the same text, and the four first letters
                // exclude each other, so at most one query runs.
                if (cbDisziplin.Text.StartsWith("A"))
                {
                    showTeilnehmer = AgilityDbBib.TeilnehmerDisplay.getAllALaufTeilnehmerByGruppe(dbCon, cbDisziplin.Text, cbGruppe.Text, "StartPos", wkId);
                }
                if (cbDisziplin.Text.StartsWith("J"))
                {
                    showTeilnehmer = AgilityDbBib.TeilnehmerDisplay.getAllJumpingTeilnehmerByGruppe(dbCon, cbDisziplin.Text, cbGruppe.Text, "StartPos", wkId);
                }
                if (cbDisziplin.Text.StartsWith("O"))
                {
                    showTeilnehmer = AgilityDbBib.TeilnehmerDisplay.getAllOpenTeilnehmerByGruppe(dbCon, cbDisziplin.Text, cbGruppe.Text, "StartPos", wkId);
                }
                if (cbDisziplin.Text.StartsWith("S"))
                {
                    showTeilnehmer = AgilityDbBib.TeilnehmerDisplay.getAllSpieleTeilnehmerByGruppe(dbCon, cbDisziplin.Text, cbGruppe.Text, "StartPos", wkId);
                }

                int i = 0;
                // When the selected group has no entrants, the listed groups are tried in order
                // and the first one with rows is selected. Example: with Small, Medium and Large
                // listed and only Large filled, the loop queries all three, sets the index to 2
                // and stops. If no group has rows, showTeilnehmer ends as the empty table of the
                // last group and nothing is shown.
                if (showTeilnehmer.Rows.Count == 0)
                {
                    while (i < cbGruppe.Items.Count)
                    {
                        String gruppe = cbGruppe.Items[i].ToString();
                        if (cbDisziplin.Text.StartsWith("A"))
                        {
                            showTeilnehmer = AgilityDbBib.TeilnehmerDisplay.getAllALaufTeilnehmerByGruppe(dbCon, cbDisziplin.Text, gruppe, "StartPos", wkId);
                        }
                        if (cbDisziplin.Text.StartsWith("J"))
                        {
                            showTeilnehmer = AgilityDbBib.TeilnehmerDisplay.getAllJumpingTeilnehmerByGruppe(dbCon, cbDisziplin.Text, gruppe, "StartPos", wkId);
                        }
                        if (cbDisziplin.Text.StartsWith("O"))
                        {
                            showTeilnehmer = AgilityDbBib.TeilnehmerDisplay.getAllOpenTeilnehmerByGruppe(dbCon, cbDisziplin.Text, gruppe, "StartPos", wkId);
                        }
                        if (cbDisziplin.Text.StartsWith("S"))
                        {
                            showTeilnehmer = AgilityDbBib.TeilnehmerDisplay.getAllSpieleTeilnehmerByGruppe(dbCon, cbDisziplin.Text, gruppe, "StartPos", wkId);
                        }
                        if (showTeilnehmer.Rows.Count > 0)
                        {
                            cbGruppe.SelectedIndex = i;
                        }
                        // The index advances before the break, but the selection was already set
                        // from the old value, so the selected group matches the rows now in
                        // showTeilnehmer.
                        i++;
                        if (showTeilnehmer.Rows.Count > 0)
                        {
                            break;
                        }
                    }
                }

                // The grid is filled with false as the second argument, and the id column is
                // hidden after binding, so it stays in the data but is not shown.
                if (showTeilnehmer.Rows.Count > 0 && !cbDisziplin.Text.Equals("") && !cbGruppe.Text.Equals(""))
                {
                    setDgvTeilnehmerListe(showTeilnehmer, false);
                    dgvTeilnehmer.Columns["id"].Visible = false;
                }
            }
        }
        #endregion Disziplinauswahl



        /* *************Event-Handler Teilnehmerliste *********** */
        #region EventHandlerTeilnehmerliste

        private void dgvTeilnehmer_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Only a right click moves the binding source to the clicked row and makes it the
            // current record; other buttons leave the position alone.
            if (e.Button == MouseButtons.Right)
            {
                bs.Position = e.RowIndex;
            }
        }

        // Event-Handler for row selection
        private void dgvTeilnehmer_RowEnter(object sender, DataGridViewCellEventArgs e)
        {
            // rowIndex keeps the last entered row; RowLeave reads this field rather than its own
            // event args.
            rowIndex = e.RowIndex;
            // if barcode scanner
            if (barcodeActive && !scanned && dtScan.Rows.Count > 0 && rowIndex > dtScan.Rows.Count)
            {
                // Entering a row past the end of dtScan marks every row from the current scan
                // count up to and including the entered row as scanned. Example: three scanned
                // rows and a jump to row 5 add grid rows 3, 4 and 5, colour them and leave dtScan
                // with six rows. Entering row 3 adds nothing, since the check needs the index to
                // exceed the count.
                int start = dtScan.Rows.Count;
                while (start <= rowIndex)
                {
                    DataRow newrow = dtScan.NewRow();
                    // Grid column startpos goes to startpos and grid column startnr to startno in
                    // the scan table.
                    newrow["startpos"] = dgvTeilnehmer.Rows[start].Cells["startpos"].Value;
                    newrow["startno"] = dgvTeilnehmer.Rows[start].Cells["startnr"].Value;
                    dtScan.Rows.Add(newrow);
                    dgvTeilnehmer.Rows[start].DefaultCellStyle.BackColor = Color.Chartreuse;
                    start++;
                }
                // Once rows are added this way, the start group box is hidden, its button disabled
                // and the info panel reset to WhiteSmoke.
                gbStartRf.Visible = false;
                btnStartRf.Enabled = false;
                panelInfo.BackColor = Color.WhiteSmoke;
            }
            // navBarWkPosFirst is enabled unless row 0 is entered and navBarWkPosLast unless the
            // last row is; a one-row grid disables both.
            navBarWkPosFirst.Enabled = rowIndex > 0;
            navBarWkPosLast.Enabled = rowIndex < dgvTeilnehmer.Rows.Count - 1;

            DataGridViewRow row = dgvTeilnehmer.Rows[e.RowIndex];
            // The StartNr cell must hold a number within the 16-bit range for Convert.ToInt16 to
            // succeed.
            TeilnehmerDisplay selTeilnehmer = AgilityDbBib.TeilnehmerDisplay.getTeilnehmerByStartnummer(dbCon, Convert.ToInt16(row.Cells["StartNr"].Value), wkId);

            // Auto-Load Schalter
            if (autoLoad && !load)
            {
                // With auto-load on and no load in progress, the entered row index, discipline and
                // group are written to the stored settings on every row change, so the stored
                // settings follow the current row.
                Settings settings = AgilityDbBib.Settings.getSettings(dbCon);
                settings.getStartNoAttr().setValue(rowIndex);
                settings.getDisziplinAttr().setValue(cbDisziplin.Text);
                settings.getGruppeAttr().setValue(cbGruppe.Text);
                settings.syncMitDB(dbCon);
            }

            // The call and ready labels are refreshed only when the grid has at least two rows.
            if (row.Cells["StartNr"] != null && dgvTeilnehmer.RowCount > 1)
            {
                // Aufruffeld
                String call;
                if (rowIndex < dgvTeilnehmer.RowCount)
                {
                    // Column 3 of the entered row goes to the call label and the next three rows
                    // to the three ready labels, and a position past the end shows ---. Example:
                    // ten rows with row 8 entered call row 8, show row 9 as first ready and --- in
                    // the other two.
                    call = dgvTeilnehmer.Rows[rowIndex].Cells[3].Value.ToString();
                }
                else
                {
                    call = "---";
                }
                lNextTeilnehmer.Text = call;

                // Startbereit 1
                String readyStart1;
                if (rowIndex + 1 < dgvTeilnehmer.RowCount)
                {
                    readyStart1 = dgvTeilnehmer.Rows[rowIndex + 1].Cells[3].Value.ToString();
                }
                else
                {
                    readyStart1 = "---";
                }
                lReadyTeilnehmer1.Text = readyStart1;

                // Startbereit 2
                String readyStart2;
                if (rowIndex + 2 < dgvTeilnehmer.RowCount)
                {
                    readyStart2 = dgvTeilnehmer.Rows[rowIndex + 2].Cells[3].Value.ToString();
                }
                else
                {
                    readyStart2 = "---";
                }
                lReadyTeilnehmer2.Text = readyStart2;
                // Startbereit 3
                String readyStart3;
                if (rowIndex + 3 < dgvTeilnehmer.RowCount)
                {
                    readyStart3 = dgvTeilnehmer.Rows[rowIndex + 3].Cells[3].Value.ToString();
                }
                else
                {
                    readyStart3 = "---";
                }
                lReadyTeilnehmer3.Text = readyStart3;
                // setStreckenAttributes is called with tbStdZeit on each such row entry, after the
                // labels are set.
                setStreckenAttributes(tbStdZeit);
            }

            
        }

        private void dgvTeilnehmer_SelectionChanged(object sender, EventArgs e)
        {
            // Every selection change calls getDgvColValue for columns 1, 2 and 3, in that order.
            getDgvColValue(1);
            getDgvColValue(2);
            getDgvColValue(3);
        }

        private void dgvTeilnehmer_RowLeave(object sender, DataGridViewCellEventArgs e)
        {
            // Results are written back only while a row is selected. The data comes from the
            // first selected row, and column 3 is read again as the start number.
            if (rowIndex < dgvTeilnehmer.Rows.Count && dgvTeilnehmer.SelectedRows.Count > 0)
            {
                // When the lookup returns null nothing is written.
                TeilnehmerDisplay teilnehmer = AgilityDbBib.TeilnehmerDisplay.getTeilnehmerByStartnummer(dbCon, Convert.ToInt16(dgvTeilnehmer.SelectedRows[0].Cells[3].Value), wkId);
                if (teilnehmer != null)
                {
                    // Laufzeit
                    if (cbDisziplin.Text.StartsWith("A"))
                    {
                        // Each discipline owns a block of four grid columns read as Fehler,
                        // Verweigerung, Laufzeit and Dis: A uses 14 to 17, J 18 to 21, O 22 to 25
                        // and S 26 to 29. Only the block of the discipline currently chosen is
                        // copied.
                        teilnehmer.getLaufzeitA1Attr().setValue(Convert.ToString(dgvTeilnehmer.SelectedRows[0].Cells[16].Value));
                        teilnehmer.getFehlerA1Attr().setValue(Convert.ToInt16(dgvTeilnehmer.SelectedRows[0].Cells[14].Value));
                        teilnehmer.getVerweigerungA1Attr().setValue(Convert.ToInt16(dgvTeilnehmer.SelectedRows[0].Cells[15].Value));
                        // Dis is stored as 1 only when the cell text is exactly X; any other text,
                        // including an empty string, stores 0.
                        int disqualifiziert = dgvTeilnehmer.SelectedRows[0].Cells[17].Value.ToString().Equals("X") ? 1 : 0;
                        teilnehmer.getDisA1Attr().setValue(disqualifiziert);

                    }
                    else if (cbDisziplin.Text.StartsWith("J"))
                    {
                        teilnehmer.getLaufzeitJ1Attr().setValue(Convert.ToString(dgvTeilnehmer.SelectedRows[0].Cells[20].Value));
                        teilnehmer.getFehlerJ1Attr().setValue(Convert.ToInt16(dgvTeilnehmer.SelectedRows[0].Cells[18].Value));
                        teilnehmer.getVerweigerungJ1Attr().setValue(Convert.ToInt16(dgvTeilnehmer.SelectedRows[0].Cells[19].Value));
                        int disqualifiziert = dgvTeilnehmer.SelectedRows[0].Cells[21].Value.ToString().Equals("X") ? 1 : 0;
                        teilnehmer.getDisJ1Attr().setValue(disqualifiziert);
                    }
                    else if (cbDisziplin.Text.StartsWith("O"))
                    {
                        teilnehmer.getLaufzeitO1Attr().setValue(Convert.ToString(dgvTeilnehmer.SelectedRows[0].Cells[24].Value));
                        teilnehmer.getFehlerO1Attr().setValue(Convert.ToInt16(dgvTeilnehmer.SelectedRows[0].Cells[22].Value));
                        teilnehmer.getVerweigerungO1Attr().setValue(Convert.ToInt16(dgvTeilnehmer.SelectedRows[0].Cells[23].Value));
                        int disqualifiziert = dgvTeilnehmer.SelectedRows[0].Cells[25].Value.ToString().Equals("X") ? 1 : 0;
                        teilnehmer.getDisO1Attr().setValue(disqualifiziert);
                    }
                    else if (cbDisziplin.Text.StartsWith("S"))
                    {
                        teilnehmer.getLaufzeitS1Attr().setValue(Convert.ToString(dgvTeilnehmer.SelectedRows[0].Cells[28].Value));
                        teilnehmer.getFehlerS1Attr().setValue(Convert.ToInt16(dgvTeilnehmer.SelectedRows[0].Cells[26].Value));
                        teilnehmer.getVerweigerungS1Attr().setValue(Convert.ToInt16(dgvTeilnehmer.SelectedRows[0].Cells[27].Value));
                        int disqualifiziert = dgvTeilnehmer.SelectedRows[0].Cells[29].Value.ToString().Equals("X") ? 1 : 0;
                        teilnehmer.getDisS1Attr().setValue(disqualifiziert);
                    }
                    // A single syncMitDB call writes all four values of the chosen discipline
                    // together.
                    teilnehmer.syncMitDB(dbCon);
                }
            }
        }

        private void dgvTeilnehmer_Resize(object sender, System.EventArgs e)
        {
            // Grids without rows are skipped, so resizing an empty grid leaves its column options
            // unchanged.
            if (((DataGridView)sender).Rows.Count > 0)
            {
                // The editor flag is false for the main entrant grid and true for every other
                // grid that shares this handler.
                setDgvColumnOptions(null, !sender.Equals(dgvTeilnehmer));
            }
        }
        #endregion EventHandlerTeilnehmerliste


        /* ********* Event-Handler Wettkampfkonfig *********** */
        #region EventHandlerWettkampfkonfig
        private void rbTeamlist_CheckedChanged(object sender, EventArgs e)
        {
            // All six group boxes are hidden and the list box re-enabled first; then only the
            // radio button that raised the event and is now checked shows its own pair. An event
            // from a button that just lost its check changes nothing beyond this reset.
            gbTeamlistLoad.Visible = false;
            gbTeamlistLoadDesc.Visible = false;
            gbTeamlistImport.Visible = false;
            gbTeamlistImportDesc.Visible = false;
            gbTeamlistEmpty.Visible = false;
            gbTeamlistEmptyDesc.Visible = false;
            cbTeamlistauswahl.Enabled = true;

            if (sender.Equals(rbTeamlistLoad) && rbTeamlistLoad.Checked)
            {
                gbTeamlistLoad.Visible = true;
                gbTeamlistLoadDesc.Visible = true;
                cbTeamlistauswahl.Items.Clear();
                int index = 0;
                // Every stored competition is listed by its bezeichnung. With auto-load on, the
                // entry whose wkid equals the current wkId becomes the index to select, and load
                // is set, which holds back the settings write in RowEnter.
                foreach (DataRow row in AgilityDbBib.Wettkampf.getAllWettkaempfe(dbCon).Rows)
                {
                    cbTeamlistauswahl.Items.Add(row["bezeichnung"].ToString());
                    if (autoLoad)
                    {
                        if (Convert.ToInt16(row["wkid"].ToString()) == wkId)
                        {
                            index = cbTeamlistauswahl.Items.Count - 1;
                            load = true;
                        }
                    }
                }

                // With no stored competitions the box shows a hint and is disabled; otherwise the
                // remembered entry, or the first one, is selected.
                if (cbTeamlistauswahl.Items.Count == 0)
                {
                    cbTeamlistauswahl.Text = "keine gespeicherten Teamlisten";
                    cbTeamlistauswahl.Enabled = false;
                }
                else
                {
                    cbTeamlistauswahl.SelectedIndex = index;
                }
                if (autoLoad && cbTeamlistauswahl.Items.Count > 0)
                {
                    cbTeamlistauswahl.SelectedIndex = index;
                }

            }
            else if (sender.Equals(rbTeamlistImport) && rbTeamlistImport.Checked)
            {
                gbTeamlistImport.Visible = true;
                gbTeamlistImportDesc.Visible = true;
            }
            else if (sender.Equals(rbTeamlistEmpty) && rbTeamlistEmpty.Checked)
            {
                gbTeamlistEmpty.Visible = true;
                gbTeamlistEmptyDesc.Visible = true;
                // A new empty list gets datum as its preset name.
                tbTeamlisteBez.Text = datum;
            }
        }


        private void nudTeamsCnt_KeyUp(object sender, KeyEventArgs e)
        {
            // Key presses in the count box rerun the name check with null args, so typing a count
            // updates the save button at once.
            tbTeamlisteBez_TextChanged(sender, null);
        }

        private void tbTeamlisteBez_TextChanged(object sender, EventArgs e)
        {
            // The limit of 10 applies only while getMaxCount returns less than 11. Example: a
            // count of 12 with maxVal 10 is set back to 10, saving is disabled and a notice is
            // shown; with maxVal 50 the 12 stays.
            decimal MAXSTARTSREE = 10;
            decimal MINSTARTSREE = 0;
            FormLizenzierung fLizenz = new FormLizenzierung();
            int maxVal = getMaxCount();
            
            if (Convert.ToInt16(nudTeamsCnt.Value) > MAXSTARTSREE && maxVal < 11)
            {
                decimal limit = MAXSTARTSREE;
                nudTeamsCnt.Value = limit;
                // After clamping, saving stays disabled until the next text change or key press in
                // the count box runs the check again.
                btnTeamlistNewSave.Enabled = false;
                MessageBox.Show("In der Demoversion können max. 10 Teilnehmer angelegt werden.");
            }
            else
            {
                // Otherwise saving needs a non-empty name and a count above 0.
                if (!(tbTeamlisteBez.Text.Equals("") || (nudTeamsCnt.Value <= MINSTARTSREE)))
                {
                    btnTeamlistNewSave.Enabled = true;
                }
                else
                {
                    btnTeamlistNewSave.Enabled = false;
                }
            }
        }

        private void btnTeamlistNewSave_Click(object sender, EventArgs e)
        {
            decimal TEAMS = 0;
            // read saved Wk for Parameter
            Wettkampf wettkampf = AgilityDbBib.Wettkampf.getNeuenWettkampf(dbCon, tbTeamlisteBez.Text, datum);
            // a wettkampf with this name already exists
            if (wettkampf == null)
            {
                // getNeuenWettkampf gives null when the name is already taken; the user then
                // either stops with nothing changed or overwrites, which deletes every entrant of
                // that competition.
                DialogResult checkNew = MessageBox.Show("Zu dem angegebenen Turnier wurden bereits Daten eingegeben. Wollen Sie die bestehenden Daten überschreiben?",
                    "Turnier", MessageBoxButtons.YesNo);
                if (checkNew == DialogResult.No)
                {
                    return;
                }
                // Read saved wk
                wettkampf = AgilityDbBib.Wettkampf.getWettkampfByName(dbCon, tbTeamlisteBez.Text);

                // delete all teilnehmer
                foreach (DataRow rowD in AgilityDbBib.TeilnehmerDisplay.getAllTeilnehmerByWkId(dbCon, "StartNr", wettkampf.getWkIdAttr().intValue()).Rows)
                {
                    // Each entrant is looked up again by start number and removed through loeschen
                    // followed by syncMitDB.
                    TeilnehmerDisplay delTeilnehmer = AgilityDbBib.TeilnehmerDisplay.getTeilnehmerByStartnummer(dbCon, Convert.ToInt16(rowD["StartNr"].ToString()), wettkampf.getWkIdAttr().intValue());
                    delTeilnehmer.loeschen();
                    delTeilnehmer.syncMitDB(dbCon);
                }

            }
            // The team count is saved, then the competition is reread by name so that wkId holds
            // the stored id, also for a new record.
            decimal teams = nudTeamsCnt.Value;
            wettkampf.getTeamsCntAttr().setValue(teams.ToString());
            wettkampf.syncMitDB(dbCon);

            // read saved Wk for Parameter
            wettkampf = AgilityDbBib.Wettkampf.getWettkampfByName(dbCon, tbTeamlisteBez.Text);
            wkId = wettkampf.getWkIdAttr().intValue();

            // TEAMS is 0, so entrants are created whenever the count is positive.
            if (TEAMS < teams)
            {
                // cnt runs from 1 up to the count; start numbers count up from the first start
                // number and start positions from 1. Example: 3 teams from number 101 give start
                // numbers 101 to 103 at positions 1 to 3, named Starter 1 to 3 with Hund 1 to 3.
                for (int cnt = 1; cnt - 1 < teams; cnt++)
                {
                    decimal startNo = cnt - 1 + nudFirstStartNo.Value;
                    var teilnehmer = AgilityDbBib.TeilnehmerDisplay.getNeuenTeilnehmer(dbCon, Convert.ToInt16(startNo),
                        "Starter", cnt.ToString(), "Hund " + cnt.ToString(), wkId);

                    // When getNeuenTeilnehmer returns null, the existing entrant with that start
                    // number is loaded and gets the same position and defaults.
                    if (teilnehmer == null)
                    {
                        teilnehmer = AgilityDbBib.TeilnehmerDisplay.getTeilnehmerByStartnummer(dbCon, Convert.ToInt16(startNo), wkId);
                    }
                    teilnehmer.getStartPosAttr().setValue(cnt);

                    // Every entrant handled here gets A1, Jumping 1 and Small as its values.
                    teilnehmer.getALaufAttr().setValue("A1");
                    teilnehmer.getJumpingAttr().setValue("Jumping 1");
                    teilnehmer.getGruppeAttr().setValue("Small");
                    teilnehmer.syncMitDB(dbCon);
                }
            }

            // Calling the selection handler with null args forces its settings reset and reloads
            // the grid for the new list.
            cbTeamlistauswahl.Text = tbTeamlisteBez.Text;
            cbTeamlistauswahl_SelectedIndexChanged(sender, null);

            exportToolStripMenuItem.Enabled = true;
        }

        private void cbTeamlistauswahl_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Settings are created from the current form values if none exist yet, then synced.
            Settings settings = AgilityDbBib.Settings.getSettings(dbCon);

            if (settings == null)
            {
                int loadAuto = cbTeamlistAutoLoad.Checked ? 1 : 0;
                settings = AgilityDbBib.Settings.getNeueSettings(dbCon, wkId, loadAuto, cbDisziplin.Text, cbGruppe.Text, 0, 1);
            }
            settings.syncMitDB(dbCon);
            // wkId switches to the competition whose name is in the box; the lookup needs a stored
            // competition with that exact name.
            wkId = AgilityDbBib.Wettkampf.getWettkampfByName(dbCon, cbTeamlistauswahl.Text).getWkIdAttr().intValue();
            DataTable teilnehmer = TeilnehmerDisplay.getAllTeilnehmerByWkId(dbCon, "StartNr", wkId);
            // The settings are replaced whenever the chosen competition differs from the stored
            // one, or the call came from code with null args. The new settings take the first
            // entrant's A run and group, the auto-load choice and point to grid row 0, so the list
            // must hold at least one entrant at this point.
            if ((settings.getWkIdAttr().intValue() != wkId) || e == null)
            {
                settings.loeschen();
                settings.syncMitDB(dbCon);
                string disz = teilnehmer.Rows[0]["A_Lauf"].ToString();
                string group = teilnehmer.Rows[0]["Gruppe"].ToString();
                settings = AgilityDbBib.Settings.getNeueSettings(dbCon, wkId,
                        cbTeamlistAutoLoad.Checked ? 1 : 0, disz, group, 0, 1);
                settings.syncMitDB(dbCon);
            }

            // The table is passed with true here, where the discipline handler passes false; the
            // editor grid is then made editable and its navigator bound to bs.
            setDgvTeilnehmerListe(teilnehmer, true);
            dgvEditTeamlist.ReadOnly = false;
            bNavTeamlistenEditor.BindingSource = bs;
            // The up buttons need a record after the current one and the down buttons one before
            // it; with a single record all four are disabled.
            tsBtnStartNoUp.Enabled = bs.Position < bs.Count - 1;
            tsBtnStartPosUp.Enabled = bs.Position < bs.Count - 1;
            tsBtnStartNoDown.Enabled = bs.Position > 0;
            tsBtnStartPosDown.Enabled = bs.Position > 0;
            exportToolStripMenuItem.Enabled = true;
        }

        private void btnTeamlistEdit_Click(object sender, EventArgs e)
        {
            dgvEditTeamlist.ReadOnly = false;
            // The entrants of the current competition are loaded ordered by startnr and put into a
            // new DataSet; the editor grid is made editable and its navigator bound to bs.
            DataTable dgvTable = AgilityDbBib.TeilnehmerDisplay.getAllTeilnehmerByWkId(dbCon, "startnr", wkId);
            DataSet ds = new DataSet();
            ds.Tables.Add(dgvTable);
            bNavTeamlistenEditor.BindingSource = bs;
        }

        private void btnStartWk_Click(object sender, EventArgs e)
        {
            // load is set before navigating, so any RowEnter raised while the competition loads
            // skips the auto-load write. The progress bar runs on a scale of 130 and moves by 5
            // before and after the navigation.
            load = true;
            pgBarLoad.Visible = true;
            pgBarLoad.Maximum = 130;
            pgBarLoad.Value = 5;
            buttonNavigation_Click(btnWettkampf, null);
            pgBarLoad.Value += 5;
            // The title, list-choice and editor panels are hidden; the main, results and display
            // panels are shown.
            panelMainTitle.Visible = false;
            panelMainBasis.Visible = true;
            panelTeamlistAuswahl.Visible = false;
            panelErgebnisse.Visible = true;
            panelEditTeamliste.Visible = false;
            panelDisplayHg.Visible = true;
            if (barcodeActive)
            {
                // With a barcode scanner active, checkBarcodes is called with null once the panels
                // are switched.
                checkBarcodes(null);
            }
        }

        private void cbTeamlistAutoLoad_CheckedChanged(object sender, EventArgs e)
        {
            // The checkbox state is stored as 1 or 0; missing settings are created first from the
            // current wkId, discipline and group.
            Settings settings = AgilityDbBib.Settings.getSettings(dbCon);
            int loadAuto = cbTeamlistAutoLoad.Checked ? 1 : 0;
            if (settings == null)
            {
                settings = AgilityDbBib.Settings.getNeueSettings(dbCon, wkId, loadAuto, cbDisziplin.Text, cbGruppe.Text, 0, 1);
            }
            settings.getAutoLoadAttr().setValue(loadAuto);
            settings.syncMitDB(dbCon);
            // The autoLoad field follows the box only after the database write; it decides whether
            // RowEnter writes the current row to the settings.
            autoLoad = cbTeamlistAutoLoad.Checked;
        }

        private void btnConnect_Click(object sender, EventArgs e)
        {
            // Ports matching VID1 and PID1 are searched first; VID and PID are used only when that
            // search finds none.
            portNames = ComPortNames(VID1, PID1);
            if (portNames.Count < 1)
            {
                portNames = ComPortNames(VID, PID);
            }
            // As with the start button, load is set before navigating, and the progress bar
            // restarts at 0.
            load = true;
            pgBarLoad.Value = 0;
            buttonNavigation_Click(btnWettkampf, null);
        }

        #endregion EventHandlerWettkampfKonfig
    }
}
