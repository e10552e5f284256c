/*
 * Serves the team-list editor, the import of a competition from a second database, document
 * viewing, result export to Excel and the backup of the local tables. The editor handlers write
 * grid edits straight back to the participant records through dbCon and then reload the grid. The
 * import reads tournaments and teams through dbConTT, creates or reuses a local competition and
 * its participants, and sets the form-wide wkId. The export, the bulk edit and the settings all
 * then use that wkId. Export and backup both write sheets through the Jet OLE DB provider,
 * building CREATE TABLE and parameterised INSERT statements from column lists.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using System.Data.OleDb;
using DBFramework;
using AgilityDbBib;
using THSDbBib;
using Microsoft.Win32;
using THSDbBib.Timetracker;

namespace TT_Display
{
    /// <summary>
    /// Zusammenfassung für Form1.
    /// </summary>
    public partial class Form1 : System.Windows.Forms.Form
    {
        #region Dokumenterstellung und -ausgabe

        /// <summary>
        /// Copies the value of the current cell to every participant whose start number is above
        /// the selected row's start number, up to the number picked in tscbMenu. For example, with
        /// StartNr 4 selected, a menu value of 7 and the cursor in column 11, participants 5, 6 and
        /// 7 get the Open value of the current cell. The grid is reloaded afterwards.
        /// </summary>
        private void tsMenuItem1_Click(object sender, EventArgs e)
        {
            int maxCount;
            TeilnehmerDisplay dispTeilnehmer;
            String wert;
            // Cells[3] of the selected row is read as the start number. At least one row must be
            // selected, and the value must parse as Int16, or Convert throws.
            int delta = Convert.ToInt16(dgvEditTeamlist.SelectedRows[0].Cells[3].Value.ToString()) + 1;

            maxCount = Convert.ToInt16(tscbMenu.Text);
            int row = dgvEditTeamlist.CurrentCell.RowIndex;
            int col = dgvEditTeamlist.CurrentCell.ColumnIndex;
            wert = dgvEditTeamlist.Rows[row].Cells[col].Value.ToString();

            // The do-while behind this guard runs like a plain while loop. If the selected start
            // number is already at or above maxCount, nothing is changed.
            if (delta <= maxCount)
            {
                do
                {
                    // A start number with no participant yields null and is skipped, but delta
                    // still advances, so gaps in the numbering do not stop the loop.
                    dispTeilnehmer = TeilnehmerDisplay.getTeilnehmerByStartnummer(dbCon, delta, wkId);
                    if (dispTeilnehmer != null)
                    {
                        // Grid columns 9 to 13 map to A_Lauf, Jumping, Open, Spiele and Gruppe.
                        // Any other column leaves the attributes unchanged, but the record is
                        // still synced.
                        if (col == 9)
                        {
                            dispTeilnehmer.getALaufAttr().setValue(wert);
                            string jumping;

                            // A-Lauf and Jumping are kept paired: A1 gives Jumping 1, A2 gives
                            // Jumping 2, and any other value gives Jumping 3.
                            if (wert.Equals("A1"))
                            {
                                jumping = "Jumping 1";
                            }
                            else if (wert.Equals("A2"))
                            {
                                jumping = "Jumping 2";
                            }
                            else
                            {
                                jumping = "Jumping 3";
                            }
                            dispTeilnehmer.getJumpingAttr().setValue(jumping);
                        }
                        else if (col == 10)
                        {
                            dispTeilnehmer.getJumpingAttr().setValue(wert);
                            string lauf;

                            // This is the reverse of the pairing above: Jumping 1 gives A1,
                            // Jumping 2 gives A2, and anything else gives A3.
                            if (wert.Equals("Jumping 1"))
                            {
                                lauf = "A1";
                            }
                            else if (wert.Equals("Jumping 2"))
                            {
                                lauf = "A2";
                            }
                            else
                            {
                                lauf = "A3";
                            }
                            dispTeilnehmer.getALaufAttr().setValue(lauf);
                        }
                        else if (col == 11)
                        {
                            dispTeilnehmer.getOpenAttr().setValue(wert);
                        }
                        else if (col == 12)
                        {
                            dispTeilnehmer.getSpieleAttr().setValue(wert);
                        }
                        else if (col == 13)
                        {
                            dispTeilnehmer.getGruppeAttr().setValue(wert);
                        }
                        // Each participant is written to the database on its own inside the loop,
                        // so an exception part-way leaves the earlier ones already saved.
                        dispTeilnehmer.syncMitDB(dbCon);
                    }
                    delta++;
                } while (delta <= maxCount);
            }
            // Rebuilds the grid from the database so it shows the bulk changes. A null EventArgs
            // is passed because the handler is called directly.
            cbTeamlistauswahl_SelectedIndexChanged(sender,null);
        }

        /// <summary>
        /// The grid reuses its editing control across cells. Removing the handler before adding it
        /// keeps exactly one subscription, however often editing starts. The type-name test matches
        /// the combo-box editing control.
        /// </summary>
        private void dgvEditTeamlist_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            if (e.Control.GetType().ToString().IndexOf("DataGridViewComboBox") > -1)
            {
                ((ComboBox)e.Control).SelectedIndexChanged -= new EventHandler(dgvComboBoxSelectionChanged);
                ((ComboBox)e.Control).SelectedIndexChanged += new EventHandler(dgvComboBoxSelectionChanged);
            }
        }

        private void dgvComboBoxSelectionChanged(object sender, EventArgs e)
        {
            // The sender is the combo box whose handler was attached in
            // dgvEditTeamlist_EditingControlShowing, so the cast matches that source.
            ComboBox cb = (ComboBox) sender;

            //Es ist keine gute Loesung aber laut
            //MSDN sollte eigentlich die sListBox mehr
            //als eine Zeile haben wenn ein Element
            //vom Anwender selektiert wird.
            dgvEditTeamlist.Rows[dgvEditTeamlist.CurrentCell.RowIndex].Cells[dgvEditTeamlist.CurrentCell.ColumnIndex].Value = cb.Text;
        }

        /// <summary>
        /// First enables or disables the add-row button. Then, for a real row, it finds the
        /// participant by the row's StartNr and copies all eight editable cells back into that
        /// record before saving it.
        /// </summary>
        private void dgvEditTeamlist_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // The add button is disabled only when the grid already has 10 or more rows and
            // getMaxCount() is below 11. For example, 10 rows with getMaxCount() 10 disables it,
            // while 10 rows with getMaxCount() 12 keeps it enabled.
            if (dgvEditTeamlist.Rows.Count >= 10 && getMaxCount() < 11)
            {
                bindingNavigatorAddNewItem.Enabled = false;
            }
            else
            {
                bindingNavigatorAddNewItem.Enabled = true;
            }
            // RowIndex is -1 for header cells, which carry no participant.
            if (e.RowIndex > -1)
            {
                TeilnehmerDisplay dispTeilnehmer;
                String startnummer = dgvEditTeamlist.Rows[e.RowIndex].Cells["StartNr"].Value.ToString();
                int iStartnummer;
                // An empty StartNr cell is looked up as start number 0 instead of being parsed,
                // because parsing an empty string would throw.
                if (startnummer.Equals(""))
                {
                    iStartnummer = 0;
                }
                else
                {
                    iStartnummer = Convert.ToInt16(startnummer);
                }
                dispTeilnehmer = TeilnehmerDisplay.getTeilnehmerByStartnummer(dbCon, iStartnummer, wkId);
                // The write-back happens only when some row is selected and a participant exists
                // for the start number. Otherwise the edit stays in the grid only.
                if (e.RowIndex > -1 && dgvEditTeamlist.SelectedRows.Count > 0 && dispTeilnehmer != null)
                {
                    // All eight cells are copied on every change, not just the edited one, so the
                    // record always matches the whole row.
                    dispTeilnehmer.getHfVornameAttr().setValue(dgvEditTeamlist.Rows[e.RowIndex].Cells["HfVorname"].Value.ToString());
                    dispTeilnehmer.getHfNachnameAttr().setValue(dgvEditTeamlist.Rows[e.RowIndex].Cells["HfNachname"].Value.ToString());
                    dispTeilnehmer.getHundNameAttr().setValue(dgvEditTeamlist.Rows[e.RowIndex].Cells["HundName"].Value.ToString());
                    dispTeilnehmer.getALaufAttr().setValue(dgvEditTeamlist.Rows[e.RowIndex].Cells["A_Lauf"].Value.ToString());
                    dispTeilnehmer.getJumpingAttr().setValue(dgvEditTeamlist.Rows[e.RowIndex].Cells["Jumping"].Value.ToString());
                    dispTeilnehmer.getOpenAttr().setValue(dgvEditTeamlist.Rows[e.RowIndex].Cells["Open"].Value.ToString());
                    dispTeilnehmer.getSpieleAttr().setValue(dgvEditTeamlist.Rows[e.RowIndex].Cells["Spiele"].Value.ToString());
                    dispTeilnehmer.getGruppeAttr().setValue(dgvEditTeamlist.Rows[e.RowIndex].Cells["Gruppe"].Value.ToString());
                    dispTeilnehmer.syncMitDB(dbCon);
                }
            }
        }

        private void btnExport_Click(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// Shows the import panel and refills the tournament list from dbConTT. The list is cleared
        /// first so repeated clicks do not add duplicates. The query passes the fixed arguments 1
        /// and 3.
        /// </summary>
        private void rbImportTT_Click(object sender, EventArgs e)
        {
            panelImportTT.Visible = true;
            cbImportWkList.Items.Clear();
            DataTable turnier = Turnier.getAllTurniereByVeranstalterIdAndTurnierArtId(dbConTT, 1, 3);
            if (turnier != null)
            {
                foreach (DataRow dr in turnier.Rows)
                {
                    // Only the bezeichnung is listed. cbImportWkList_SelectedIndexChanged later
                    // finds the tournament again by this text with the same 1 and 3.
                    cbImportWkList.Items.Add(dr["bezeichnung"].ToString());
                }
            }
        }

        /// <summary>
        /// Imports the chosen tournament. It creates the local competition when getNeuenWettkampf
        /// returns one, sets wkId, converts every team row into a local participant, makes sure the
        /// settings point at this competition, and then shows the list in the editable grid.
        /// </summary>
        private void cbImportWkList_SelectedIndexChanged(object sender, EventArgs e)
        {
            string group;
            Settings setting;
            TeilnehmerDisplay teilnehmer;
            DataTable datatable;

            int turnierID = Turnier.getTurnierByNameVeranstalterIdAndturnierArtId(dbConTT,cbImportWkList.Text,1,3).getTurnierIdAttr().intValue();
            DataTable vTeam = THSDbBib.Team.getAgilityTeams(dbConTT, turnierID);
            // A null result skips the sync. The competition id is still taken from the name lookup
            // below, so an import into an existing competition reuses it.
            Wettkampf wettkampf = Wettkampf.getNeuenWettkampf(dbCon, cbImportWkList.Text, datum);
            if (wettkampf != null)
            {
                wettkampf.syncMitDB(dbCon);
            }
            // wkId is form state. The bulk edit, the cell write-back and the export all filter
            // participants by it.
            wkId = Wettkampf.getWettkampfByName(dbCon, cbImportWkList.Text).getWkIdAttr().intValue();
            // Each id, start number and group is parsed with Convert.ToInt16, so a value that is
            // not numeric or lies outside the Int16 range throws and stops the import.
            foreach (DataRow seTeam in vTeam.Rows)
            {
                Hundefuehrer dispHundefuehrer = Hundefuehrer.getHundefuehrerById(dbConTT,
                    Convert.ToInt16(seTeam["hundefuehrerid"].ToString()));
                Hund dispHund = Hund.getHundById(dbConTT,
                    Convert.ToInt16(seTeam["hundeid"].ToString()));
                int startnummer = Convert.ToInt16(seTeam["startnummer"].ToString());
                int gruppe = Convert.ToInt16(seTeam["gruppe"].ToString());

                // The handler and dog names come from dbConTT. Each participant is created under
                // its start number in the local competition.
                teilnehmer =
                    TeilnehmerDisplay.getNeuenTeilnehmer(dbCon, startnummer,dispHundefuehrer.getVornameAttr().toString(),dispHundefuehrer.getNachnameAttr().toString(),
                    dispHund.getNameAttr().toString(), wkId);
                // When getNeuenTeilnehmer returns null, the existing participant with the same
                // start number is used instead. A repeated import then overwrites A_Lauf, Jumping,
                // Open and Gruppe on that record.
                if (teilnehmer == null)
                {
                    teilnehmer = TeilnehmerDisplay.getTeilnehmerByStartnummer(dbCon, startnummer, wkId);
                }
                string wert;
                // A positive alauf value is prefixed with "A", so 2 becomes "A2". Zero or a
                // negative value falls back to "A1".
                if (Convert.ToInt16(seTeam["alauf"].ToString()) > 0)
                {
                    wert = "A" + seTeam["alauf"].ToString();
                }
                else
                {
                    wert = "A1";
                }
                teilnehmer.getALaufAttr().setValue(wert);
                // In the same way, jumping 3 becomes "Jumping 3", and a non-positive value becomes
                // "Jumping 1".
                if (Convert.ToInt16(seTeam["jumping"].ToString()) > 0)
                {
                    wert = "Jumping " + seTeam["jumping"].ToString();
                }
                else
                {
                    wert = "Jumping 1";
                }
                teilnehmer.getJumpingAttr().setValue(wert);
                // A positive open value gives "Open". The " Senioren" suffix is added only when
                // the field object equals the string "1". A non-positive value leaves Open empty.
                if (Convert.ToInt16(seTeam["open"].ToString()) > 0)
                {
                    string zusatz;

                    if (seTeam["open"].Equals("1"))
                    {
                        zusatz = " Senioren";
                    }
                    else
                    {
                        zusatz = "";
                    }
                    wert = "Open" + zusatz;
                }
                else
                {
                    wert = "";
                }
                teilnehmer.getOpenAttr().setValue(wert);
                // gruppe 1 gives Small and 2 gives Medium. Every other number, including 0, gives
                // Large.
                if (gruppe == 1)
                {
                    group = "Small";
                }
                else if (gruppe == 2)
                {
                    group = "Medium";
                }
                else
                {
                    group = "Large";
                }
                teilnehmer.getGruppeAttr().setValue(group);
                // The Spiele attribute is not set during the import.
                teilnehmer.syncMitDB(dbCon);
            }


            // When no settings record exists, defaults are created with competition id 0. Unless
            // wkId is 0, the check below then rebuilds them for the imported competition.
            setting = Settings.getSettings(dbCon);
            if (setting == null)
            {
                setting = Settings.getNeueSettings(dbCon, 0, 1, "A1", "Small", 0, 1);
                setting.syncMitDB(dbCon);
            }
            // The list is sorted by StartNr, which the settings rebuild below depends on.
            datatable = TeilnehmerDisplay.getAllTeilnehmerByWkId(dbCon, "StartNr", wkId);
            // Settings belonging to another competition are deleted and rebuilt from the first
            // participant of the list, sorted by StartNr. Its A_Lauf and Gruppe supply the values;
            // the start position is grid row 0.
            if (setting.getWkIdAttr().intValue() != wkId)
            {
                setting.loeschen();
                setting.syncMitDB(dbCon);
                String sGruppe = datatable.Rows[0]["Gruppe"].ToString();
                String lauf = datatable.Rows[0]["A_Lauf"].ToString();
                // The auto-load flag is stored as 1 or 0 from cbTeamlistAutoLoad.
                setting = Settings.getNeueSettings(dbCon, wkId, cbTeamlistAutoLoad.Checked ? 1 : 0, lauf, sGruppe, 0, 1);
                setting.syncMitDB(dbCon);
            }
            // After the list is loaded, the grid is made editable and the navigator is bound to
            // bs.
            setDgvTeilnehmerListe(datatable, true);
            dgvEditTeamlist.ReadOnly = false;
            bNavTeamlistenEditor.BindingSource = bs;
            // The move-up buttons are enabled only when the current position is not the last one,
            // and the move-down buttons only when it is not the first. For example, with 5 rows at
            // position 0, up is enabled and down is disabled.
            tsBtnStartNoUp.Enabled = bs.Position < bs.Count - 1;
            tsBtnStartPosUp.Enabled = bs.Position < bs.Count - 1;
            tsBtnStartNoDown.Enabled = bs.Position > 0;
            tsBtnStartPosDown.Enabled = bs.Position > 0;
        }
        /// <summary>
        /// Closes the import panel and clears the radio button without importing anything.
        /// </summary>
        private void btnImportCancel_Click(object sender, EventArgs e)
        {
            panelImportTT.Visible = false;
            rbImportTT.Checked = false;
        }

        #endregion Dokumenterstellung und -ausgabe

        /// <summary>
        /// Button-Aktion zur SchlieSSen-Funktion
        /// </summary>
        private void beendenToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Close();
        }
        /// <summary>
        /// Anzeigefunktion fuer Dokumente
        /// </summary>
        /// <param name="typ">Extension des Dokuments</param>
        /// <param name="doc">Zu oeffnetede Datei</param>
        private void showDocument(string typ, string doc)
        {
            // Finds the program registered to open files of extension typ and starts it with doc
            // as its argument. A message is shown if no usable program path is found.
            bool dateiExists = true;
            string pathReg1 = "",
                file;
            string[] files = new string[1];

            try
            {
                string def = "";
                // The default value of HKCR\.typ names the file type. Registry.GetValue returns
                // null when the key is missing, so ToString throws, and that exception is what
                // marks the lookup as failed.
                pathReg1 = Registry.GetValue(
                    @"HKEY_CLASSES_ROOT" + "\\" + "." + typ,
                    def,
                    def).ToString();
            }
            catch (NullReferenceException)
            {
                dateiExists = false;
            }
            file = "";
            if (!pathReg1.Equals(""))
            {
                // Reads the shell open command of that file type. If the key exists but has no
                // default value, the fallback " " comes back, and it fails the quote test below.
                file = Registry.GetValue(
                    @"HKEY_CLASSES_ROOT" + @"\" + pathReg1 + @"\" + @"SHELL" + @"\" + @"Open" + @"\" + @"COMMAND",
                    "",
                    " ").ToString();
            }
            if (!file.Equals(""))
            {
                // The command is split on double quotes, so a quoted program path lands in
                // files[1]. For example, "X:\app\viewer.exe" "%1" splits into "",
                // X:\app\viewer.exe, " ", %1 and "". An unquoted command gives a single element
                // and falls through to the message.
                files = file.Split(new char[] { '"' });
                if (dateiExists && files.Length > 1 &&
                    File.Exists(files[1]))
                {
                    Process prozess = new Process();
                    prozess.StartInfo.FileName = files[1];
                    // The document path is wrapped in quotes so a path with spaces arrives as one
                    // argument.
                    prozess.StartInfo.Arguments = "\"" + doc + "\"";
                    prozess.StartInfo.UseShellExecute = true;
                    prozess.Start();
                    return;
                }
            }
            // This is reached on every failure path: a missing extension key, an empty or unquoted
            // command, or a program file that does not exist.
            MessageBox.Show("Das Dokument " + doc + " konnte nicht gefunden werden!");
        }
        #region Excelblatt erstellen

        /// <summary>
        /// Adds a sheet named tableName to the workbook at filename and fills it with one row per
        /// participant, sorted by StartNr. The five identity columns are always written. The
        /// discipline columns are chosen by the first letter of tableName (A, J, O or S). An empty
        /// table writes nothing, not even the sheet.
        /// </summary>
        private void writeExcelSheet(DataTable wk, string tableName, string filename)
        {
            if (wk.Rows.Count > 0)
            {
                DataColumn column;
                string text=null;
                int i;
                String values;
                // Defines ten text columns with fixed widths. Each insert fills them by position,
                // in the order of sfields.
                string fields = "[Start-Nr] char(3)," //Startnummer
                                + "[Vorname] char(80)," //Vorname des Hundefuehrers
                                + "[Nachname] char(80)," //Nachname des Hundefuehrers
                                + "[Hund] char(80)," //Name des Hundes
                                + "[Disziplin] char(15)," //Disziplin der Zeile
                                + "[Größe] char(10)," //Groesse der Zeile
                                + "[Fehler] char(2)," //Anzahl der Fehler bei einem Durchlauf
                                + "[Verweigerungen] char(2)," //Anzahl der Verweigerungen bei eine Durchlauf
                                + "[Laufzeit] char(8)," //Gelaufene Zeit
                                + "[Dis] char(1)"; //Disqualifikation ja/nein

                string sfields = "[Start-Nr],[Vorname],[Nachname],[Hund],[Disziplin],[Größe],[Fehler],[Verweigerungen],[Laufzeit],[Dis]";

                OleDbConnection myConnection =
                    new OleDbConnection("provider=Microsoft.Jet.OLEDB.4.0; data source='" +
                                        filename +
                                        " '; Extended Properties=Excel 8.0;");
                try
                {
                    myConnection.Open();

                    OleDbCommand myCommand =
                        new OleDbCommand(
                            "CREATE TABLE [" + tableName + "] "
                            + "(" + fields + ")",
                            myConnection);
                    // CREATE TABLE adds the sheet to the workbook. Because the export deletes the
                    // file first, each call adds one new sheet to the same new file.
                    myCommand.ExecuteNonQuery();
                    text=null;

                    DataView dv = new DataView(wk);
                    dv.Sort = "StartNr ASC";

                    foreach (DataRowView rowWkl in dv)
                    {
                        text="";
                        List<string> paramValues = new List<string>();
                        // The loop starts at index 1, so column 0 of the table is never written.
                        // Values are bound in column order, so the DataTable's column order must
                        // line up with sfields.
                        for (i = 1; i < wk.Columns.Count; i++)
                        {
                            column = wk.Columns[i];
                            // StartNr, HfVorname, HfNachname, HundName and Gruppe go to the else
                            // branch, which writes them for every sheet type.
                            if (!(column.ColumnName.Equals("StartNr")
                                || column.ColumnName.Equals("HfVorname")
                                || column.ColumnName.Equals("HfNachname")
                                || column.ColumnName.Equals("HundName")
                                || column.ColumnName.Equals("Gruppe")))
                            {
                                // On an A sheet, A_Lauf and the four A1 result columns are
                                // written. Columns of the other disciplines are left out because
                                // no branch matches.
                                if (tableName.StartsWith("A") &&
                                        (column.ColumnName.Equals("A_Lauf")
                                        || column.ColumnName.Equals("Fehler_A1")
                                        || column.ColumnName.Equals("Verweigerungen_A1")
                                        || column.ColumnName.Equals("Laufzeit_A1")
                                        || column.ColumnName.Equals("Dis_A1")))
                                {
                                    // The disqualification flag is shown as a mark: "0" becomes an
                                    // empty cell and any other value becomes "X".
                                    if (column.ColumnName.StartsWith("Dis_A"))
                                    {
                                        string wert;

                                        if (rowWkl[i].ToString().Equals("0"))
                                        {
                                            wert = "";
                                        }
                                        else
                                        {
                                            wert = "X";
                                        }
                                        // The discipline branches always add a leading comma. They
                                        // rely on an identity column having started the
                                        // placeholder list already.
                                        text = text + ", ?";
                                        paramValues.Add(wert);
                                        continue;
                                    }
                                    text = text + ", ?";
                                    paramValues.Add(rowWkl[i].ToString());
                                    continue;
                                }
                                // On a J sheet, Jumping and the four J1 result columns are written
                                // in the same way.
                                if (tableName.StartsWith("J") &&
                                        (column.ColumnName.Equals("Jumping")
                                        || column.ColumnName.Equals("Fehler_J1")
                                        || column.ColumnName.Equals("Verweigerungen_J1")
                                        || column.ColumnName.Equals("Laufzeit_J1")
                                        || column.ColumnName.Equals("Dis_J1")))
                                {
                                    if (column.ColumnName.StartsWith("Dis_J"))
                                    {
                                        string wert;
                                        if (rowWkl[i].ToString().Equals("0"))
                                        {
                                            wert = "";
                                        }
                                        else
                                        {
                                            wert = "X";
                                        }
                                        text = text + ", ?";
                                        paramValues.Add(wert);
                                        continue;
                                    }
                                    text = text + ", ?";
                                    paramValues.Add(rowWkl[i].ToString());
                                    continue;
                                }
                                // On an O sheet, Open and the O1 columns are written. This list
                                // names no Fehler column.
                                if (tableName.StartsWith("O") &&
                                        (column.ColumnName.Equals("Open")
                                        || column.ColumnName.Equals("Verweigerungen_O1")
                                        || column.ColumnName.Equals("Laufzeit_O1")
                                        || column.ColumnName.Equals("Dis_O1")))
                                {
                                    if (column.ColumnName.StartsWith("Dis_O"))
                                    {
                                        string wert;
                                        if (rowWkl[i].ToString().Equals("0"))
                                        {
                                            wert = "";
                                        }
                                        else
                                        {
                                            wert = "X";
                                        }
                                        text = text + ", ?";
                                        paramValues.Add(wert);
                                        continue;
                                    }
                                    text = text + ", ?";
                                    paramValues.Add(rowWkl[i].ToString());
                                    continue;
                                }
                                // On an S sheet, Spiele and the S1 columns are written. As the
                                // last branch, it needs no continue.
                                if (tableName.StartsWith("S") &&
                                        (column.ColumnName.Equals("Spiele")
                                        || column.ColumnName.Equals("Verweigerungen_S1")
                                        || column.ColumnName.Equals("Laufzeit_S1")
                                        || column.ColumnName.Equals("Dis_S1")))
                                {
                                    if (column.ColumnName.StartsWith("Dis_S"))
                                    {
                                        string wert;

                                        if (rowWkl[i].ToString().Equals("0"))
                                        {
                                            wert = "";
                                        }
                                        else
                                        {
                                            wert = "X";
                                        }
                                        text = text + ", ?";
                                        paramValues.Add(wert);
                                        continue;
                                    }
                                    text = text + ", ?";
                                    paramValues.Add(rowWkl[i].ToString());
                                }
                            }
                            else
                            {
                                string wert;
                                
                                // The first placeholder has no leading comma, so the list reads
                                // "?, ?, ...".
                                if(text.Equals(""))
                                {
                                    wert = "?";
                                }
                                else
                                {
                                    wert = ", ?";
                                }
                                text = text + wert;
                                paramValues.Add(rowWkl[i].ToString());
                            }
                        }
                        // With ten collected values, this gives " Values(?, ?, ?, ?, ?, ?, ?, ?,
                        // ?, ?)".
                        values = " Values(" + text + ")";
                        myCommand = new OleDbCommand(
                            "INSERT INTO [" + tableName + "] "
                            + "(" + sfields + ")" + values,
                            myConnection);
                        foreach (string paramValue in paramValues)
                        {
                            // OLE DB ignores parameter names and binds "?" placeholders in the
                            // order they are added, which is why values are added in the same
                            // order as the placeholders.
                            myCommand.Parameters.AddWithValue("?", paramValue);
                        }
                        myCommand.ExecuteNonQuery();
                    }

                    myConnection.Close();
                }
                catch (Exception ex)
                {
                    // On any error the connection is closed and the message is shown. The caller
                    // still goes on to the next sheet.
                    myConnection.Close();
                    MessageBox.Show(ex.Message);
                }
            }
        }

        /// <summary>
        /// Asks for a target file, deletes any existing file, and writes four sheets into it. The
        /// first letter of each sheet name (A, J, O, S) decides which columns writeExcelSheet
        /// includes.
        /// </summary>
        private void exportToolStripMenuItem_Click(object sender, EventArgs e)
        {
            sFileDlg.InitialDirectory = Directory.GetCurrentDirectory() + "\\";
            sFileDlg.Filter = "TimeTracker (*.xlst)|*.xlst|Excel (*.xls)|*.xls|Alle Dateien (*.*)|*.*";
            sFileDlg.FilterIndex = 1;
            sFileDlg.FileName = "Ergebnisliste";

            if (sFileDlg.ShowDialog() == DialogResult.OK)
            {
                string filename = sFileDlg.FileName;

                if (File.Exists(filename))
                {
                    // The old file is removed so that CREATE TABLE does not meet sheets left from
                    // an earlier export.
                    File.Delete(filename);
                }
                DataTable alauf = TeilnehmerDisplay.getAllALaufTeilnehmerByGruppe(dbCon, "A", "", "StartNr",wkId);
                writeExcelSheet(alauf, "A-Läufe", filename);
                DataTable jumping = TeilnehmerDisplay.getAllJumpingTeilnehmerByGruppe(dbCon, "J", "", "StartNr",wkId);
                writeExcelSheet(jumping, "Jumping", filename);
                DataTable open = TeilnehmerDisplay.getAllOpenTeilnehmerByGruppe(dbCon, "O", "", "StartNr",wkId);
                writeExcelSheet(open, "Open", filename);
                // The Spiele sheet uses the same query method as the Open sheet, with the filter
                // "S".
                DataTable spiele = TeilnehmerDisplay.getAllOpenTeilnehmerByGruppe(dbCon, "S", "", "StartNr",wkId);
                writeExcelSheet(spiele, "Spiele", filename);
            }
        }
        #endregion Excelblatt erstellen
        #region Datensicherung

        /// <summary>
        /// Turns a list of DBAttrBasis attributes into a column definition for CREATE TABLE. For
        /// example, attributes Name of size 80 and Nr of size 3 give "[Name] char(80),[Nr]
        /// char(3)". An empty list returns "", and an element of another type throws
        /// InvalidCastException.
        /// </summary>
        public static string getFieldDefinition(ArrayList v)
        {
            string texttitle = "";
            int i = 0;

            if (0 < v.Count)
            {
                do
                {
                    DBAttrBasis ab = (DBAttrBasis)v[i];
                    string trennzeichen;

                    // Only the first entry gets no separator. Every later entry is prefixed with a
                    // comma.
                    if (texttitle.Equals(""))
                    {
                        trennzeichen = "";
                    }
                    else
                    {
                        trennzeichen = ",";
                    }
                    texttitle = texttitle + trennzeichen;

                    int attLength = ab.getAttrStatic().getSize();
                    texttitle = texttitle + "[" + ab.getName() + "] char(" + attLength.ToString() + ")";
                    i++;
                }
                while (i < v.Count);
            }
            return texttitle;
        }

        /// <summary>
        /// Backs up the participant, competition, attribute and settings tables into four separate
        /// xls files under BackupPath. Each file gets one sheet, whose columns come from the
        /// attribute list of an empty object of that type. The final message reports failure if any
        /// pass threw.
        /// </summary>
        private void datensicherungToolStripMenuItem_Click(object sender, EventArgs e)
        {
            DataView dv = null;
            IEnumerator myEnumerator = null;
            DataRowView rowWkl = null;
            DataColumn column = null;
            OleDbCommand myCommand = null;
            string sfields = null;
            string values = null;
            string tableName = null;
            string fieldTitle = null;
            string BackupUrl = null;
            string text = null;
            DataTable trs = null;
            int i;
            bool success = true;

            // The passes are: k 0 for participants, 1 for competitions, 2 for attributes and 3 for
            // settings.
            for (int k = 0; k < 4; k++)
            {
                fieldTitle = "";
                if (k == 0)
                {
                    fieldTitle = getFieldDefinition(TeilnehmerDisplay.getLeerenTeilnehmer().getAttrVector());
                    trs = TeilnehmerDisplay.getFullTeilnehmerList(dbCon);
                    BackupUrl = BackupPath + @"\ttDisplayTeilnehmer.xls";
                    tableName = "Teilnehmer";
                }
                else if (k == 1)
                {
                    fieldTitle = getFieldDefinition(Wettkampf.getLeerenWettkampf().getAttrVector());
                    trs = Wettkampf.getAllWettkaempfe(dbCon);
                    BackupUrl = BackupPath + @"\ttDisplayWettkampf.xls";
                    tableName = "Wettkampf";
                }
                else if (k == 2)
                {
                    fieldTitle = getFieldDefinition(Attributes.getLeereAttributes().getAttrVector());
                    trs = Attributes.getAttributes(dbCon);
                    BackupUrl = BackupPath + @"\ttDisplayAttributes.xls";
                    tableName = "Eigenschaften";
                }
                else if (k == 3)
                {
                    fieldTitle = getFieldDefinition(Settings.getLeereSettings().getAttrVector());
                    trs = Settings.getSettingsTable(dbCon);
                    BackupUrl = BackupPath + @"\ttDisplaySettings.xls";
                    tableName = "Settings";
                }
                // A table with no rows is skipped completely, so its earlier backup file is left
                // as it was.
                if (0 < trs.Rows.Count)
                {
                    OleDbConnection myConnection =
                        new OleDbConnection("provider=Microsoft.Jet.OLEDB.4.0; data source='" +
                                            BackupUrl +
                                            " '; Extended Properties=Excel 8.0;");
                    try
                    {
                        myConnection.Open();

                        // delete table if existing
                        try
                        {
                            // The sheet is dropped first so a repeated backup replaces the old
                            // data instead of failing on CREATE TABLE. The error raised when the
                            // sheet does not exist is ignored.
                            myCommand =
                                new OleDbCommand(
                                    "DROP TABLE [" + tableName + "]",
                                    myConnection);
                            myCommand.ExecuteNonQuery();
                        }
                        catch (Exception) {} // ignore because table not exist

                        myCommand =
                            new OleDbCommand(
                                "CREATE TABLE [" + tableName + "] "
                                + "(" + fieldTitle + ")",
                                myConnection);
                        myCommand.ExecuteNonQuery();
                        text = "";

                        dv = new DataView(trs);
                        myEnumerator = dv.GetEnumerator();
                        while (myEnumerator.MoveNext())
                        {
                            rowWkl = (DataRowView)myEnumerator.Current;
                            text = "";
                            List<string> paramValues = new List<string>();
                            // Every DataTable column is written by position, so the column count
                            // and order must match the attribute list used for the definition.
                            for (i = 0; i < trs.Columns.Count; i++)
                            {
                                column = trs.Columns[i];
                                string platzhalter;

                                if (text.Equals(""))
                                {
                                    platzhalter = "?";
                                }
                                else
                                {
                                    platzhalter = ", ?";
                                }
                                text = text + platzhalter;
                                paramValues.Add(rowWkl[i].ToString());
                            }
                            // The widths are removed from the definition to get the column list.
                            // For example, "[Name] char(80),[Nr] char(3)" becomes "[Name],[Nr]".
                            // The result is the same for every row.
                            sfields = System.Text.RegularExpressions.Regex.Replace(fieldTitle, @" char\(\d+\)", "");
                            values = " Values(" + text + ")";
                            myCommand = new OleDbCommand(
                                "INSERT INTO [" + tableName + "] "
                                + "(" + sfields + ")" + values,
                                myConnection);
                            foreach (string paramValue in paramValues)
                            {
                                // The parameters are bound by position, in the same order as the
                                // placeholders.
                                myCommand.Parameters.AddWithValue("?", paramValue);
                            }
                            myCommand.ExecuteNonQuery();
                        }
                        myConnection.Close();
                    }
                    catch (Exception ex)
                    {
                        // A failure ends only the current pass. The later tables are still backed
                        // up, but success stays false.
                        myConnection.Close();
                        MessageBox.Show(ex.Message);
                        success = false;
                    }
                }
            }
            if (success)
            {
                MessageBox.Show("Backup der Datenbanken wurde erfolgreich angelegt.", "Datenbanksicherung");
            }
            else
            {
                MessageBox.Show("Beim Backup der Datenbanken ist ein Fehler aufgetreten.", "Datenbanksicherung");
            }
        }
        #endregion Datensicherung
    }
}
