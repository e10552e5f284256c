/*
 * Handles the main form's menu and grid-editing events. It restores competition data from four
 * Excel backup files into the database through AgilityDbBib objects, and opens the path, about and
 * licensing dialogs. It filters key input in the grid's edit cells, works out the licensed count
 * from registry values, and queries an update server. The key handlers share state: CellEnter
 * stores the current column name in colName, and EditingControlShowing attaches a KeyUp handler
 * while cellAsTextBox is false. getMaxCount falls back to 10, and callers treat any value below 11
 * as demo.
 */
using System;
using System.Data;
using System.Net.NetworkInformation;
using System.Security.AccessControl;
using System.Text;
using System.Windows.Forms;
using System.Security.Principal;
using System.Text.RegularExpressions;
using System.Data.OleDb;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Security.Cryptography;

using Microsoft.Win32;
using AgilityDbBib;
using DBFramework;

namespace TT_Display {
    public partial class Form1 : Form {

        /// <summary>
        /// Restores four tables in a fixed order: Teilnehmer, Wettkampf, Eigenschaften, then
        /// Settings. A missing file is skipped silently. An exception inside one file shows its
        /// message and moves on to the next file. Rows already synced before that exception stay
        /// written, since each row is synced as soon as it is read.
        /// </summary>
        private void wiederherstellungToolStripMenuItem_Click(object sender, EventArgs e) {

            AgilityDbBib.TeilnehmerDisplay teilnehmer = null;
            AgilityDbBib.Attributes attr = null;

            string db = "";
            string name = "";
            AgilityDbBib.Wettkampf wk = null;
            AgilityDbBib.Settings settings = null;
            System.Data.OleDb.OleDbConnection con;
            System.Data.OleDb.OleDbCommand com = null;
            System.Data.OleDb.OleDbDataAdapter da;
            System.Data.DataSet ds = null;
            int wkId;

            // Turns false only in a catch, so it records whether any file failed and decides
            // whether the success message is shown.
            bool ok = true;


            string strWettbewerbUnterart;
            string strWkName;
            string strVereinName;
            string strVereinNameKurz;
            string strHfName;
            string strHName;
            string strHundename;
            int turnierId ;
            int wettbewerbArt ;
            int kennziffer ;
            int abteilung ;
            int sortTimeLimit ;
            int kuerzelId ;
            int runId ;
            int teamId ;
            int hundeId ;
            int teamsCnt ;

            // The index picks both the file and the sheet name, e.g. i == 2 reads
            // ttDisplayAttributes.xls with sheet Eigenschaften. The sheet name is reused as the
            // SQL table, the DataSet table name and the branch key inside the row loop.
            for (int i = 0; i < 4; i++) {
                if (i == 0) {
                    db = BackupPath + "\\ttDisplayTeilnehmer.xls";
                    name = "Teilnehmer";
                }
                else if (i == 1) {
                    db = BackupPath + "\\ttDisplayWettkampf.xls";
                    name = "Wettkampf";
                }
                else if (i == 2) {
                    db = BackupPath + "\\ttDisplayAttributes.xls";
                    name = "Eigenschaften";
                }
                else if (i == 3) {
                    db = BackupPath + "\\ttDisplaySettings.xls";
                    name = "Settings";
                }
                // Jet 4.0 with Excel 8.0 extended properties exposes the .xls workbook as a
                // database whose worksheets can be selected like tables.
                con = new System.Data.OleDb.OleDbConnection(@"provider=Microsoft.Jet.OLEDB.4.0; "
                            + @"data source='" + db + " '; "
                            + @"Extended Properties=Excel 8.0;");

                try {
                    // When the backup file does not exist the connection is never opened, and only
                    // the grid unbinding below runs for this index.
                    if (System.IO.File.Exists(db)) {
                        con.Open();

                        // Square brackets let the sheet name stand as an identifier in the Jet SQL
                        // statement.
                        string selectCommand = "select * from [" + name + "]";
                        com = new System.Data.OleDb.OleDbCommand(selectCommand, con);
                        ds = new System.Data.DataSet();
                        da = new System.Data.OleDb.OleDbDataAdapter(com);

                        // The DataSet table is named with the brackets included, so DataMember
                        // must be set to the same bracketed string to find it.
                        da.Fill(ds, "[" + name + "]");

                        // The connection is closed once Fill has copied the rows; everything after
                        // this reads from the bound grid.
                        con.Close();
                        // Values are read back from the grid cells by column index, so the column
                        // order of each backup sheet fixes which attribute each value goes to.
                        dgvEditTeamlist.DataSource = ds;
                        dgvEditTeamlist.DataMember = "[" + name + "]";

                        for (int row = 0; row < dgvEditTeamlist.Rows.Count; row++) {
                            // Participant rows are looked up by the run id in column 0, and a new
                            // participant is created from columns 1 and 3 to 6 when none exists.
                            // Convert.ToInt16 accepts only -32768 to 32767; an empty cell or
                            // larger number throws and ends this file's restore at that row.
                            if (name.Equals("Teilnehmer")) {
                                runId = Convert.ToInt16(dgvEditTeamlist.Rows[row].Cells[0].Value.ToString());
                                kuerzelId = Convert.ToInt16(dgvEditTeamlist.Rows[row].Cells[1].Value.ToString());
                                teamId = Convert.ToInt16(dgvEditTeamlist.Rows[row].Cells[2].Value.ToString());
                                hundeId = Convert.ToInt16(dgvEditTeamlist.Rows[row].Cells[3].Value.ToString());
                                strHfName = dgvEditTeamlist.Rows[row].Cells[4].Value.ToString();
                                strHName = dgvEditTeamlist.Rows[row].Cells[5].Value.ToString();
                                strHundename = dgvEditTeamlist.Rows[row].Cells[6].Value.ToString();
                                teilnehmer = TeilnehmerDisplay.getTeilnehmerById(dbCon, Convert.ToInt16(dgvEditTeamlist.Rows[row].Cells[0].Value.ToString()));
                                if (teilnehmer == null) {
                                    teilnehmer = TeilnehmerDisplay.getNeuenTeilnehmer(dbCon, hundeId, strHfName,
                                                        strHName, strHundename, kuerzelId);
                                }
                                // The run id is set from the backup even for a freshly created
                                // participant, so the restored object carries the backup's id.
                                teilnehmer.getRunIdAttr().setValue(runId);
                                teilnehmer.getStartPosAttr().setValue(Convert.ToInt16(dgvEditTeamlist.Rows[row].Cells[7].Value.ToString()));
                                teilnehmer.getCapDiszNrAttr().setValue(dgvEditTeamlist.Rows[row].Cells[8].Value.ToString());
                                teilnehmer.getALaufAttr().setValue(dgvEditTeamlist.Rows[row].Cells[9].Value.ToString());
                                teilnehmer.getJumpingAttr().setValue(dgvEditTeamlist.Rows[row].Cells[10].Value.ToString());
                                teilnehmer.getOpenAttr().setValue(dgvEditTeamlist.Rows[row].Cells[11].Value.ToString());
                                teilnehmer.getSpieleAttr().setValue(dgvEditTeamlist.Rows[row].Cells[12].Value.ToString());
                                teilnehmer.getGruppeAttr().setValue(dgvEditTeamlist.Rows[row].Cells[13].Value.ToString());
                                teilnehmer.getFehlerA1Attr().setValue(dgvEditTeamlist.Rows[row].Cells[14].Value.ToString());
                                teilnehmer.getVerweigerungA1Attr().setValue(dgvEditTeamlist.Rows[row].Cells[15].Value.ToString());
                                teilnehmer.getLaufzeitA1Attr().setValue(dgvEditTeamlist.Rows[row].Cells[16].Value.ToString());
                                teilnehmer.getDisA1Attr().setValue(Convert.ToInt16(dgvEditTeamlist.Rows[row].Cells[17].Value.ToString()));
                                teilnehmer.getFehlerJ1Attr().setValue(dgvEditTeamlist.Rows[row].Cells[18].Value.ToString());
                                teilnehmer.getVerweigerungJ1Attr().setValue(dgvEditTeamlist.Rows[row].Cells[19].Value.ToString());
                                teilnehmer.getLaufzeitJ1Attr().setValue(dgvEditTeamlist.Rows[row].Cells[20].Value.ToString());
                                teilnehmer.getDisJ1Attr().setValue(Convert.ToInt16(dgvEditTeamlist.Rows[row].Cells[21].Value.ToString()));
                                teilnehmer.getFehlerO1Attr().setValue(dgvEditTeamlist.Rows[row].Cells[22].Value.ToString());
                                teilnehmer.getVerweigerungO1Attr().setValue(dgvEditTeamlist.Rows[row].Cells[23].Value.ToString());
                                teilnehmer.getLaufzeitO1Attr().setValue(dgvEditTeamlist.Rows[row].Cells[24].Value.ToString());
                                teilnehmer.getDisO1Attr().setValue(Convert.ToInt16(dgvEditTeamlist.Rows[row].Cells[25].Value.ToString()));
                                teilnehmer.getFehlerS1Attr().setValue(dgvEditTeamlist.Rows[row].Cells[26].Value.ToString());
                                teilnehmer.getVerweigerungS1Attr().setValue(dgvEditTeamlist.Rows[row].Cells[27].Value.ToString());
                                teilnehmer.getLaufzeitS1Attr().setValue(dgvEditTeamlist.Rows[row].Cells[28].Value.ToString());
                                teilnehmer.getDisS1Attr().setValue(Convert.ToInt16(dgvEditTeamlist.Rows[row].Cells[29].Value.ToString()));
                                teilnehmer.getTeamIdAttr().setValue(Convert.ToInt16(dgvEditTeamlist.Rows[row].Cells[30].Value.ToString()));
                                teilnehmer.getHfIdAttr().setValue(Convert.ToInt16(dgvEditTeamlist.Rows[row].Cells[31].Value.ToString()));
                                teilnehmer.getHundeIdAttr().setValue(Convert.ToInt16(dgvEditTeamlist.Rows[row].Cells[32].Value.ToString()));
                                teilnehmer.getTagAttr().setValue(Convert.ToInt16(dgvEditTeamlist.Rows[row].Cells[33].Value.ToString()));
                                // Column 34 is not read; the class id comes from column 35 and the
                                // remaining attributes follow in order up to column 41.
                                teilnehmer.getKlassenIdAttr().setValue(Convert.ToInt16(dgvEditTeamlist.Rows[row].Cells[35].Value.ToString()));
                                teilnehmer.getGemeldetAttr().setValue(Convert.ToInt16(dgvEditTeamlist.Rows[row].Cells[36].Value.ToString()));
                                teilnehmer.getWartendAttr().setValue(Convert.ToInt16(dgvEditTeamlist.Rows[row].Cells[37].Value.ToString()));
                                teilnehmer.getStartgebuehrAttr().setValue(dgvEditTeamlist.Rows[row].Cells[38].Value.ToString());
                                teilnehmer.getBezahltAttr().setValue(Convert.ToInt16(dgvEditTeamlist.Rows[row].Cells[39].Value.ToString()));
                                teilnehmer.getErmaessigtAttr().setValue(Convert.ToInt16(dgvEditTeamlist.Rows[row].Cells[40].Value.ToString()));
                                teilnehmer.getAnmerkungAttr().setValue(dgvEditTeamlist.Rows[row].Cells[41].Value.ToString());
                                // Each participant is synced before the next row is read.
                                teilnehmer.syncMitDB(this.dbCon);
                                // wettkampf
                            }
                            else if (name.Equals("Wettkampf")) {
                                // Competition rows hold id, tournament id, code number, subtype,
                                // name and team count in columns 0 to 5. An unknown id creates a
                                // new competition from subtype and name, and then the id,
                                // tournament id and team count are set on it.
                                wkId = Convert.ToInt16(dgvEditTeamlist.Rows[row].Cells[0].Value.ToString());
                                turnierId = Convert.ToInt16(dgvEditTeamlist.Rows[row].Cells[1].Value.ToString());
                                kennziffer = Convert.ToInt16(dgvEditTeamlist.Rows[row].Cells[2].Value.ToString());
                                strWettbewerbUnterart = dgvEditTeamlist.Rows[row].Cells[3].Value.ToString();
                                strWkName = dgvEditTeamlist.Rows[row].Cells[4].Value.ToString();
                                teamsCnt = Convert.ToInt16(dgvEditTeamlist.Rows[row].Cells[5].Value.ToString());
                                wk = AgilityDbBib.Wettkampf.getWettkampfById(dbCon, wkId);
                                if (wk == null) {
                                    wk = AgilityDbBib.Wettkampf.getNeuenWettkampf(dbCon, strWettbewerbUnterart,
                                                            strWkName);
                                }
                                wk.getWkIdAttr().setValue(wkId);
                                wk.getTurnierIdAttr().setValue(turnierId);
                                wk.getTeamsCntAttr().setValue(teamsCnt);
                                wk.syncMitDB(dbCon);
                            }
                            else if (name.Equals("Settings")) {
                                // For every settings row, the settings returned by getSettings are
                                // first passed through loeschen and synced. New settings are then
                                // built from the six columns, so each row replaces whatever
                                // getSettings found.
                                turnierId = Convert.ToInt16(dgvEditTeamlist.Rows[row].Cells[0].Value.ToString());
                                wettbewerbArt = Convert.ToInt16(dgvEditTeamlist.Rows[row].Cells[1].Value.ToString());
                                strVereinName = dgvEditTeamlist.Rows[row].Cells[2].Value.ToString();
                                strVereinNameKurz = dgvEditTeamlist.Rows[row].Cells[3].Value.ToString();
                                abteilung = Convert.ToInt16(dgvEditTeamlist.Rows[row].Cells[4].Value.ToString());
                                sortTimeLimit = Convert.ToInt16(dgvEditTeamlist.Rows[row].Cells[5].Value.ToString());
                                settings = Settings.getSettings(dbCon);
                                if (settings != null) {
                                    settings.loeschen();
                                    settings.syncMitDB(dbCon);
                                }
                                settings = Settings.getNeueSettings(dbCon, turnierId,
                                            wettbewerbArt, strVereinName,
                                            strVereinNameKurz, abteilung, sortTimeLimit);
                                settings.syncMitDB(dbCon);
                            }
                            else if (name.Equals("Eigenschaften")) {
                                // Property rows are keyed by competition id in column 0. Columns 1
                                // to 24 are eight groups of three values (Strecke, StdZeit,
                                // MaxZeit) for A1, A2, A3, J1, J2, J3, Open and OpenSen, all
                                // parsed as Int16.
                                wkId = Convert.ToInt16(dgvEditTeamlist.Rows[row].Cells[0].Value.ToString());
                                attr = Attributes.getAttributesByWkId(dbCon, wkId);
                                if (attr == null) {
                                    attr = Attributes.getNewAttributes(dbCon, 
                                        wkId);
                                }
                                attr.getA1StreckeAttr().setValue(Convert.ToInt16(dgvEditTeamlist.Rows[row].Cells[1].Value.ToString()));
                                attr.getA1StdZeitAttr().setValue(Convert.ToInt16(dgvEditTeamlist.Rows[row].Cells[2].Value.ToString()));
                                attr.getA1MaxZeitAttr().setValue(Convert.ToInt16(dgvEditTeamlist.Rows[row].Cells[3].Value.ToString()));
                                attr.getA2StreckeAttr().setValue(Convert.ToInt16(dgvEditTeamlist.Rows[row].Cells[4].Value.ToString()));
                                attr.getA2StdZeitAttr().setValue(Convert.ToInt16(dgvEditTeamlist.Rows[row].Cells[5].Value.ToString()));
                                attr.getA2MaxZeitAttr().setValue(Convert.ToInt16(dgvEditTeamlist.Rows[row].Cells[6].Value.ToString()));
                                attr.getA3StreckeAttr().setValue(Convert.ToInt16(dgvEditTeamlist.Rows[row].Cells[7].Value.ToString()));
                                attr.getA3StdZeitAttr().setValue(Convert.ToInt16(dgvEditTeamlist.Rows[row].Cells[8].Value.ToString()));
                                attr.getA3MaxZeitAttr().setValue(Convert.ToInt16(dgvEditTeamlist.Rows[row].Cells[9].Value.ToString()));
                                attr.getJ1StreckeAttr().setValue(Convert.ToInt16(dgvEditTeamlist.Rows[row].Cells[10].Value.ToString()));
                                attr.getJ1StdZeitAttr().setValue(Convert.ToInt16(dgvEditTeamlist.Rows[row].Cells[11].Value.ToString()));
                                attr.getJ1MaxZeitAttr().setValue(Convert.ToInt16(dgvEditTeamlist.Rows[row].Cells[12].Value.ToString()));
                                attr.getJ2StreckeAttr().setValue(Convert.ToInt16(dgvEditTeamlist.Rows[row].Cells[13].Value.ToString()));
                                attr.getJ2StdZeitAttr().setValue(Convert.ToInt16(dgvEditTeamlist.Rows[row].Cells[14].Value.ToString()));
                                attr.getJ2MaxZeitAttr().setValue(Convert.ToInt16(dgvEditTeamlist.Rows[row].Cells[15].Value.ToString()));
                                attr.getJ3StreckeAttr().setValue(Convert.ToInt16(dgvEditTeamlist.Rows[row].Cells[16].Value.ToString()));
                                attr.getJ3StdZeitAttr().setValue(Convert.ToInt16(dgvEditTeamlist.Rows[row].Cells[17].Value.ToString()));
                                attr.getJ3MaxZeitAttr().setValue(Convert.ToInt16(dgvEditTeamlist.Rows[row].Cells[18].Value.ToString()));
                                attr.getOpenStreckeAttr().setValue(Convert.ToInt16(dgvEditTeamlist.Rows[row].Cells[19].Value.ToString()));
                                attr.getOpenStdZeitAttr().setValue(Convert.ToInt16(dgvEditTeamlist.Rows[row].Cells[20].Value.ToString()));
                                attr.getOpenMaxZeitAttr().setValue(Convert.ToInt16(dgvEditTeamlist.Rows[row].Cells[21].Value.ToString()));
                                attr.getOpenSenStreckeAttr().setValue(Convert.ToInt16(dgvEditTeamlist.Rows[row].Cells[22].Value.ToString()));
                                attr.getOpenSenStdZeitAttr().setValue(Convert.ToInt16(dgvEditTeamlist.Rows[row].Cells[23].Value.ToString()));
                                attr.getOpenSenMaxZeitAttr().setValue(Convert.ToInt16(dgvEditTeamlist.Rows[row].Cells[24].Value.ToString()));
                                attr.syncMitDB(dbCon);
                            }
                        }
                    }
                }
                catch (System.Exception ex) {
                    // The exception may come after the connection was already closed; closing an
                    // OleDbConnection a second time is allowed.
                    con.Close();
                    MessageBox.Show(ex.Message);
                    ok = false;
                }
                // Unbinding runs after every index, whether the file was restored, missing or
                // failed, so the grid is empty before the next sheet and after the loop.
                dgvEditTeamlist.DataMember = "";
                dgvEditTeamlist.DataSource = null;
            }
            if (ok) { 
                // Missing files do not set ok to false, so this message also appears when no
                // backup file exists at all.
                MessageBox.Show("Die Daten wurden aus den Sicherungsdateien erfolgreich wieder hergestellt.", "Datenwiederherstellung");
            }
        }

