/*
 * Exports the result list for the selected discipline and group from the competition database into
 * an Excel workbook through the Jet OLE DB provider. The user picks a file; an existing file is
 * first copied to a free numbered name, and the chosen folder is saved in the registry. Results
 * are loaded by the first letter of the discipline. If the workbook holds all five CAP sheets,
 * start numbers, course values and computed points, ratings and ranks are written into them.
 * Otherwise a sheet named after the discipline and group is recreated and filled with one row per
 * team.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.Windows.Forms;
using AgilityDbBib;
using DBFramework;

namespace TT_Display
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Reads the form fields dbCon, wkId, capImportName and ExportPath, and sets capImportName,
        /// ExportPath, capImport and msec. Each path that does not set erfolg ends in the generic
        /// error box at the bottom, on top of any more specific message shown earlier.
        /// </summary>
        private void tsBtnExcel_Click(object sender, System.EventArgs e)
        {
            string ds = "", defFile = "";
			string strg1 = null;
			string path = null;
            OleDbConnection thsCon = null; 
			OleDbCommand cmd = null;
            OleDbDataAdapter a = null;
            int i, tables;
            DataTable resTable = null;
            DataSet z = new DataSet();
            DataSet gruppe = new DataSet();
            DataTable tgrp = null;
			DataTable tdis = null;
			// temp and temp1 are reused for several unrelated values. From the discipline lookup
			// until the result updates, temp must keep the discipline number, because the final
			// WHERE clause reads it.
			string temp = "", temp1="";
			// disname maps normalised discipline names to Disznr; gruppen maps class names to
			// Klassen.nr. Hashtable.Add throws on a duplicate key, and that ends in the outer CAP
			// catch.
			Hashtable disname = new Hashtable();
			Hashtable gruppen = new Hashtable();
			sFileDlg.Filter = "TimeTracker Excel (*.xls)|*.xls|Alle Dateien (*.*)|*.*";
			sFileDlg.Title = "Export der Ergebnisliste";
			sFileDlg.DefaultExt = ".xls";
			string suggestedName;
			// The match is not anchored, so any name that contains ".xls" is reused. Otherwise the
			// default file in the last export folder is offered.
			if (System.Text.RegularExpressions.Regex.IsMatch(capImportName, @".*?\.xls"))
				suggestedName = capImportName;
			else
				suggestedName = ExportPath + "\\TT-Display.xls";
            sFileDlg.FileName = suggestedName;
            sFileDlg.InitialDirectory = ExportPath;

			bool erfolg = false;
			bool capDatei = true;

			if (sFileDlg.ShowDialog() == DialogResult.OK)
			{
				ds = sFileDlg.FileName;
				// The name is stored before anything is exported, so the next click offers it
				// again even when this export fails.
				capImportName = ds;                    // Import Datei merken
				// The copy keeps the workbook's state from before the export, while the export
				// itself still writes into ds. For example, "Erg.xls" is copied to "Erg(1).xls",
				// or to "Erg(2).xls" if that name is taken. A failed copy is silently ignored.
				if (System.IO.File.Exists(ds))  // Datei vorhanden -> kopieren in neue
				{
					int nr = 0;
					path = "";
					do   // Versuche den Export in neue Datei mit jeweils inkrementierter Nr zu schreiben
					{
						nr++;
						path = System.Text.RegularExpressions.Regex.Replace(ds, @"(.*?)(\.xls)", "$1(" + nr + ")$2");
					} while (System.IO.File.Exists(path));

					try
					{
						System.IO.File.Copy(ds, path, false);
					}
					catch (Exception)
					{
					}
				}

				// The key is opened writable under HKEY_USERS\.DEFAULT. If it does not exist,
				// ExportPath keeps its old value.
				Microsoft.Win32.RegistryKey k = Microsoft.Win32.Registry.Users.OpenSubKey(".DEFAULT\\Software\\TT-Display", true);
				if (k != null)
				{
					// Drops the last path segment, so "C:\Export\Erg.xls" becomes "C:\Export".
					ExportPath = System.Text.RegularExpressions.Regex.Replace(ds, @"(.*?)\\[^\\]+$", "$1");
					k.SetValue("Export-Path", ExportPath);
					k.Close();
				}

				// Erzeuge aus den vorhanden Daten in TimeTracker das Ergebnis
				if (cbDisziplin.Text.StartsWith("A"))
				{
					resTable = TeilnehmerDisplay.getAllALaufTeilnehmerByGruppe(dbCon, cbDisziplin.Text, cbGruppe.Text, "StartNr", wkId);
				}
				else if (cbDisziplin.Text.StartsWith("J"))
				{
					resTable = TeilnehmerDisplay.getAllJumpingTeilnehmerByGruppe(dbCon, cbDisziplin.Text, cbGruppe.Text, "StartNr", wkId);
				}
				else if (cbDisziplin.Text.StartsWith("O"))
				{
					resTable = TeilnehmerDisplay.getAllOpenTeilnehmerByGruppe(dbCon, cbDisziplin.Text, cbGruppe.Text, "StartNr", wkId);
				}
				else if (cbDisziplin.Text.StartsWith("S"))
				{
					resTable = TeilnehmerDisplay.getAllOpenTeilnehmerByGruppe(dbCon, cbDisziplin.Text, cbGruppe.Text, "StartNr", wkId);
				}

				if (resTable != null && resTable.Rows.Count > 0)
				{
					statusBarL1.Text = "";
					// Datei für Export existiert und Ergebnisdaten vorhanden

					try
					{
						// Excel 8.0 means the .xls format. If opening fails, only a message is
						// shown; the first Fill below then fails as well and the plain-sheet
						// branch is taken.
						thsCon = new OleDbConnection("provider=Microsoft.Jet.OLEDB.4.0; data source='" + ds + " '; Extended Properties=Excel 8.0;");
						thsCon.Open();
					}
					catch (Exception exc)
					{
						System.Windows.Forms.MessageBox.Show("Fehler beim Öffnen der Datei " + ds + "\r\n" + exc.ToString());
					}
					string tableResult = "Laufergebnisse";
					string tableHund = "Grunddaten_Hunde";
					string tableDisszname = "Disziplinnamen", tableDisszwerte = "Disziplinwerte", tableKlassen="Klassen";
					// CAP-Datei, wenn Öffnungsversuch scheitert: kein CAP-Export
					try
					{
						// These five sheets decide the branch: if any of them is missing or
						// unreadable, capDatei becomes false. Sheets 2 to 5 are filled into gruppe
						// in this order, so Tables[1] is Disziplinnamen and Tables[3] is Klassen,
						// as used below.
						cmd = new OleDbCommand("select * from [" + tableResult + "]", thsCon);
						a = new OleDbDataAdapter(cmd);
						z = new DataSet();
						a.Fill(z, "[" + tableResult + "]");
						dgvResult.DataSource = z;
						dgvResult.DataMember = "[" + tableResult + "]";
						cmd = new OleDbCommand("select * from [" + tableHund + "]", thsCon);
						a = new OleDbDataAdapter(cmd);
						gruppe = new DataSet();
						a.Fill(gruppe, "[" + tableHund + "]");
						cmd = new OleDbCommand("select * from [" + tableDisszname + "]", thsCon);
						a = new OleDbDataAdapter(cmd);
						a.Fill(gruppe, "[" + tableDisszname + "]");
						cmd = new OleDbCommand("select * from [" + tableDisszwerte + "]", thsCon);
						a = new OleDbDataAdapter(cmd);
						a.Fill(gruppe, "[" + tableDisszwerte + "]");
						cmd = new OleDbCommand("select * from [" + tableKlassen + "]", thsCon);
						a = new OleDbDataAdapter(cmd);
						a.Fill(gruppe, "[" + tableKlassen + "]");
					}
					catch (Exception)
					{
						capDatei = false;
					}
					// CAP-Datei erfolgreich geöffnet, weiter im Programmablauf
					if (capDatei)
					{
						#region Bereite Werte für CAP Kalkulation vor
						try
						{
							dgvData.DataSource = gruppe;
							dgvData.DataMember = "[" + tableHund + "]";
							// Copies each team's start number from the database into
							// Grunddaten_Hunde, matching on team number and the handler's last and
							// first name. OLE DB parameters are positional, so the AddWithValue
							// order must match the order of the question marks; the names are
							// ignored.
							tgrp = TeilnehmerDisplay.getAllTeilnehmerByWkId(dbCon, "teamnr", wkId);

							foreach (DataRow dr in tgrp.Rows)
							{
								temp = dr["teamNr"].ToString();
								temp1 = dr["HfNachname"].ToString();
								string vorname = dr["HfVorname"].ToString();									// Startnummern setzen
								cmd = new OleDbCommand("Update [" + tableHund + "] SET StartNr=? WHERE [teamnr]=? AND [Name Hundeführer]=? AND [Hundeführervorname]=?", thsCon);
								cmd.Parameters.AddWithValue("@StartNr", dr["StartNr"].ToString());
								cmd.Parameters.AddWithValue("@teamnr", temp);
								cmd.Parameters.AddWithValue("@nachname", temp1);
								cmd.Parameters.AddWithValue("@vorname", vorname);
								cmd.ExecuteNonQuery();
							}
							// Disziplin und Gruppe zu CAP Werten ermitteln
							tdis = gruppe.Tables[1];
							foreach (DataRow dr in tdis.Rows)
							{
								// Convert.ToInt16 throws on an empty or non-numeric Disznr, which
								// aborts through the outer catch.
								int dnr = Convert.ToInt16(dr["Disznr"].ToString());
								if (dnr < 12)						// keine Beachtung der Fun-Disziplinen (Disznr>11)
								{
									temp1 = dr["Diszname"].ToString();
									// Normalises sheet names to the combo box texts. "Jumping"
									// becomes "Jumping 1", and other names lose the space between
									// a word and a digit, so "Agility 2" becomes "Agility2". The
									// Spiel-to-Spiele replacement is then applied to the result.
									if (temp1.Equals("Jumping"))
										temp = "Jumping 1";
									else
										temp = System.Text.RegularExpressions.Regex.Replace(temp1, @"(\w)\s(\d)", "$1$2");
									temp1 = System.Text.RegularExpressions.Regex.Replace(temp,@"Spiel","Spiele");
									disname.Add(temp1, dnr);
								}
							}
							// If the selected discipline has no entry, the indexer returns null
							// and ToString throws, ending the CAP export in the catch below.
							temp = disname[cbDisziplin.Text].ToString();

							tgrp = gruppe.Tables[3];
							foreach (DataRow dr in tgrp.Rows)
							{
								int gnr = Convert.ToInt16(dr["nr"].ToString());
								temp1 = dr["klasse"].ToString();
								// Gesamt, Large, Medium and Small are kept as they are. Standard
								// maps to Large, Midi to Medium, and every other name to Small, so
								// two such names collide in gruppen.Add.
								if (!temp1.Equals("Gesamt") && !temp1.Equals("Large") && !temp1.Equals("Medium") && !temp1.Equals("Small"))
								{
									if (temp1.Equals("Standard"))
										temp1 = "Large";
									else if (temp1.Equals("Midi"))
										temp1 = "Medium";
									else
										temp1 = "Small";
								}
								gruppen.Add(temp1, gnr);
							}
							temp1 = gruppen[cbGruppe.Text].ToString();

							cmd = new OleDbCommand("select * from [" + tableDisszwerte + "]", thsCon);
							a = new OleDbDataAdapter(cmd);
							DataSet ds1 = new DataSet();
							a.Fill(ds1, "[" + tableDisszwerte + "]");
							System.Windows.Forms.DataGridView dgvDisszwerte = new System.Windows.Forms.DataGridView();
							dgvDisszwerte.DataSource = ds1;
							dgvDisszwerte.DataMember = "[" + tableDisszwerte + "]";
							// Update der CAP Disziplinwerte
							strg1 = "Sollzeit=?, Länge=?, Metersekunde=?, maxzeit=?";
							strg1 = strg1 + " WHERE Disznr=? AND Klasse=? AND alter=0";
							cmd = new OleDbCommand("Update [" + tableDisszwerte + "] SET " + strg1, thsCon);
							cmd.Parameters.AddWithValue("@Sollzeit", tbStdZeit.Text);
							cmd.Parameters.AddWithValue("@Laenge", tbLaenge.Text);
							cmd.Parameters.AddWithValue("@Metersekunde", tbMultiplikator.Text);
							cmd.Parameters.AddWithValue("@maxzeit", tbMaxZeit.Text);
							cmd.Parameters.AddWithValue("@Disznr", Convert.ToInt32(temp));
							cmd.Parameters.AddWithValue("@Klasse", Convert.ToInt32(temp1));
							cmd.ExecuteNonQuery();

							// Marks that the last export went to a CAP workbook; the plain-sheet
							// branch clears this flag.
							capImport = true;
							#endregion

							// Ende der Exceltabellenbehandlung
							DataView resView = new DataView(resTable);
							Single pkt_begin_standard, soll, f, min, st, std, max;
							foreach (DataRowView dr in resView)
							{
								// Summe wird falls nicht vorhanden hinzugefügt
								dr["CapDisziplinen"] = "500,0";
								pkt_begin_standard = 500; soll = 0; f = 0; min = 0; st = 0;
								// Appending ",0" and parsing with the current culture turns a
								// whole number such as "40" into 40.0 where the comma is the
								// decimal separator.
								std = Convert.ToSingle(tbStdZeit.Text + ",0");
								max = Convert.ToSingle(tbMaxZeit.Text + ",0");
								string kz1 = cbDisziplin.Text.Substring(0, 1);
								string disqTxt = dr["Dis_" + kz1 + "1"].ToString();
								string zeit = dr["Laufzeit_" + kz1 + "1"].ToString();
								// The timing writes seconds.hundredths, e.g. "83.45"; it is read as
								// "0:83:45".
								zeit = System.Text.RegularExpressions.Regex.Replace(zeit, @"^(\d+)[.,](\d+)$", "0:$1:$2");
								// Minutes times 60 plus seconds give i. For "0:83:45", i = 0*60 +
								// 83 = 83 and msec = 45, so st = 83.45. Text that fits neither
								// time form leaves a non-numeric string, and Convert.ToInt16 then
								// throws.
								i = Convert.ToInt16(System.Text.RegularExpressions.Regex.Replace(zeit, @"(\d+):\d+:\d+", "$1")) * 60;
								i = Convert.ToInt16(System.Text.RegularExpressions.Regex.Replace(zeit, @"\d+:(\d+):\d+", "$1")) + i;
								msec = Convert.ToInt16(System.Text.RegularExpressions.Regex.Replace(zeit, @"\d+:\d+:(\d+)", "$1"));
								zeit = string.Format("{0:0}.{1:00}", i, msec);
								st = Convert.ToSingle(zeit, System.Globalization.CultureInfo.InvariantCulture);
								if (i > 0)									// L-Lauf ist gelaufen worden
								{
									// A run counts as disqualified when it is already flagged or
									// when it is slower than the maximum time.
									disqTxt = (disqTxt.Equals("1") || (st>max)) ? "1" : "0";
									if (disqTxt.Equals("0"))					// ohne Disq wird kalkuliert
									{
										if (st > std)
											f = st - std;
										else
											f = 0;
										min = f;
										soll = Convert.ToInt16(dr["Verweigerungen_" + kz1 + "1"].ToString()) * 5;
										soll += Convert.ToInt16(dr["Fehler_" + kz1 + "1"].ToString()) * 5;
										// Score = 5 per refusal + 5 per fault + time over the
										// standard time + the run time. Example: st = 42.5, std =
										// 40, 1 fault → 5 + 2.5 + 42.5 = 50.
										pkt_begin_standard = soll + min + st;
									}
									dr["CapDisziplinen"] = string.Format("{0:f6}", pkt_begin_standard);
								}
							}
							int platz=1;
							// Sorts so that the lowest scores come first. Places are handed out in
							// this order in the second pass.
							resView.Sort = "CapDisziplinen ASC";
							foreach (DataRowView dr in resView)
							{
								strg1 = "";
								temp1 = "";
								f = 0;
								min = 0;
								st = 0;

								// Here soll holds the course length, which is used for the speed,
								// not penalty points.
								soll = Convert.ToSingle(tbLaenge.Text + ",0");
								std = Convert.ToSingle(tbStdZeit.Text + ",0");
								max = Convert.ToSingle(tbMaxZeit.Text + ",0");
								pkt_begin_standard = Convert.ToSingle(dr["CapDisziplinen"].ToString());
								string kz = cbDisziplin.Text.Substring(0, 1);

								string nr1 = dr["teamnr"].ToString();
								string disqTxt = dr["Dis_" + kz + "1"].ToString();
								string zeit = dr["Laufzeit_" + kz + "1"].ToString();
								zeit = System.Text.RegularExpressions.Regex.Replace(zeit, @"^(\d+)[.,](\d+)$", "0:$1:$2");
								i = Convert.ToInt16(System.Text.RegularExpressions.Regex.Replace(zeit, @"(\d+):\d+:\d+", "$1")) * 60;
								i = Convert.ToInt16(System.Text.RegularExpressions.Regex.Replace(zeit, @"\d+:(\d+):\d+", "$1")) + i;
								msec = Convert.ToInt16(System.Text.RegularExpressions.Regex.Replace(zeit, @"\d+:\d+:(\d+)", "$1"));
								zeit = String.Format("{0:0}.{1:00}", i, msec);
								st = Convert.ToSingle(zeit, System.Globalization.CultureInfo.InvariantCulture);
								if (i > 0)									// L-Lauf ist gelaufen worden
								{
									// wenn Disq.-Kennzeichen nicht gesetzt und Laufzeit zu gross: Disq.-Kennzeichen setzen
									disqTxt = (disqTxt.Equals("1") || (st > max)) ? "1" : "0";
									double speed;
									if (disqTxt.Equals("0"))
										speed = (double)soll / st;			// Laufgeschw. = Soll / Laufzeit, keine Dis
									else
										speed = 0;					// Dis-Laufgeschw. = 0
									string speedTxt = String.Format("{0:f9}", speed);						// Meterspeed
									if (st > std)									// max. Sollzeit überschritten --> Zeitfehler
										f = st - std;
									else
										f = 0;
									min = f;									// Zeitfehler
									// From here on st is reused for the points: 5 per refusal, 5
									// per fault and the time fault, or 0 when disqualified. The
									// rating is "V" below 6 points, "SG" below 16, and empty
									// otherwise. For example, 1 fault with 2.5 s over gives 7.5 →
									// "SG".
									st = Convert.ToInt16(dr["Verweigerungen_" + kz + "1"].ToString()) * 5;	// Verweigerungen
									st = Convert.ToInt16(dr["Fehler_" + kz + "1"].ToString()) * 5 + st;			// Hindernisfehler
									st = (disqTxt.Equals("1")) ? 0 : st + min;			// Punkteberechnung
									temp1 = (disqTxt.Equals("1")) ? "Disq" :
												(st < 6) ? "V" :
												(st < 16) ? "SG" : "";			// Bewertung

									// The SET clause is built as literal text. Disqualified runs
									// get 0 for time, speed and penalties.
									strg1 += ", n='" + temp1 + "'";
									strg1 += ", gelaufen=1";												// Lauf wird als gelaufen angesehen
									strg1 += ", msec='" + ((disqTxt.Equals("1")) ? "0" : speedTxt) + "'";
									strg1 += ", zeitf=" + ((disqTxt.Equals("1")) ? "0" : String.Format("'{0:f6}'", min));				// Zeitfehler der Gruppe übernehmen
									strg1 += ", ges=" + ((disqTxt.Equals("1")) ? "0" : String.Format("'{0:f6}'", st));						// Zeit der Gruppe übernehmen
									strg1 += ", Verw=" + ((disqTxt.Equals("1")) ? "0" : dr["Verweigerungen_" + kz + "1"].ToString());			// Verweigerungen der Gruppe übernehmen
									strg1 += ", parcf=" + ((disqTxt.Equals("1")) ? "0" : dr["Fehler_" + kz + "1"].ToString());					// Hindernisfehler der Gruppe übernehmen
									strg1 += ", disq=" + disqTxt;
									if (!disqTxt.Equals("1"))
									{
										// Only teams that ran and were not disqualified receive a
										// rank, so rank numbers have no gaps among them.
										strg1 += ", Rang=" + platz++;
									}
									zeit = (disqTxt.Equals("1")) ? "0" : zeit;			// bei Disq: Zeit auf 0 setzen
									try
									{
										// The row is matched by team number and by the discipline
										// number still held in temp. A failed update is reported
										// and the loop moves on to the next team.
										strg1 = "Update [" + tableResult + "] SET Istz='" + zeit + "'" + strg1 + " WHERE teamnr=" + nr1 + " AND Disznr=" + temp;
										cmd = new OleDbCommand(strg1, thsCon);
										cmd.ExecuteNonQuery();
									}
									catch (Exception exc)
									{
										System.Windows.Forms.MessageBox.Show("Datensatz konnte nicht geschrieben werden:\r\n" + strg1 + "\r\n" + exc.ToString());
									}
								} // keine Zeit = nicht gelaufen = ignorieren
							}
							// Pktenwerte sind kalkuliert und jeweils für Anzahl der Gruppen-Starter in die CAP-Datei exportiert
							statusBarL1.Text = "CAP Export wurde erfolgreich durchgeführt";
							thsCon.Close();
							erfolg = true;
						}
						catch (Exception exc)
						{
							thsCon.Close();
							System.Windows.Forms.MessageBox.Show("Fehler beim Export zu CAP:\r\n" + exc.ToString());
							statusBarL1.Text = "CAP Export abgebrochen";
							// Ende der TCC Exportbehandlung
						}
					}
					else
					// keine CAP-Datei: Ergebnisliste als eigene Tabelle exportieren ($path = Disz+Grp)
					{
						capImport = false;
						// Seven columns. The values gathered per row below must arrive in exactly
						// this order, because the INSERT binds them by position.
						defFile = "[Start-Nr] char(3),[Hundeführer] char(160),[Hund] char(80),[Fehler] char(2),[Verweigerungen] char(2),[Laufzeit] char(8),[Dis] char(1)";
						temp = "[Start-Nr],[Hundeführer],[Hund],[Fehler],[Verweigerungen],[Laufzeit],[Dis]";
						// The sheet name is built from the discipline and group, so repeating an
						// export replaces that sheet.
						path = cbDisziplin.Text + " " + cbGruppe.Text + " Ergebnisliste";

						bool isLocked = false;
						int exCount = 0;
						thsCon.Close();
						// lets check if excel file is opened by another process
						do
						{
							try
							{
								// isLocked is set once the sheet has been dropped (if it existed)
								// and created again.
								thsCon = new OleDbConnection("provider=Microsoft.Jet.OLEDB.4.0; data source='" + ds + " '; Extended Properties=Excel 8.0;");
								thsCon.Open();
								// try to delete table
								try
								{
									cmd = new OleDbCommand("DROP TABLE [" + path + "]", thsCon);
									cmd.ExecuteNonQuery();
								}
								catch (Exception)
								{
								}
								// lets try to create new table
								cmd = new OleDbCommand("CREATE TABLE [" + path + "] (" + defFile + ")", thsCon);
								cmd.ExecuteNonQuery();
								isLocked = true;
							}
							// and we have an exception
							catch (Exception)
							{
								thsCon.Close();
								// A file that could not even be created is no table in use: give up.
								if (!System.IO.File.Exists(ds))
									break;

								// Switches to a new file name and retries. "Erg.xls" becomes
								// "Erg(1).xls"; if that already exists, the next try is
								// "Erg(1)(2).xls".
								do
								{
									exCount++;
									statusBarL1.Text = "Fehler bei Export: " + ds + " - Tabelle in Benutzung.";
									ds = System.Text.RegularExpressions.Regex.Replace(ds, @"(.*?)\.xls", "$1") + "(" + exCount + ").xls";
								}
								while (System.IO.File.Exists(ds));
							}
						} while (!isLocked);
						// here we can save our results to new or overwriten table           
						try
						{
							DataView resView = new DataView(resTable);
							List<string> werte = new List<string>();
							foreach (DataRowView dr in resView)
							{
								String wert = "";
								werte.Clear();
								tables = 0;         // hier wird die Spaltenzähler zurückgesetzt
								// Walks resTable's columns in their order. The first name is held
								// until HfNachname appends the last name, giving "Vorname
								// Nachname". StartNr and HundName are taken as they are, and other
								// columns only when their name contains "_" plus the discipline's
								// first letter.
								while (tables < resTable.Columns.Count)
								{
									DataColumn dc = resTable.Columns[tables];
									if (dc.ColumnName.Equals("HfVorname"))
										wert = dr[tables].ToString();
									else if (dc.ColumnName.Equals("HfNachname"))
									{
										wert = wert + " " + dr[tables];
										werte.Add(wert);
									}
									else if (!dc.ColumnName.Equals("StartNr") && !dc.ColumnName.Equals("HundName"))
									{
										if ((dc.ColumnName.IndexOf("_A") > -1) && (cbDisziplin.Text.StartsWith("A")))
										{
											werte.Add(dr[tables].ToString());
										}
										else if ((dc.ColumnName.IndexOf("_J") > -1) && (cbDisziplin.Text.StartsWith("J")))
										{
											werte.Add(dr[tables].ToString());
										}
										else if ((dc.ColumnName.IndexOf("_O") > -1) && (cbDisziplin.Text.StartsWith("O")))
										{
											werte.Add(dr[tables].ToString());
										}
										else if ((dc.ColumnName.IndexOf("_S") > -1) && (cbDisziplin.Text.StartsWith("S")))
										{
											werte.Add(dr[tables].ToString());
										}
									}
									else
									{
										werte.Add(dr[tables].ToString());
									}

									tables++;
								}
								// One "?" placeholder is generated per collected value.
								cmd = new OleDbCommand("INSERT INTO [" + path + "] (" + temp + ") Values(" + String.Join(", ", werte.ConvertAll(w => "?")) + ")", thsCon);
								foreach (string w in werte)
									cmd.Parameters.AddWithValue("?", w);
								cmd.ExecuteNonQuery();
							}
							thsCon.Close();
							erfolg = true;
						}
						catch (Exception exc)
						{
							thsCon.Close();
							// Swaps the word "vorhanden" in the provider's message for a request
							// to close the open Excel sheet.
							temp = System.Text.RegularExpressions.Regex.Replace(exc.Message, @"vorhanden", "geöffnet. Bitte schließen Sie zuerst das Excel Sheet.");
							System.Windows.Forms.MessageBox.Show(temp);
							erfolg = false;
						}
					}
				}
				// This also covers an empty result list and an unknown discipline letter, neither
				// of which shows a message of its own.
				if (!erfolg)
					System.Windows.Forms.MessageBox.Show("Beim Export ist ein Fehler aufgetreten.", "Export Ergebnisliste");
			}
		}
    }
}
