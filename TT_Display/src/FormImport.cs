/*
 * Reads the four discipline sheets of a chosen .xls file through the Jet OLE DB provider and
 * writes each row as a participant into a per-day competition in the database file under dbPath.
 * The caller must set the static dbPath and maxCnt before the import button is used. btnDatei only
 * fills the path box. btnImport_Click then does the whole import in one pass, counting new
 * participants against maxCnt, and closes the form when it succeeds.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Windows.Forms;

using DBFramework;
using AgilityDbBib;

namespace TT_Display
{
    /// <summary>
    /// Importiert eine Excelliste, wie Datei → Export sie schreibt (Blätter A-Läufe, Jumping, Open und
    /// Spiele mit Start-Nr, Vorname, Nachname, Hund, Disziplin, Größe), in einen eigenen Wettkampf
    /// "Excel Import" plus Datum. Es werden höchstens maxCnt Starter angelegt.
    /// </summary>
    public class FormImport : Form
    {
        /// <summary>
        /// Upper limit on participants in the day's competition. Participants already stored before
        /// the import count toward it; updated ones add nothing.
        /// </summary>
        public static int maxCnt;
        /// <summary>
        /// Folder holding the database file. The import appends a backslash and the file name, so
        /// the path is expected without a trailing separator.
        /// </summary>
        public static string dbPath;
        /// <summary>
        /// Das Steuerelement, mit dem der Import gewählt wurde.
        /// </summary>
        public object importType;
        public Label lImportTyp;
        private TextBox tbDatei;
        private Button btnDatei;
        private Button btnImport;
        private Button btnAbbrechen;
        private OpenFileDialog ofd;

        public FormImport()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.lImportTyp = new System.Windows.Forms.Label();
            this.tbDatei = new System.Windows.Forms.TextBox();
            this.btnDatei = new System.Windows.Forms.Button();
            this.btnImport = new System.Windows.Forms.Button();
            this.btnAbbrechen = new System.Windows.Forms.Button();
            this.ofd = new System.Windows.Forms.OpenFileDialog();
            this.SuspendLayout();
            // 
            // lImportTyp
            // 
            this.lImportTyp.AutoSize = true;
            this.lImportTyp.Location = new System.Drawing.Point(12, 12);
            this.lImportTyp.Name = "lImportTyp";
            this.lImportTyp.Text = "";
            // 
            // tbDatei
            // 
            this.tbDatei.Location = new System.Drawing.Point(12, 40);
            this.tbDatei.Name = "tbDatei";
            this.tbDatei.Size = new System.Drawing.Size(330, 20);
            // 
            // btnDatei
            // 
            this.btnDatei.Location = new System.Drawing.Point(350, 38);
            this.btnDatei.Name = "btnDatei";
            this.btnDatei.Size = new System.Drawing.Size(90, 23);
            this.btnDatei.Text = "Durchsuchen";
            this.btnDatei.Click += new System.EventHandler(this.btnDatei_Click);
            // 
            // btnImport
            // 
            this.btnImport.Location = new System.Drawing.Point(254, 75);
            this.btnImport.Name = "btnImport";
            this.btnImport.Size = new System.Drawing.Size(90, 25);
            this.btnImport.Text = "Importieren";
            this.btnImport.Click += new System.EventHandler(this.btnImport_Click);
            // 
            // btnAbbrechen
            // 
            this.btnAbbrechen.Location = new System.Drawing.Point(350, 75);
            this.btnAbbrechen.Name = "btnAbbrechen";
            this.btnAbbrechen.Size = new System.Drawing.Size(90, 25);
            this.btnAbbrechen.Text = "Abbrechen";
            this.btnAbbrechen.Click += new System.EventHandler(this.btnAbbrechen_Click);
            // 
            // ofd
            // 
            this.ofd.Filter = "Excel (*.xls)|*.xls|Alle Dateien (*.*)|*.*";
            // 
            // FormImport
            // 
            this.ClientSize = new System.Drawing.Size(452, 112);
            this.Controls.Add(this.lImportTyp);
            this.Controls.Add(this.tbDatei);
            this.Controls.Add(this.btnDatei);
            this.Controls.Add(this.btnImport);
            this.Controls.Add(this.btnAbbrechen);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "FormImport";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Import";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private void btnDatei_Click(object sender, EventArgs e)
        {
            // Cancelling the dialog leaves the previous path in the box.
            if (ofd.ShowDialog() == DialogResult.OK)
            {
                tbDatei.Text = ofd.FileName;
            }
        }

        private void btnAbbrechen_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void btnImport_Click(object sender, EventArgs e)
        {
            DBConnect dbCon = new DBConnect(dbPath + "\\tt-display-agility.db");
            string datum = DateTime.Today.ToShortDateString();
            // Wie beim CAP-Import: ein eigener Wettkampf je Tag; ein bestehender wird nach Rückfrage ergänzt.
            Wettkampf wettkampf = Wettkampf.getNeuenWettkampf(dbCon, "Excel Import " + datum, datum);
            // A null result is handled as the day's competition already existing: on Yes the
            // import continues into it, on No nothing is written. A new competition is synced
            // first so that it can be looked up by name below.
            if (wettkampf == null)
            {
                if (MessageBox.Show("Zu diesem Turnier wurden bereits Daten importiert.\r\n" +
                    "Starter mit gleicher Start-Nr. werden überschrieben.\r\nWollen Sie fortfahren?", "Excel Import",
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                    return;
            }
            else
                wettkampf.syncMitDB(dbCon);
            // The id is read back by name in both branches, so the new case and the existing case
            // continue the same way.
            int wkId = Wettkampf.getWettkampfByName(dbCon, "Excel Import " + datum).getWkIdAttr().intValue();
            // anzahl starts at the number of participants already stored for this competition, so
            // repeated imports on one day share the maxCnt limit.
            int anzahl = TeilnehmerDisplay.getAllTeilnehmerByWkId(dbCon, "StartNr", wkId).Rows.Count;
            int abgewiesen = 0;

            OleDbConnection con = new OleDbConnection("provider=Microsoft.Jet.OLEDB.4.0; data source='" +
                tbDatei.Text + " '; Extended Properties=Excel 8.0;");
            try
            {
                con.Open();
                // Sheet names are fixed, and the first letter of each selects the attribute below.
                // A, J and O must stay unique to their sheets; any other sheet counts as Spiele.
                foreach (string blatt in new string[] { "A-Läufe", "Jumping", "Open", "Spiele" })
                {
                    DataTable dt = new DataTable();
                    try
                    {
                        new OleDbDataAdapter("select * from [" + blatt + "]", con).Fill(dt);
                    }
                    catch (OleDbException)
                    {
                        // Der Export legt für Disziplinen ohne Starter kein Blatt an.
                        continue;
                    }
                    foreach (DataRow row in dt.Rows)
                    {
                        // Convert.ToInt16 throws on empty, non-numeric or out-of-range text. That
                        // ends the whole import in the outer catch, and rows already synced stay
                        // in the database.
                        int startNr = Convert.ToInt16(row["Start-Nr"].ToString());
                        TeilnehmerDisplay teilnehmer = TeilnehmerDisplay.getNeuenTeilnehmer(dbCon, startNr,
                            row["Vorname"].ToString(), row["Nachname"].ToString(), row["Hund"].ToString(), wkId);
                        // A null from getNeuenTeilnehmer is taken to mean the start number already
                        // exists; that participant is loaded and updated without counting.
                        // Example: with maxCnt 5, 3 stored participants and 4 new rows, the first
                        // two raise anzahl to 4 and 5, and the other two are skipped and counted
                        // in abgewiesen.
                        if (teilnehmer == null)
                            teilnehmer = TeilnehmerDisplay.getTeilnehmerByStartnummer(dbCon, startNr, wkId);
                        else if (anzahl >= maxCnt)
                        {
                            abgewiesen++;
                            continue;
                        }
                        else
                            anzahl++;
                        string disziplin = row["Disziplin"].ToString();
                        if (blatt.StartsWith("A"))
                            teilnehmer.getALaufAttr().setValue(disziplin);
                        else if (blatt.StartsWith("J"))
                            teilnehmer.getJumpingAttr().setValue(disziplin);
                        else if (blatt.StartsWith("O"))
                            teilnehmer.getOpenAttr().setValue(disziplin);
                        else
                            teilnehmer.getSpieleAttr().setValue(disziplin);
                        // Each sheet overwrites the size group, so a starter listed in several
                        // sheets keeps the value from the last sheet read.
                        teilnehmer.getGruppeAttr().setValue(row["Größe"].ToString());
                        teilnehmer.syncMitDB(dbCon);
                    }
                }
                con.Close();
                if (abgewiesen > 0)
                {
                    MessageBox.Show("In der Demoversion können max. " + maxCnt + " Teilnehmer angelegt werden.");
                }
                MessageBox.Show("Die Excelliste wurde in den Wettkampf \"Excel Import " + datum + "\" importiert.", "Excel Import");
                Close();
            }
            catch (Exception ex)
            {
                // Closing here as well releases the Excel file when reading fails. The form stays
                // open so another file can be chosen.
                con.Close();
                MessageBox.Show(ex.Message);
            }
        }
    }
}