        /// <summary>
        /// Opens the path configuration form without blocking; each click creates a new instance.
        /// </summary>
        private void PathToolStripMenuItem_Click(object sender, EventArgs e) {
            FormPathConfig fpc = new FormPathConfig();
            fpc.Show();
        }


        /// <summary>
        /// The about box shows Demo when getMaxCount is below 11, which includes the fallback value
        /// 10. getMaxCount may itself open the licensing dialog when the order number is missing.
        /// </summary>
        private void überTTDisplayToolStripMenuItem_Click(object sender, EventArgs e) {
            Splash sp = new Splash();
            if (getMaxCount() < 11) {
                sp.lDemo.Text = "Demo";
            }
            else {
                sp.lDemo.Text = "Vollversion";
            }
            sp.lVersionNo.Text = version;
            sp.Show();
        }

        /// <summary>
        /// initializeFields runs for its effect on the form. Both branches then do the same thing:
        /// show the dialog modally, recompute the count and set lVersionTyp to Demo or to empty.
        /// </summary>
        private void lizenzsierungToolStripMenuItem_Click(object sender, EventArgs e) {
            FormLizenzierung flz = new FormLizenzierung();
            if (!flz.initializeFields()) {
                flz.ShowDialog();
                // The count is read after the modal dialog closes, so the label reflects a license
                // entered in it.
                int maxCount = getMaxCount();
                if (maxCount < 11) {
                    lVersionTyp.Text = "Demo";
                }
                else {
                    lVersionTyp.Text = "";
                }
                Splash sp = new Splash();
                if (maxCount < 11) {
                    sp.lDemo.Text = "Demo";
                }
                else {
                    sp.lDemo.Text = "Vollversion";
                }
            }
            else {
                flz.ShowDialog();
                int maxCount = getMaxCount();
                if (maxCount < 11) {
                    lVersionTyp.Text = "Demo";
                }
                else {
                    lVersionTyp.Text = "";
                }
                Splash sp = new Splash();
                if (maxCount < 11) {
                    sp.lDemo.Text = "Demo";
                }
                else {
                    sp.lDemo.Text = "Vollversion";
                }
            }

        }

