/*
 * Imports a tournament from an Excel workbook, read through the Jet OLE DB provider, into the
 * local display database. It also resizes the timer display and takes start numbers received over
 * a serial port. The import click handler creates or reuses the competition named "Cap Import "
 * plus datum and stores its id in wkId. It writes per-discipline course values into Attributes,
 * deletes that competition's starters and rebuilds them, with their run results, from the sheet
 * rows, then refreshes Settings and the starter grid. The serial handler appends scanned start
 * numbers to dtScan and hands enabling btnStartRf to the UI thread through enableObject.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.OleDb;
using System.Drawing;
using System.IO.Ports;
using System.Net.NetworkInformation;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using AgilityDbBib;
using DBFramework;
using Microsoft.Win32;

namespace TT_Display
{
    partial class Form1
    {
 		
		/// <summary>
		/// Runs the import in a fixed order: pick the file, resolve the competition and wkId, read
		/// the sheets, write course attributes, delete old starters, create new starters with
		/// results, then update settings and the grid. An exception while reading sheets or writing
		/// attributes shows its message and returns before any starter is deleted.
		/// </summary>
		private void rbImportCap_Click(object sender, EventArgs e)
        {
            // Bound to dgvResult below; its Filter is later set per team so that dgvResult shows
            // only that team's result rows.
            BindingSource bsResults = new BindingSource();
            // Start number given to the last imported starter; a row with an empty StartNr gets
            // this value plus one.
            int startPosLoad = 0;
            OpenFileDialog ofd = new OpenFileDialog();
            ofd.Filter ="allfiles|*.xls";
            if (ofd.ShowDialog() != DialogResult.OK)
                return;
            string capFile = ofd.FileName;
            // htEinsatz maps a discipline name to its number and htEinsatzName maps the number
            // back to the name; both are filled from Disziplinnamen with numbers below 12 only.
            Hashtable htEinsatz = new Hashtable();
            Hashtable htEinsatzName = new Hashtable();

            // Opens the chosen workbook as an Excel 8.0 data source; each worksheet is then
            // queried as a table by its bracketed name.
            OleDbConnection objConn = new OleDbConnection("provider=Microsoft.Jet.OLEDB.4.0; " +
               "data source='" + capFile + " '; Extended Properties=Excel 8.0;");
            DataTable dt = null;
            // A failure here only shows the message; the import goes on and opens the workbook
            // again further down.
            try
            {
                objConn.Open();

                string[] restrictions = { null, null, null, "TABLE" };

                dt = objConn.GetOleDbSchemaTable(OleDbSchemaGuid.Tables, restrictions);
                objConn.Close();
            }
            catch (Exception ee)
            {
                MessageBox.Show(ee.Message);
            }

            // A null result leads to the overwrite question, and answering No ends the import with
            // nothing changed. Either way the competition is then loaded by the same name to get
            // wkId.
            Wettkampf wettkampf = Wettkampf.getNeuenWettkampf (dbCon, "Cap Import " + datum,datum);
            if (wettkampf == null)
            {
                if (MessageBox.Show("Achtung!\r\nZu diesem Turnier wurden bereits Daten importiert.\r\n" +
                "Alle bereits erfassten Daten werden überschrieben\r\n"+ 
                "Wollen Sie wirklich forfahren?", "CAP Import",
                MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                    return;
            }
            else
                wettkampf.syncMitDB(dbCon);
            // letzten angelegten Wettkamp laden
            wettkampf = Wettkampf.getWettkampfByName (dbCon, "Cap Import " + datum);
            wkId = wettkampf.getWkIdAttr().intValue();

            // From here on dbCon points to a new DBConnect on tt-display-agility.db under DBPath;
            // the competition lookup above used the previous connection.
            dbCon = new DBConnect(DBPath + "\\tt-display-agility.db");
            objConn = new OleDbConnection("provider=Microsoft.Jet.OLEDB.4.0; " +
               "data source='" + capFile + " '; Extended Properties=Excel 8.0;");
            try
            {
                objConn.Open();
                pgBarLoad.Value = 0;
                pgBarLoad.Visible = true;
                // Sorting by start0 to start11 ascending and then Klasse descending fixes the row
                // order of dgvData. That order is the order in which starters are created and
                // blank start numbers are counted up.
                OleDbCommand cmdInscript = new OleDbCommand("select * from [Grunddaten_Hunde] ORDER BY " +
                	"start0 asc,start1 asc,start2 asc,start3 asc,start4 asc,start5 asc,start6 asc,start7 asc," +
                	"start8 asc,start9 asc,start10 asc,start11 asc,KLasse desc ", objConn);
                DataSet dsInscript = new DataSet();
                OleDbDataAdapter daInscript = new OleDbDataAdapter(cmdInscript);
                daInscript.Fill(dsInscript, "[Grunddaten_Hunde]");
                // The starter loop further down reads these grid rows, not the DataTable, so this
                // binding is needed for the import.
                dgvData.DataSource = dsInscript;
                dgvData.DataMember = "[Grunddaten_Hunde]";

                cmdInscript = new OleDbCommand("select * from [Laufergebnisse]", objConn);
                DataSet dsResult = new DataSet();
                daInscript = new OleDbDataAdapter(cmdInscript);
                daInscript.Fill(dsResult, "[Laufergebnisse]");
                DataTable dtResult = dsResult.Tables[0];
                bsResults.DataSource = dtResult;

                dgvResult.DataSource = bsResults;

                cmdInscript = new OleDbCommand("select * from [Klassen]", objConn);
                DataSet dsClass = new DataSet();
                daInscript = new OleDbDataAdapter(cmdInscript);
                daInscript.Fill(dsClass, "[Klassen]");
                DataTable dtClass = dsClass.Tables[0];
                // The following fills still work on the closed connection, because
                // OleDbDataAdapter.Fill opens a closed connection for its query and closes it
                // again.
                objConn.Close();


                cmdInscript = new OleDbCommand("select * from [Disziplinnamen]", objConn);
                DataSet dsDiscipline = new DataSet();
                daInscript = new OleDbDataAdapter(cmdInscript);
                daInscript.Fill(dsDiscipline, "[Disziplinnamen]");
                DataTable dtDiscipline = dsDiscipline.Tables[0];
                objConn.Close();


                cmdInscript = new OleDbCommand("select * from [Disziplinwerte]", objConn);
                DataSet dsDisciplineValue = new DataSet();
                daInscript = new OleDbDataAdapter(cmdInscript);
                daInscript.Fill(dsDisciplineValue, "[Disziplinwerte]");
                DataTable dtDisciplineValue = dsDisciplineValue.Tables[0];

                // Disziplinbezeichnungen einlesen
                foreach (DataRow reader in dtDiscipline.Rows)
                {
                    // Disciplines numbered 12 and above are left out, matching the twelve start0
                    // to start11 columns of Grunddaten_Hunde.
                    int nr = Convert.ToInt16(reader["Disznr"].ToString());
                    if (nr < 12)
                    {
                        // Hashtable.Add throws on a duplicate discipline name. The catch below
                        // then ends the whole import before the old starters are deleted.
                        htEinsatz.Add (reader["Diszname"].ToString(), nr);
                        htEinsatzName.Add (nr, reader["Diszname"].ToString());
                    }
                }

                // Wettkampfattribute angelegen
                Attributes attr = Attributes.getAttributesByWkId(dbCon,wkId);
                // Reuses the attributes of this competition when they exist, otherwise creates
                // them.
                if (attr == null)
                    attr = Attributes.getNewAttributes(dbCon,wkId);
                // Zeiten laden
                foreach (DataRow reader in dtDisciplineValue.Rows)
                {
                    string strecke = reader["Länge"].ToString();
                    string se = reader["Metersekunde"].ToString();
                    string sz = reader["Sollzeit"].ToString();
                    string mz = reader["maxzeit"].ToString();


                    // Convert.ToInt16 throws on a non-numeric value, which ends the import through
                    // the catch below.
                    int klassenNr = Convert.ToInt16(reader["alter"].ToString());
                    int diszNr = Convert.ToInt16(reader["Disznr"].ToString());
                    // Only rows whose alter is 0, whose Länge is not "0" and whose Disznr is at
                    // most 11 set course values.
                    if (strecke.Equals("0") || diszNr > 11 || klassenNr != 0 )
                        continue;

                    // A Disznr with no entry in Disziplinnamen yields null here, and ToString then
                    // throws into the catch below.
                    string disz = htEinsatzName[diszNr].ToString();

                    // Regex.IsMatch tests whether the pattern occurs anywhere in the name, so a
                    // name like "A 1 Large" also matches. The first matching branch wins, and a
                    // name matching none leaves attr unchanged.
                    if (Regex.IsMatch (disz ,"A 1"))
                    {
                        attr.getA1MulAttr().setValue(se);
                        attr.getA1StdZeitAttr().setValue(sz);
                        attr.getA1MaxZeitAttr().setValue(mz);
                        attr.getA1StreckeAttr().setValue(strecke);
                    }
                    else if (Regex.IsMatch (disz ,"A 2"))
                    {
                        attr.getA2MulAttr().setValue(se);
                        attr.getA2StdZeitAttr().setValue(sz);
                        attr.getA2MaxZeitAttr().setValue(mz);
                        attr.getA2StreckeAttr().setValue(strecke);
                    }
                    else if (Regex.IsMatch (disz ,"A 3"))
                    {
                        attr.getA3MulAttr().setValue(se);
                        attr.getA3StdZeitAttr().setValue(sz);
                        attr.getA3MaxZeitAttr().setValue(mz);
                        attr.getA3StreckeAttr().setValue(strecke);
                    }
                    else if (disz.Equals("Jumping") || Regex.IsMatch(disz, "Jumping 1"))
                    {
                        attr.getJ1MulAttr().setValue(se);
                        attr.getJ1StdZeitAttr().setValue(sz);
                        attr.getJ1MaxZeitAttr().setValue(mz);
                        attr.getJ1StreckeAttr().setValue(strecke);
                    }
                    else if (Regex.IsMatch(disz, "Jumping 2"))
                    {
                        attr.getJ2MulAttr().setValue(se);
                        attr.getJ2StdZeitAttr().setValue(sz);
                        attr.getJ2MaxZeitAttr().setValue(mz);
                        attr.getJ2StreckeAttr().setValue(strecke);
                    }
                    else if (Regex.IsMatch(disz, "Jumping 3"))
                    {
                        attr.getJ3MulAttr().setValue(se);
                        attr.getJ3StdZeitAttr().setValue(sz);
                        attr.getJ3MaxZeitAttr().setValue(mz);
                        attr.getJ3StreckeAttr().setValue(strecke);
                    }
                    else if (Regex.IsMatch(disz, "Open"))
                    {
                        attr.getOpenMulAttr().setValue(se);
                        attr.getOpenStdZeitAttr().setValue(sz);
                        attr.getOpenMaxZeitAttr().setValue(mz);
                        attr.getOpenStreckeAttr().setValue(strecke);
                    }
                    // Saved after each row, so values from earlier rows are kept even if a later
                    // row throws.
                    attr.syncMitDB(dbCon);
                }
            }
            catch (Exception ee)
            {
                // Ends the import before the old starters are deleted, so the competition keeps
                // its previous starters.
                objConn.Close();
                MessageBox.Show(ee.Message);
                return;
            }
            // Alte Startpositionen löschen

            DataTable startPos = TeilnehmerDisplay.getAllTeilnehmerByWkId(dbCon, "StartNr", wkId);
            // Each starter of this competition is fetched by its start number, marked with
            // loeschen and written with syncMitDB before the sheet rows are loaded.
            pgBarLoad.Maximum = startPos.Rows.Count;

            foreach (DataRow rowPos in startPos.Rows)
            {
                int pos = Convert.ToInt16(rowPos["StartNr"].ToString());
                TeilnehmerDisplay old = TeilnehmerDisplay.getTeilnehmerByStartnummer(dbCon, pos, wkId);
                if (old != null)
                {
                    // Only starters found again move the progress bar, so it can stop below its
                    // maximum.
                    pgBarLoad.Value++;
                    old.loeschen();

                    old.syncMitDB(dbCon);
                }

            }
            // Startpositionen laden

            pgBarLoad.Maximum = dgvData.Rows.Count;
            pgBarLoad.Value = 0;


            // A grid row becomes a starter only when teamnr is all digits and gemeldet is "True".
            foreach (DataGridViewRow rowData in dgvData.Rows)
            {
                pgBarLoad.Value++;
                // The grid's trailing placeholder row for new entries ends the loop; the progress
                // value is raised before this check.
                if (rowData.IsNewRow)
                	break;
               
                string teamNr = rowData.Cells["teamnr"].Value.ToString();

                bool gemeldet =  rowData.Cells["gemeldet"].Value.ToString().Equals("True");
                if (Regex.IsMatch(teamNr, "^\\d+$") && gemeldet )
                {
                    int thnr = (int) Convert.ToInt64(teamNr);
                    string su = rowData.Cells["StartNr"].Value.ToString();
                    int az;
                    // Example: StartNr 5 followed by two blank rows gives 5, 6 and 7; a blank
                    // first row gets 1.
                    if (su.Equals(""))
                        az = startPosLoad + 1;
                    else
                        az = Convert.ToInt16(su);
                    startPosLoad = az;
                    string vorname = rowData.Cells["Hundeführervorname"].Value.ToString();
                    string nachname = rowData.Cells["Name Hundeführer"].Value.ToString();
                    string hund = rowData.Cells["hund"].Value.ToString();

                    // Disziplinen ermitteln
                    string ez1 = htEinsatz.ContainsKey("A 1") ? rowData.Cells["start" + htEinsatz["A 1"].ToString()].Value.ToString() : "False";
                    string ez2 = htEinsatz.ContainsKey("A 2") ? rowData.Cells["start" + htEinsatz["A 2"].ToString()].Value.ToString() : "False";
                    string ez3 = htEinsatz.ContainsKey("A 3") ? rowData.Cells["start" + htEinsatz["A 3"].ToString()].Value.ToString() : "False";
                    // The sheet names the first jumping class "Jumping" or "Jumping 1".
                    string jumping1 = htEinsatz.ContainsKey("Jumping") ? "Jumping" : "Jumping 1";
                    string ez4 = htEinsatz.ContainsKey(jumping1) ? rowData.Cells["start" + htEinsatz[jumping1].ToString()].Value.ToString() : "False";
                    string ez5 = htEinsatz.ContainsKey("Jumping 2") ? rowData.Cells["start" + htEinsatz["Jumping 2"].ToString()].Value.ToString() : "False";
                    string ez6 = htEinsatz.ContainsKey("Jumping 3") ? rowData.Cells["start" + htEinsatz["Jumping 3"].ToString()].Value.ToString() : "False";
                    string ez7 = htEinsatz.ContainsKey("Open") ? rowData.Cells["start" + htEinsatz["Open"].ToString()].Value.ToString() : "False";
                    string ez8 = htEinsatz.ContainsKey("Spiel") ? rowData.Cells["start" + htEinsatz["Spiel"].ToString()].Value.ToString() : "False";
                    string ez9 = htEinsatz.ContainsKey("Senioren") ? rowData.Cells["start" + htEinsatz["Senioren"].ToString()].Value.ToString() : "False";

                    string gruppe = rowData.Cells["Klasse"].Value.ToString();

                    // Collects, separated by semicolons, the Disznr of each discipline this
                    // starter is entered in, e.g. "0;6" for A 1 numbered 0 and Open numbered 6. It
                    // decides which result rows apply.
                    String platz = "";

                    // Rows with teamnr 0 or an empty handler surname are not imported.
                    if (thnr > 0 && !nachname.Equals(""))
                    {
                        // When getNeuenTeilnehmer returns null, the existing starter with this
                        // start number in this competition is loaded and overwritten.
                        TeilnehmerDisplay td = TeilnehmerDisplay.getNeuenTeilnehmer(dbCon, az, vorname, nachname, hund, wkId);
                        if (td == null)
                            td = TeilnehmerDisplay.getTeilnehmerByStartnummer(dbCon, az, wkId);
                        td.getTeamNrAttr().setValue(thnr);
                        td.getHfVornameAttr().setValue(vorname);
                        td.getHfNachnameAttr().setValue(nachname);
                        // Klasse "1" becomes Large, "2" Medium and every other value Small.
                        td.getGruppeAttr().setValue(gruppe.Equals("1") ? "Large" : (gruppe.Equals("2") ? "Medium" : "Small"));

                        // For A_Lauf and Jumping, later checks overwrite earlier ones, so a
                        // starter entered in A 1 and A 3 keeps "A3".
                        if (ez1.Equals("True"))
                        {
                            td.getALaufAttr().setValue("A1");
                            platz += (platz.Equals("") ? "" : ";") + htEinsatz["A 1"].ToString();
                        }
                        if (ez2.Equals("True"))
                        {
                            td.getALaufAttr().setValue("A2");
                            platz += (platz.Equals("") ? "" : ";") + htEinsatz["A 2"].ToString();
                        }
                        if (ez3.Equals("True"))
                        {
                            td.getALaufAttr().setValue("A3");
                            platz += (platz.Equals("") ? "" : ";") + htEinsatz["A 3"].ToString();
                        }
                        if (ez7.Equals("True"))
                        {
                            td.getOpenAttr().setValue("Open");
                            platz += (platz.Equals("") ? "" : ";") + htEinsatz["Open"].ToString();
                        }
                        if (ez4.Equals("True"))
                        {
                            td.getJumpingAttr().setValue("Jumping 1");
                            platz += (platz.Equals("") ? "" : ";") + htEinsatz[jumping1].ToString();
                        }
                        if (ez5.Equals("True"))
                        {
                            td.getJumpingAttr().setValue("Jumping 2");
                            platz += (platz.Equals("") ? "" : ";") + htEinsatz["Jumping 2"].ToString();
                        }
                        if (ez6.Equals("True"))
                        {
                            td.getJumpingAttr().setValue("Jumping 3");
                            platz += (platz.Equals("") ? "" : ";") + htEinsatz["Jumping 3"].ToString();
                        }

                        // Senioren has no attribute of its own; it only adds its number to platz
                        // and changes the Open, A-Lauf and Jumping labels below.
                        if (ez9.Equals("True"))
                        {
                            platz += (platz.Equals("") ? "" : ";") + htEinsatz["Senioren"].ToString();
                        }



                        if (ez8.Equals("True"))
                        {
                            td.getSpieleAttr().setValue("Spiele");
                            platz += (platz.Equals("") ? "" : ";") + htEinsatz["Spiel"].ToString();
                        }
                        // Replaces the "Open" set above with "Open Sen." when the starter is also
                        // in Senioren.
                        if (ez7.Equals("True"))
                        {
                            string strna = ez9.Equals("True") ? "Open Sen." : "Open";
                            td.getOpenAttr().setValue(strna);
                        }
                        if (ez9.Equals("True"))
                        {
                            // Only labels already holding an A or J value are renamed; others keep
                            // their current value.
                            if (td.getALaufAttr().toString().StartsWith("A"))
                                td.getALaufAttr().setValue("A Sen.");
                            if (td.getJumpingAttr().toString().StartsWith("J"))
                                td.getJumpingAttr().setValue("Jumping Sen.");
                        }

                        // teamNr passed the digit-only check above, so it can be quoted in the
                        // filter expression as it is.
                        bsResults.Filter = "teamnr='" + teamNr + "'";
                        foreach (DataGridViewRow rowResult in dgvResult.Rows)
                        {
                            if (rowResult.IsNewRow)
                                break;
                            string nr = rowResult.Cells["Disznr"].Value.ToString();
                            string disq = rowResult.Cells["disq"].Value.ToString();
                            string ziel = rowResult.Cells["Istz"].Value.ToString();
                            int verw = Convert.ToInt32(rowResult.Cells["Verw"].Value.ToString());
                            int pf = Convert.ToInt16(rowResult.Cells["parcf"].Value.ToString());

                            // Wrapping both sides in semicolons makes the match exact: with platz
                            // "0;11", ";1;" is not found in ";0;11;" even though "1" is part of
                            // "11".
                            if ((";" + platz + ";").IndexOf(";" + nr + ";") > -1)
                            {
                                int einsatz = Convert.ToInt16(nr);
                                float fmin = Convert.ToSingle(ziel);
                                // A result is stored when Istz is positive or the run is
                                // disqualified; a disqualification with zero time stores "0.00".
                                if (fmin > 0 || disq.Equals("True"))
                                {
                                    float fsec,fhour;

                                    // Splits Istz into whole minutes as seconds (fshour),
                                    // remaining whole seconds (fsec) and hundredths, then prints
                                    // the total seconds with two decimals. Example 75.43: fhour
                                    // 1.257, fshour 60, fsec 15, nmsec about 43, giving "75.43".
                                    // Hundredths are truncated, not rounded.
                                    if (fmin > 60) fhour = (float)(fmin / 60.0);
                                    else fhour = 0;
                                    float fshour =  (int) Math.Abs(fhour) * 60;
                                    fsec = (int) Math.Abs(fmin - fshour);
                                    int nmsec = (int) Math.Abs((fmin - fsec-fshour) * 100);
                                    ziel = String.Format("{0:0}.{1:00}", fsec+fshour, nmsec);

                                    // Prüfe Einsatz

                                    string dzName = htEinsatzName[einsatz].ToString();

                                    // A-Lauf
                                    if (dzName.StartsWith("A"))
                                    {
                                        // The branch follows the first letter of the discipline
                                        // name. Every A discipline writes the A1 fields, every J
                                        // discipline the J1 fields, O the O1 fields, and S (both
                                        // Spiel and Senioren) the S1 fields. A later result row of
                                        // the same kind therefore overwrites an earlier one.
                                        td.getLaufzeitA1Attr().setValue(ziel);
                                        td.getVerweigerungA1Attr().setValue(verw);
                                        td.getFehlerA1Attr().setValue(pf);
                                        // disq "True" is stored as 1, any other value as 0.
                                        int nc = disq.Equals("True") ? 1 : 0;
                                        td.getDisA1Attr().setValue(nc);
                                    }
                                    else if (dzName.StartsWith("J"))
                                    {
                                        td.getLaufzeitJ1Attr().setValue(ziel);
                                        td.getVerweigerungJ1Attr().setValue(verw);
                                        td.getFehlerJ1Attr().setValue(pf);
                                        int nc = disq.Equals("True") ? 1 : 0;
                                        td.getDisJ1Attr().setValue(nc);
                                    }
                                    else if (dzName.StartsWith("O"))
                                    {
                                        td.getLaufzeitO1Attr().setValue(ziel);
                                        td.getVerweigerungO1Attr().setValue(verw);
                                        td.getFehlerO1Attr().setValue(pf);
                                        int nc = disq.Equals("True") ? 1 : 0;
                                        td.getDisO1Attr().setValue(nc);
                                    }
                                    else if (dzName.StartsWith("S"))
                                    {
                                        td.getLaufzeitS1Attr().setValue(ziel);
                                        td.getVerweigerungS1Attr().setValue(verw);
                                        td.getFehlerS1Attr().setValue(pf);
                                        int nc = disq.Equals("True") ? 1 : 0;
                                        td.getDisS1Attr().setValue(nc);
                                    }
                                }
                            }

                        }
                        // One write per starter, after all labels and results are set.
                        td.syncMitDB(dbCon);
                    }
                }
            }
            // Records that an import was done and from which file.
            capImport = true;
            capImportName = capFile;
            pgBarLoad.Visible = false;
            	
			// Settings are created when none exist, using the auto-load checkbox and the currently
			// selected discipline and group texts.
			Settings st = Settings.getSettings (dbCon);
            if (st == null) {
            	int selast = cbTeamlistAutoLoad.Checked ? 1 : 0;
                st = Settings.getNeueSettings(dbCon, wkId, selast, cbDisziplin.Text,cbGruppe.Text,0,1);
            }
            st.syncMitDB(dbCon);
            
            DataTable starterList = TeilnehmerDisplay.getAllTeilnehmerByWkId(dbCon, "StartNr", wkId);
            // If the settings belong to another competition, they are replaced with values from
            // the first starter (A_Lauf and Gruppe) and grid row 0. This needs at least one starter
            // in the list.
            if (st.getWkIdAttr().intValue() != wkId && starterList.Rows.Count > 0)
            {
                st.loeschen();
                st.syncMitDB(dbCon);
                string dst = starterList.Rows[0]["A_Lauf"].ToString();
                string grp = starterList.Rows[0]["Gruppe"].ToString();

                st = Settings.getNeueSettings(dbCon, wkId, cbTeamlistAutoLoad.Checked ? 1 : 0, dst, grp, 0, 1);
                st.syncMitDB(dbCon);
            }
            setDgvTeilnehmerListe(starterList, true);
            dgvEditTeamlist.ReadOnly = false;
            bNavTeamlistenEditor.BindingSource = bs;
            // Up buttons are enabled unless bs is at its last position, and down buttons unless it
            // is at the first.
            tsBtnStartNoUp.Enabled = bs.Position < bs.Count - 1;
            tsBtnStartPosUp.Enabled = bs.Position < bs.Count - 1;
            tsBtnStartNoDown.Enabled = bs.Position > 0;
            tsBtnStartPosDown.Enabled = bs.Position > 0;
            exportToolStripMenuItem.Enabled = true;
		}
		/// <summary>
		/// Scales and centres LCD5_2 with the panel width, using 542 pixels as reference. digRat is
		/// width/542*10, so 542 gives 10 and 813 gives 15. At 15 the label gets font size 99, size
		/// 591 by 160 and location (158, -12).
		/// </summary>
		void panelTime_Resize(object sender, EventArgs e)
        {
            float digW = panelTime.Width;
            float digRat = digW / 542f * 10f;
            // From a panel width of 1626 (digRat 30) upward the label is left as it was.
            if (digRat < 30)
            {
                float digFr = digRat * 2;
                int digDLe = 83 - Convert.ToInt32(digRat * 4);
                Point digF = new Point(Convert.ToInt32((float)((digW - 542)*0.5)) + digDLe ,18 - Convert.ToInt32(digFr));
                LCD5_2.Location = digF;
                LCD5_2.Font = new Font(LCD5_2.Font.FontFamily, digRat + 84);
                LCD5_2.Width = Convert.ToInt32 (digRat * 8) + 471;
                LCD5_2.Height = Convert.ToInt32(digFr) + 130;
            }
            // At panel widths up to about 603 the computed label is at most 560 wide. The fixed
            // values used instead are exactly what the formulas give for digRat 0.
            if (LCD5_2.Width <= 560)
            {
                LCD5_2.Font = new Font(LCD5_2.Font.FontFamily, 84);
                Point digF = new Point(83, 18);
                LCD5_2.Location = digF;
                LCD5_2.Width = 471;
                LCD5_2.Height = 130;
            }
		}
        /// <summary>
        /// SerialPort raises this on a worker thread, which is why the button change below goes
        /// through Invoke. Data is read only while panelErgebnisse is visible; otherwise it stays
        /// in the port's buffer.
        /// </summary>
        void serialBt_DataReceived(object sender, SerialDataReceivedEventArgs e)
        {
            if (panelErgebnisse.Visible)
            {
                rxBt = serialBt.ReadExisting();
                // Accepts one start number per read with optional carriage returns. Because $ also
                // matches before a final newline, "12\r\n" passes, and Convert.ToInt32 ignores the
                // trailing white space. A read holding several numbers or half a number fails the
                // match and is discarded.
                if (Regex.IsMatch(rxBt, @"^\d+\r*$"))
                {
                    int startno = Convert.ToInt32(rxBt);
                    DataRow row = dtScan.NewRow();
                    // startpos is the scan order, 1 for the first number scanned.
                    row["startpos"] = (dtScan.Rows.Count + 1).ToString();
                    row["startno"] = startno.ToString();
                    // A start number already in dtScan is ignored, and so is any scan once dtScan
                    // has as many rows as dgvTeilnehmer.
                    if (dtScan.Select ("startno = " + startno).Length ==  0 &&
                        (dtScan.Rows.Count < dgvTeilnehmer.Rows.Count))
                    {
                        dtScan.Rows.Add(row);
                        scanned = true;
                        if (gbStartRf.Visible && this.InvokeRequired)
                        {
                            // && binds tighter than ||. The button is enabled when more than four
                            // numbers are scanned and the count does not exceed the current row
                            // index, or when every starter has been scanned.
                            if (dtScan.Rows.Count > 4 && dtScan.Rows.Count <= dgvTeilnehmer.CurrentCell.RowIndex ||
                                dtScan.Rows.Count == dgvTeilnehmer.Rows.Count)
                            {
                                setObjectEnableEventHandler dm = enableObject;
                                object[] dd = { btnStartRf, true };
                                this.Invoke(dm, dd);
                            }
                        }
                    }
                }
            }

        }
        /// <summary>
        /// Signature used to call enableObject through Invoke from the serial thread.
        /// </summary>
        delegate void setObjectEnableEventHandler(object sender, bool enabled);
        /// <summary>
        /// Only btnStartRf is handled; any other sender is ignored.
        /// </summary>
        void enableObject(object sender, bool enabled)
        {
            if (sender.Equals(btnStartRf))
                btnStartRf.Enabled = enabled;
        }
	}
}