        private void dgvTeilnehmer_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e) {
        }

        private void Form1_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e) {
            
        }

        /// <summary>
        /// Filters each typed character by the current column. In the Laufzeit_A1/J1/O1 columns
        /// digits pass, and '.' (46) and ',' (44) pass only when the name starts with Laufzeit;
        /// anything else is marked handled and dropped. Control characters such as backspace (8)
        /// also fall below 48 and are dropped there.
        /// </summary>
        private void Form1_KeyPress(object sender, KeyPressEventArgs e) {
            // nur Zahlen- und Kommaeingabe zulassen
            if (colName.IndexOf("Laufzeit_A1") > -1 || colName.IndexOf("Laufzeit_J1") > -1
                    || colName.IndexOf("Laufzeit_O1") > -1) {
                if (e.KeyChar < 48 || e.KeyChar > 57) {
                    if (e.KeyChar != 46 && e.KeyChar != 44
                        || colName.StartsWith("Laufzeit") == false) {
                        e.Handled = true;
                    }
                }
            }
            // In the Fehler and Verweigerungen columns of A1, J1 and O1 only the digits 0 to 9
            // (codes 48 to 57) pass.
            if (colName.IndexOf("Fehler_A1") > -1 || colName.IndexOf("Fehler_J1") > -1
                    || colName.IndexOf("Fehler_O1") > -1 || colName.IndexOf("Verweigerungen_A1") > -1
                    || colName.IndexOf("Verweigerungen_J1") > -1 || colName.IndexOf("Verweigerungen_O1") > -1) {
                if (e.KeyChar < 48 || e.KeyChar > 57) {
                    e.Handled = true;
                }
            }
        }

        /// <summary>
        /// Attached as a KeyUp handler, so it runs after the key's character is already in the
        /// text. For Laufzeit columns, the comma key (188), period key (190) or Delete key (46)
        /// turn every '.' into ',' and collapse ",," to "," with the caret at the end. For example,
        /// "12.5" becomes "12,5".
        /// </summary>
        private void dgvListenCell_KeyDown(object sender, KeyEventArgs e) {
            TextBox s = (TextBox)sender;
            if (colName.StartsWith("Laufzeit")) {
                if (e.KeyValue == 188 || e.KeyValue == 190 || e.KeyValue == 46) {
                    s.Text = Regex.Replace(s.Text, @"\.", ",");
                    if (s.Text.IndexOf(",") > -1) {
                        s.Text = Regex.Replace(s.Text, ",,", ",");
                        s.SelectionStart = s.Text.Length;
                    }
                }
            }
            if (colName.IndexOf("Fehler_A1") > -1 || colName.IndexOf("Fehler_J1") > -1
                    || colName.IndexOf("Fehler_O1") > -1 || colName.IndexOf("Verweigerungen_A1") > -1
                    || colName.IndexOf("Verweigerungen_J1") > -1 || colName.IndexOf("Verweigerungen_O1") > -1) {
                // Only a non-digit at the end of the text is removed; other keys leave the value.
                if ((e.KeyValue < 48 || e.KeyValue > 58) && s.Text.Length > 0 && !Char.IsDigit(s.Text[s.Text.Length - 1])) {
                    string teil1 = "";
                    if (s.Text.Length > 0) {
                        teil1 = s.Text.Substring(0, s.Text.Length - 1);
                    }
                    else {
                        teil1 = "";
                    }
                    s.Text = teil1;
                    // An emptied cell is set to "0" with that character selected, so the next
                    // digit typed replaces it.
                    if (s.Text.Equals("")) {
                        s.Text = "0";
                        s.SelectionStart = 0;
                        s.SelectionLength = 1;
                    }
                    else {
                        s.SelectionStart = s.Text.Length;
                    }
                }
                else {
                    s.SelectionStart = s.Text.Length;
                }
            }
            // Runs for every column after the column-specific handling and upper-cases the whole
            // cell text.
            s.Text = s.Text.ToUpper();
        }

        /// <summary>
        /// Casting an editing control that is not a TextBox throws, and the empty catch ignores it.
        /// Once the handler is attached the flag stops it from being added again on later edits.
        /// </summary>
        private void dgvTeilnehmer_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e) {
            TextBox temp = null;
            if (cellAsTextBox == false) {
                try {
                    temp = (TextBox)e.Control;
                    if (temp != null) {
                        temp.KeyUp += new KeyEventHandler(dgvListenCell_KeyDown);
                        cellAsTextBox = true;
                    }
                }
                catch (Exception) {
                }
            }
        }

        /// <summary>
        /// colName is the only link between the grid and the key handlers, so it must be set here
        /// before an edit starts in the cell.
        /// </summary>
        private void dgvTeilnehmer_CellEnter(object sender, DataGridViewCellEventArgs e) {
            DataGridView dgv = (DataGridView)sender;
            colName = dgv.Columns[e.ColumnIndex].Name;
        }

        /// <summary>
        /// Passes the label text to the shell, which opens it with the default handler, e.g. a
        /// browser for a web address.
        /// </summary>
        private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e) {
            Process.Start(linkLabel1.Text);
        }

// ***************************************************************************************************
//
// Updates holen
//
// ***************************************************************************************************

        protected int getMaxCount() {
            // Starts from the fallback "10" and keeps it when the registry key under
            // HKEY_USERS\.DEFAULT is absent or CustomerMail is empty. Otherwise the License value
            // is split into a six-character check code at the end and a payload that ends before
            // the seventh character from the end. For a 20-character value, the check code is
            // characters 14 to 19, the payload is 0 to 12, and character 13 is skipped.
            string cpuId;
            string teil1 = "10";
            string teil2 = "";
            FormLizenzierung flzierung = new FormLizenzierung();
            RegistryKey RootKey = Registry.Users.OpenSubKey(@".DEFAULT\Software\TT-Display", true);
            if (RootKey != null) {
                string mail = RootKey.GetValue("CustomerMail", "").ToString();  // Kundene-mail
                string orderNo = RootKey.GetValue("OrderNo", "").ToString();    // Bestellnummer
                if (!mail.Equals("")) {
                    string lcode = RootKey.GetValue("License", "").ToString();
                    string lcrc = "";
                    string licdate = "";
                    // License values of six characters or fewer give an empty check code and an
                    // empty payload.
                    if (lcode.Length > 6) {
                        lcrc = lcode.Substring(lcode.Length - 6);
                    }
                    else {
                        lcrc = "";
                    }
                    if (lcode.Length > 6) {
                        licdate = lcode.Substring(0, lcode.Length - 7);
                    }
                    else {
                        licdate = "";
                    }
                    // The decoded payload is split on '|': part 0 becomes the count and part 1 the
                    // computer-name part. An empty decode result leaves the count at "10".
                    string cpuids = flzierung.decodeString(licdate, mail);
                    if (!cpuids.Equals("")) {
                        string[] entry = cpuids.Split('|');
                        int cntCPUs = entry.Length;
                        if (cntCPUs > 1) {
                            teil2 = entry[1];
                        }
                        else {
                            teil2 = "";
                        }
                        if (cntCPUs > 0) {
                            teil1 = entry[0];
                        }
                        else {
                            teil1 = "10";
                        }
                        // The local computer name is cut to the length of the stored part and
                        // compared with it. For example, stored "PC" matches computer "PC-01". A
                        // mismatch resets the count to 10.
                        cpuId = SystemInformation.ComputerName.ToString();
                        if (teil2.Length != cpuId.Length) {
                            cpuId = cpuId.Substring(0, teil2.Length);
                        }
                        if (cpuId.Equals(teil2) == false) {
                            teil1 = "10";
                        }
                        // The check code is the MD5 of ASCII "count|computer". BitConverter
                        // renders it as uppercase hex pairs joined by dashes, the dashes are
                        // removed, and the first six characters must equal the license's last six,
                        // or the count falls back to 10.
                        byte[] MD5Temp = Encoding.ASCII.GetBytes(teil1 + "|" + cpuId);
                        string md5cpu = BitConverter.ToString((new MD5CryptoServiceProvider()).ComputeHash(MD5Temp));
                        md5cpu = Regex.Replace(md5cpu, "-", "");
                        if (md5cpu.Substring(0, 6).Equals(lcrc) == false) {
                            teil1 = "10";                           
                        }
                    }
                    // A count above 10 without an order number shows a message and the licensing
                    // dialog modally. The value returned is still the count computed before that
                    // dialog.
                    if (Convert.ToInt32(teil1) > 10 && orderNo.Equals("")) {
                        MessageBox.Show("Die Lizenzangaben sind unvollständig. Bitte tragen Sie in den nachfolgenden Dialog Ihre Bestellnummer ein und Lizenzsieren Sie das Produkt neu.",
                            "Lizenzfehler");
                        FormLizenzierung flz = new FormLizenzierung();
                        flz.initializeFields();
                        flz.ShowDialog();
                    }

                }  
            }
            // Convert.ToInt32 throws to the caller if the decoded count part is not numeric.
            return Convert.ToInt32(teil1);
        }

        /// <summary>
        /// Sends a request with the current version as a query parameter and reads the whole reply
        /// as text. It checks for tags in order: error, then noupdates, then newversion. A reply
        /// matching none of them shows nothing. Any exception, including the WebException that
        /// GetResponse raises on an HTTP error status, shows the server-unreachable message.
        /// </summary>
        private void aufUpdatesPrüfenToolStripMenuItem_Click(object sender, EventArgs e) {
            string html;
            StreamReader reader;
            WebResponse res = null;
            WebRequest req = null;
            string cg = "";
            DialogResult dr;
            string urlQuery = "https://updates.example/extras/updates.php"
            + "?version=" + version;
            try {
                req = WebRequest.Create(urlQuery);
                res = req.GetResponse();
                reader = new StreamReader(res.GetResponseStream());
                html = reader.ReadToEnd();
                reader.Close();
                // Singleline lets '.' match line breaks, so tags anywhere in a multi-line reply
                // are found; the replace keeps only the first error's inner text.
                if (Regex.IsMatch(html, @"<error>.*?</error>.*$", RegexOptions.Singleline)) {
                    MessageBox.Show("Ein Fehler ist aufgetreten:\r\n"
                        + Regex.Replace(html, @".*?<error>(.*?)</error>.*$", "$1", RegexOptions.Singleline));
                }
                else if (Regex.IsMatch(html, @"<status>noupdates</status>.*$", RegexOptions.Singleline)) {
                    MessageBox.Show(
                        "Es sind keine neuen Updates vorhanden.",
                        "Prüfen auf Updates");
                }
                else if (Regex.IsMatch(html, @".*?<status>newversion</status>.*$", RegexOptions.Singleline)) {
                    // If the reply has no description tag, Regex.Replace returns the input
                    // unchanged and the whole reply is appended to the prompt.
                    cg = Regex.Replace(html, @".*?<description>(.*?)</description>.*$", "$1", RegexOptions.Singleline);
                    dr = MessageBox.Show("Eine neue Version von TT-Display ist vorhanden.\r\n"
                            + "Wollen Sie die neue Version jetzt herunterladen und installieren?\r\n\r\n"
                            + cg, "Neue Version", MessageBoxButtons.YesNo);
                    if (dr == DialogResult.Yes) {
                        // Only opens the download address with the shell's default handler;
                        // nothing is downloaded or installed by this method itself.
                        Process.Start(@"https://updates.example/downloads/TT-Display-Setup.exe");
                    }
                }
            }
            catch (Exception) {
                MessageBox.Show("Der Downloadserver ist derzeit nicht erreichbar.\r\n"
                                + "Zum Download des Updates wird eine Internetverbindung benötigt.\r\n"
                                + "Stellen Sie sicher, dass der Computer mit dem Internet verbunden ist.",
                                "Update Download fehlgeschlagen");
            }
        }
    }
}
