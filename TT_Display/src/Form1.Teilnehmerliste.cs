/*
 * Finds serial port names in the Windows registry, both for USB devices with a given vendor and
 * product ID and for Bluetooth devices. It also binds a participant table to either the start-list
 * editor grid or the results grid. setDgvTeilnehmerListe puts the table behind a new shared
 * BindingSource, binds the chosen grid and the navigator to it, and calls setDgvColumnOptions.
 * That method normalizes the Dis values, swaps some columns for combobox columns at fixed indexes,
 * and sets widths, visibility and headers by the discipline in cbDisziplin. During a run, the
 * Fehler, Verweigerungen and Dis buttons edit cells of the selected row by fixed column index, and
 * saveTeilnehmerResults writes a history line and moves the shared BindingSource to the next
 * starter; the history can have its last line removed or be exported as text or RTF.
 */
using System;
using System.IO.Ports;
using System.Windows.Forms;
using System.Media;
using System.Data;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using System.Text.RegularExpressions;
using Microsoft.Win32;

namespace TT_Display
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// holt alle USB-Geräte-Ports  für die USB Portliste
        /// </summary>
        private ArrayList ComPortNames(String vid, String pid)
        {
            // The pattern is anchored at the start of each device key name, and the unescaped dot
            // matches any one character. So vid "1234" and pid "ABCD" give "^VID_1234.PID_ABCD",
            // which matches a key such as "VID_1234&PID_ABCD" or "vid_1234&pid_abcd", since case
            // is ignored. The vid and pid strings go into the regular expression as they are.
            String pattern = String.Format("^VID_{0}.PID_{1}", vid, pid);
            Regex _rx = new Regex(pattern, RegexOptions.IgnoreCase);
            ArrayList comports = new ArrayList();
            RegistryKey rk1 = Registry.LocalMachine;
            // The walk goes three levels below the Enum key: each enumerator, each device key
            // whose name matches the pattern, and each instance key of that device. The port name
            // is read from the instance's "Device Parameters" subkey.
            RegistryKey rk2 = rk1.OpenSubKey("SYSTEM\\CurrentControlSet\\Enum");

            String[] s1 = rk2.GetSubKeyNames();
            foreach (String s in s1)
            {
                RegistryKey rk3 = rk2.OpenSubKey(s);
                String[] s2 = rk3.GetSubKeyNames();
                foreach (String s22 in s2)
                {
                    // Device keys under every enumerator are tested, not just under one, so a
                    // matching device listed under any enumerator is collected.
                    Match match = _rx.Match(s22);
                    if (match.Success)
                    {
                        RegistryKey rk4 = rk3.OpenSubKey(s22);
                        String[] s3 = rk4.GetSubKeyNames();
                        foreach (String s33 in s3)
                        {
                            RegistryKey rk5 = rk4.OpenSubKey(s33);
                            RegistryKey rk6 = rk5.OpenSubKey("Device Parameters");
                            // An instance without a "Device Parameters" key or without a PortName
                            // value throws inside this block and is skipped silently, so only
                            // instances that carry a port name are listed. Several instances of
                            // the same device each add their own entry, and duplicates are not
                            // removed.
                            try
                            {
                                comports.Add(rk6.GetValue("PortName").ToString());
                            }
                            catch (Exception)
                            {   
                            }
                        }
                    }
                }
            }
            // Returns an empty list when no key matches; the port names come back as strings in an
            // untyped ArrayList.
            return comports;
        }

        /// <summary>
        /// holt alle Bluetooth Ports für die USB Portliste
        /// </summary>
        private ArrayList btComPortNames()
        {
            ArrayList btcomports = new ArrayList();
            // Unlike the USB search, this pattern is not anchored and is tested against the
            // top-level enumerator names. Any enumerator whose name contains "BTHENUM" in any case
            // qualifies, and every device and instance below it is then taken without further
            // filtering.
            String pattern = "BTHENUM";
            Regex _rx = new Regex(pattern, RegexOptions.IgnoreCase);
            RegistryKey rk1 = Registry.LocalMachine;
            RegistryKey rk2 = rk1.OpenSubKey("SYSTEM\\CurrentControlSet\\Enum");

            String[] s1 = rk2.GetSubKeyNames();
            foreach (String s in s1)
            {
                Match match = _rx.Match(s);
                if (match.Success)
                {
                    RegistryKey rk3 = rk2.OpenSubKey(s);
                    String[] s2 = rk3.GetSubKeyNames();
                    foreach (String s22 in s2)
                    {
                        RegistryKey rk4 = rk3.OpenSubKey(s22);
                        String[] s3 = rk4.GetSubKeyNames();
                        foreach (String s33 in s3)
                        {
                            RegistryKey rk5 = rk4.OpenSubKey(s33);
                            RegistryKey rk6 = rk5.OpenSubKey("Device Parameters");
                            // Same rule as in ComPortNames: instances without a "Device
                            // Parameters" key or a PortName value add nothing.
                            try
                            {
                                btcomports.Add(rk6.GetValue("PortName").ToString());
                            }
                            catch (Exception)
                            {   
                            }
                        }
                    }
                }
            }
            return btcomports;
        }

        /// <summary>
        /// Zeige Startliste für Turnierbeginn
        /// </summary>
        private void setDgvTeilnehmerListe(DataTable teilnehmerListe, bool editor)
        {
            // A new BindingSource replaces the shared bs field on each call. The navigator bar,
            // setDgvColumnOptions and saveTeilnehmerResults all work through this field, so they
            // follow whichever grid was bound last.
            bs = new BindingSource();
            DataSet dsTeilnehmerListe = new DataSet();
            // DataSet.Tables.Add rejects a table that already belongs to another DataSet, so the
            // caller has to pass a table that is not yet in one.
            dsTeilnehmerListe.Tables.Add(teilnehmerListe);

            // Binding goes through the table's DefaultView, which is a DataView;
            // dgv_DataBindingComplete relies on that, because it only realigns columns when the
            // BindingSource list is a DataView.
            bs.DataSource = dsTeilnehmerListe.Tables[0].DefaultView;

            DataGridView dgv;
            if (editor)
                dgv = dgvEditTeamlist;
            else
                dgv = dgvTeilnehmer;

            // setDgvColumnOptions finds the grid's columns by the table's column names and
            // replaces some of them at fixed indexes, so it runs only after the grid is bound
            // here.
            dgv.DataSource = bs;
            navBarWkListe.BindingSource = bs;
            setDgvColumnOptions(teilnehmerListe, editor);
        }

        /// <summary>
        /// Mono bindet ein Grid bei jeder Änderung der Tabelle neu und stellt die Combobox-Spalten
        /// dabei nach vorne. Sie kommen wieder an die Stelle ihrer Tabellenspalte, denn die
        /// Zellen werden über feste Indizes gelesen; die Anzeige folgt dem Index.
        /// </summary>
        private void dgv_DataBindingComplete(object sender, DataGridViewBindingCompleteEventArgs e)
        {
            DataGridView dgv = (DataGridView)sender;
            BindingSource quelle = dgv.DataSource as BindingSource;
            // Returns at once when the grid is not bound through a BindingSource over a DataView,
            // for example while it has no data source yet.
            DataView dv = quelle == null ? null : quelle.List as DataView;
            if (dv == null)
                return;
            // Each combobox column's target is the index of its bound table column, found through
            // DataPropertyName, so every combobox column must be bound to a table column by name.
            // Sorting by that target lets the reinsertion below go in ascending order: after all
            // combobox columns are removed, inserting the lowest target first means each later
            // insert lands higher and does not shift the ones already placed. Example: targets 9
            // and 13 go in as 9, then 13.
            List<DataGridViewColumn> comboColumns = dgv.Columns.OfType<DataGridViewComboBoxColumn>().Cast<DataGridViewColumn>()
                .OrderBy(c => dv.Table.Columns.IndexOf(c.DataPropertyName)).ToList();
            // When every combobox column already sits at its table index, both in the collection
            // and on screen, nothing is moved. Once the columns are in place, later binding passes
            // therefore leave them alone.
            if (comboColumns.All(c => c.Index == dv.Table.Columns.IndexOf(c.DataPropertyName) && c.DisplayIndex == c.Index))
                return;
            // All combobox columns are removed before any is reinserted, so the target indexes
            // apply to a grid that holds only the other columns.
            foreach (DataGridViewColumn column in comboColumns)
                dgv.Columns.Remove(column);
            foreach (DataGridViewColumn column in comboColumns)
                dgv.Columns.Insert(dv.Table.Columns.IndexOf(column.DataPropertyName), column);
            // Each column in turn moves to the end, so the display follows the index.
            foreach (DataGridViewColumn column in dgv.Columns)
                column.DisplayIndex = dgv.Columns.Count - 1;
        }

        /// <summary>
        /// Erzeuge Columns für die Combobox Spalten im Teamlisten-Editor
        /// </summary>
        private DataGridView setTeamEditComboBoxColumns(DataGridView dgv)
        {
            // The A_Lauf column is replaced by a combobox column bound to the same name. The empty
            // item allows a row with no A run, and a cell value outside the item list makes the
            // grid raise its DataError event.
            DataGridViewComboBoxColumn comboBoxAColumn = new DataGridViewComboBoxColumn();
            comboBoxAColumn.DataPropertyName = "A_Lauf";
            comboBoxAColumn.Name = "A_Lauf";
            comboBoxAColumn.FlatStyle = FlatStyle.Flat;
            comboBoxAColumn.Items.Add("");
            comboBoxAColumn.Items.Add("A1");
            comboBoxAColumn.Items.Add("A2");
            comboBoxAColumn.Items.Add("A3");
            comboBoxAColumn.Items.Add("A Sen.");

            // Removal and insert go by fixed index, not by name: whatever column sits at 9 is
            // dropped, so the bound table must keep A_Lauf, Jumping, Open, Spiele and Gruppe at
            // indexes 9 to 13 in that order. Each new column keeps the name of the one it
            // replaces, so lookups by name in setDgvColumnOptions still find it.
            dgv.Columns.RemoveAt(9);
            dgv.Columns.Insert(9, comboBoxAColumn);


            DataGridViewComboBoxColumn comboBoxJColumn = new DataGridViewComboBoxColumn();
            comboBoxJColumn.DataPropertyName = "Jumping";
            comboBoxJColumn.Name = "Jumping";
            comboBoxJColumn.FlatStyle = FlatStyle.Flat;
            comboBoxJColumn.Items.Add("");
            comboBoxJColumn.Items.Add("Jumping 1");
            comboBoxJColumn.Items.Add("Jumping 2");
            comboBoxJColumn.Items.Add("Jumping 3");
            comboBoxJColumn.Items.Add("Jumping Sen.");

            dgv.Columns.RemoveAt(10);
            dgv.Columns.Insert(10, comboBoxJColumn);

            DataGridViewComboBoxColumn comboBoxOColumn = new DataGridViewComboBoxColumn();
            comboBoxOColumn.DataPropertyName = "Open";
            comboBoxOColumn.Name = "Open";
            comboBoxOColumn.FlatStyle = FlatStyle.Flat;
            comboBoxOColumn.Items.Add("");
            comboBoxOColumn.Items.Add("Open");
            comboBoxOColumn.Items.Add("Open Sen.");

            dgv.Columns.RemoveAt(11);
            dgv.Columns.Insert(11, comboBoxOColumn);

            DataGridViewComboBoxColumn comboBoxSpieleColumn = new DataGridViewComboBoxColumn();
            comboBoxSpieleColumn.DataPropertyName = "Spiele";
            comboBoxSpieleColumn.Name = "Spiele";
            comboBoxSpieleColumn.FlatStyle = FlatStyle.Flat;
            comboBoxSpieleColumn.Items.Add("");
            comboBoxSpieleColumn.Items.Add("Spiele");
            comboBoxSpieleColumn.Items.Add("Spiele Sen.");

            dgv.Columns.RemoveAt(12);
            dgv.Columns.Insert(12, comboBoxSpieleColumn);

            // Gruppe has no empty item, so only Small, Medium or Large fit the item list of this
            // column.
            DataGridViewComboBoxColumn comboBoxTag1Column = new DataGridViewComboBoxColumn();
            comboBoxTag1Column.DataPropertyName = "Gruppe";
            comboBoxTag1Column.Name = "Gruppe";
            comboBoxTag1Column.FlatStyle = FlatStyle.Flat;
            comboBoxTag1Column.Items.Add("Small");
            comboBoxTag1Column.Items.Add("Medium");
            comboBoxTag1Column.Items.Add("Large");

            dgv.Columns.RemoveAt(13);
            dgv.Columns.Insert(13, comboBoxTag1Column);

            // The start button is enabled only when the editor grid holds at least one row. This
            // reads dgvEditTeamlist directly, not the dgv argument; the two are the same grid when
            // setDgvColumnOptions calls this in editor mode.
            bool enabled = dgvEditTeamlist.Rows.Count > 0;

            tsBtnWkStart.Enabled = enabled;

            return dgv;
        }

        /// <summary>
        /// Erzeuge Columns für die Combobox Spalten in der Liste
        /// </summary>
        private DataGridView setTeamListComboBoxColumns(DataGridView dgv)
        {
            // The four Dis columns become combobox columns with just "" and "X", the two values
            // setDgvColumnOptions leaves in these cells before it sets up the grid.
            DataGridViewComboBoxColumn comboBoxA1Column = new DataGridViewComboBoxColumn();
            comboBoxA1Column.DataPropertyName = "Dis_A1";
            comboBoxA1Column.Name = "Dis_A1";
            comboBoxA1Column.FlatStyle = FlatStyle.Flat;
            comboBoxA1Column.Items.Add("");
            comboBoxA1Column.Items.Add("X");

            // Indexes 17, 21, 25 and 29 are the last column of each four-column discipline block
            // (Fehler, Verweigerungen, Laufzeit, Dis), starting at 14. btnDis_Click,
            // btnFehler_Click and btnVerweigerungen_Click use the same layout, so the table's
            // column order must not shift.
            dgv.Columns.RemoveAt(17);
            dgv.Columns.Insert(17, comboBoxA1Column);

            DataGridViewComboBoxColumn comboBoxJ1Column = new DataGridViewComboBoxColumn();
            comboBoxJ1Column.DataPropertyName = "Dis_J1";
            comboBoxJ1Column.Name = "Dis_J1";
            comboBoxJ1Column.FlatStyle = FlatStyle.Flat;
            comboBoxJ1Column.Items.Add("");
            comboBoxJ1Column.Items.Add("X");

            dgv.Columns.RemoveAt(21);
            dgv.Columns.Insert(21, comboBoxJ1Column);

            DataGridViewComboBoxColumn comboBoxO1Column = new DataGridViewComboBoxColumn();
            comboBoxO1Column.DataPropertyName = "Dis_O1";
            comboBoxO1Column.Name = "Dis_O1";
            comboBoxO1Column.FlatStyle = FlatStyle.Flat;
            comboBoxO1Column.Items.Add("");
            comboBoxO1Column.Items.Add("X");

            dgv.Columns.RemoveAt(25);
            dgv.Columns.Insert(25, comboBoxO1Column);

            DataGridViewComboBoxColumn comboBoxS1Column = new DataGridViewComboBoxColumn();
            comboBoxS1Column.DataPropertyName = "Dis_S1";
            comboBoxS1Column.Name = "Dis_S1";
            comboBoxS1Column.FlatStyle = FlatStyle.Flat;
            comboBoxS1Column.Items.Add("");
            comboBoxS1Column.Items.Add("X");

            dgv.Columns.RemoveAt(29);
            dgv.Columns.Insert(29, comboBoxS1Column);

            return dgv;
        }

        /// <summary>
        /// Spalten Sichtbarkeit ändern je nach Turnierstart und zeige nur Turnierrelevante Spalten
        /// </summary>
        private void setDgvColumnOptions(DataTable teilnehmerListe, bool editor)
        {
            if (teilnehmerListe != null)
            {
                foreach (DataRow row in teilnehmerListe.Rows)
                {
                    // Each Dis value becomes "X" when it is "1" or "X", and "" for anything else,
                    // including DBNull, whose string form is empty. This keeps every cell inside
                    // the item list of the combobox columns added below. Example: "1" becomes "X",
                    // "0" becomes "".
                    row["Dis_A1"] = row["Dis_A1"].ToString().Equals("1") || row["Dis_A1"].ToString().Equals("X") ? "X" : "";
                    row["Dis_J1"] = row["Dis_J1"].ToString().Equals("1") || row["Dis_J1"].ToString().Equals("X") ? "X" : "";
                    row["Dis_O1"] = row["Dis_O1"].ToString().Equals("1") || row["Dis_O1"].ToString().Equals("X") ? "X" : "";
                    row["Dis_S1"] = row["Dis_S1"].ToString().Equals("1") || row["Dis_S1"].ToString().Equals("X") ? "X" : "";
                }
                // Moves the shared binding position to the first row, so that row is current after
                // loading; with a null table the position is left as it is.
                bs.MoveFirst();
            }

            // ist Editor?
            DataGridView dgv;
            if (editor)
                dgv = dgvEditTeamlist;
            else
                dgv = dgvTeilnehmer;

            // Nicht sortierbar
            foreach (DataGridViewColumn column in dgv.Columns)
                column.SortMode = DataGridViewColumnSortMode.NotSortable;

            // The layout works in hundredths of the usable grid width. The row count adds one for
            // the header row; when that many rows at the template height reach or exceed the grid
            // height, a vertical scrollbar is assumed and 15 pixels are kept for it.
            int dgvScrollbarWidth = 0;
            int rowCount = dgv.Rows.Count + 1;
            int dgvRowCountHeight = dgv.RowTemplate.Height * rowCount;
            if ((dgv.Height - dgvRowCountHeight) <= 0)
                dgvScrollbarWidth = 15;

            // Example: a grid 1000 pixels wide with 41-pixel row headers and no scrollbar gives
            // (1000 - 2 - 41) / 100 = 9.57 pixels per unit. A column of 8 units is then
            // Convert.ToInt16(76.56) = 77 pixels.
            int spaltenbreiteVerschiebung = -2 - dgv.RowHeadersWidth;
            float rasterBreite = (Convert.ToSingle(dgv.Width + spaltenbreiteVerschiebung) - dgvScrollbarWidth) / 100;

            // spalten sichtbarkeit und Reihenfolge
            if (editor)
            {
                // The combobox columns go in before any width, header or visibility is set,
                // because they replace columns, and settings made on the old columns would be
                // lost.
                dgv = setTeamEditComboBoxColumns(dgv);

                dgv.Columns["A_Lauf"].HeaderText = "A-Läufe";

                // In the editor the visible widths add up to 100 units: StartNr 8, A_Lauf 8,
                // Jumping 11, Open 8, Spiele 8, Gruppe 9, Vorname 14, Nachname 18 and Hundename
                // 16. StartPos also gets 8 but is hidden further down.
                short colNormalWidth = Convert.ToInt16(rasterBreite * 8);

                dgv.Columns["StartNr"].Width = colNormalWidth;
                dgv.Columns["StartPos"].Width = colNormalWidth;
                dgv.Columns["A_Lauf"].Width = colNormalWidth;
                dgv.Columns["Jumping"].Width = Convert.ToInt16(rasterBreite * 11);
                dgv.Columns["Open"].Width = colNormalWidth;
                dgv.Columns["Spiele"].Width = colNormalWidth;
                dgv.Columns["Gruppe"].Width = Convert.ToInt16(rasterBreite * 9);
                dgv.Columns["HfVorname"].Width = Convert.ToInt16(rasterBreite * 14);
                dgv.Columns["HfNachname"].Width = Convert.ToInt16(rasterBreite * 18);
                dgv.Columns["HundName"].Width = Convert.ToInt16(rasterBreite * 16);

                // The editor hides all result columns of the four disciplines.
                dgv.Columns["Fehler_A1"].Visible = false;
                dgv.Columns["Fehler_J1"].Visible = false;
                dgv.Columns["Fehler_O1"].Visible = false;
                dgv.Columns["Fehler_S1"].Visible = false;

                dgv.Columns["Verweigerungen_A1"].Visible = false;
                dgv.Columns["Verweigerungen_J1"].Visible = false;
                dgv.Columns["Verweigerungen_O1"].Visible = false;
                dgv.Columns["Verweigerungen_S1"].Visible = false;

                dgv.Columns["Laufzeit_A1"].Visible = false;
                dgv.Columns["Laufzeit_J1"].Visible = false;
                dgv.Columns["Laufzeit_O1"].Visible = false;
                dgv.Columns["Laufzeit_S1"].Visible = false;

                dgv.Columns["Dis_A1"].Visible = false;
                dgv.Columns["Dis_J1"].Visible = false;
                dgv.Columns["Dis_O1"].Visible = false;
                dgv.Columns["Dis_S1"].Visible = false;
            }
            else
            {
                // The list view shows only the result block of the discipline whose text in
                // cbDisziplin starts with A, J, O or S. With any other first letter no branch
                // runs, and the result columns keep their current visibility and width.
                dgv = setTeamListComboBoxColumns(dgv);

                if (cbDisziplin.Text.StartsWith("A"))
                {
                    dgv.Columns["Fehler_J1"].Visible = false;
                    dgv.Columns["Fehler_O1"].Visible = false;
                    dgv.Columns["Fehler_S1"].Visible = false;

                    dgv.Columns["Verweigerungen_J1"].Visible = false;
                    dgv.Columns["Verweigerungen_O1"].Visible = false;
                    dgv.Columns["Verweigerungen_S1"].Visible = false;

                    dgv.Columns["Laufzeit_J1"].Visible = false;
                    dgv.Columns["Laufzeit_O1"].Visible = false;
                    dgv.Columns["Laufzeit_S1"].Visible = false;

                    dgv.Columns["Dis_J1"].Visible = false;
                    dgv.Columns["Dis_O1"].Visible = false;
                    dgv.Columns["Dis_S1"].Visible = false;

                    dgv.Columns["Fehler_A1"].Visible = true;
                    // In each branch the visible widths add up to 100 units with the common
                    // columns below: Fehler 9, Verweigerungen 9, Laufzeit 11, Dis 6, StartNr 10,
                    // Vorname 18, Nachname 21, Hundename 16.
                    short colNormalWidth = Convert.ToInt16(rasterBreite * 9);
                    dgv.Columns["Fehler_A1"].Width = colNormalWidth;

                    dgv.Columns["Verweigerungen_A1"].Visible = true;
                    dgv.Columns["Verweigerungen_A1"].Width = colNormalWidth;

                    dgv.Columns["Laufzeit_A1"].Visible = true;
                    dgv.Columns["Laufzeit_A1"].Width = Convert.ToInt16(rasterBreite * 11);

                    dgv.Columns["Dis_A1"].Visible = true;
                    dgv.Columns["Dis_A1"].Width = Convert.ToInt16(rasterBreite * 6);
                }
                else if (cbDisziplin.Text.StartsWith("J"))
                {
                    dgv.Columns["Fehler_A1"].Visible = false;
                    dgv.Columns["Fehler_O1"].Visible = false;
                    dgv.Columns["Fehler_S1"].Visible = false;

                    dgv.Columns["Verweigerungen_A1"].Visible = false;
                    dgv.Columns["Verweigerungen_O1"].Visible = false;
                    dgv.Columns["Verweigerungen_S1"].Visible = false;

                    dgv.Columns["Laufzeit_A1"].Visible = false;
                    dgv.Columns["Laufzeit_O1"].Visible = false;
                    dgv.Columns["Laufzeit_S1"].Visible = false;

                    dgv.Columns["Dis_A1"].Visible = false;
                    dgv.Columns["Dis_O1"].Visible = false;
                    dgv.Columns["Dis_S1"].Visible = false;

                    dgv.Columns["Fehler_J1"].Visible = true;
                    short colNormalWidth = Convert.ToInt16(rasterBreite * 9);
                    dgv.Columns["Fehler_J1"].Width = colNormalWidth;

                    dgv.Columns["Verweigerungen_J1"].Visible = true;
                    dgv.Columns["Verweigerungen_J1"].Width = colNormalWidth;

                    dgv.Columns["Laufzeit_J1"].Visible = true;
                    dgv.Columns["Laufzeit_J1"].Width = Convert.ToInt16(rasterBreite * 11);

                    dgv.Columns["Dis_J1"].Visible = true;
                    dgv.Columns["Dis_J1"].Width = Convert.ToInt16(rasterBreite * 6);
                }
                else if (cbDisziplin.Text.StartsWith("O"))
                {
                    dgv.Columns["Fehler_A1"].Visible = false;
                    dgv.Columns["Fehler_J1"].Visible = false;
                    dgv.Columns["Fehler_S1"].Visible = false;

                    dgv.Columns["Verweigerungen_A1"].Visible = false;
                    dgv.Columns["Verweigerungen_J1"].Visible = false;
                    dgv.Columns["Verweigerungen_S1"].Visible = false;

                    dgv.Columns["Laufzeit_A1"].Visible = false;
                    dgv.Columns["Laufzeit_J1"].Visible = false;
                    dgv.Columns["Laufzeit_S1"].Visible = false;

                    dgv.Columns["Dis_A1"].Visible = false;
                    dgv.Columns["Dis_J1"].Visible = false;
                    dgv.Columns["Dis_S1"].Visible = false;

                    dgv.Columns["Fehler_O1"].Visible = true;
                    short colNormalWidth = Convert.ToInt16(rasterBreite * 9);
                    dgv.Columns["Fehler_O1"].Width = colNormalWidth;

                    dgv.Columns["Verweigerungen_O1"].Visible = true;
                    dgv.Columns["Verweigerungen_O1"].Width = colNormalWidth;

                    dgv.Columns["Laufzeit_O1"].Visible = true;
                    dgv.Columns["Laufzeit_O1"].Width = Convert.ToInt16(rasterBreite * 11);

                    dgv.Columns["Dis_O1"].Visible = true;
                    dgv.Columns["Dis_O1"].Width = Convert.ToInt16(rasterBreite * 6);
                }
                else if (cbDisziplin.Text.StartsWith("S"))
                {
                    dgv.Columns["Fehler_A1"].Visible = false;
                    dgv.Columns["Fehler_J1"].Visible = false;
                    dgv.Columns["Fehler_O1"].Visible = false;

                    dgv.Columns["Verweigerungen_A1"].Visible = false;
                    dgv.Columns["Verweigerungen_J1"].Visible = false;
                    dgv.Columns["Verweigerungen_O1"].Visible = false;
                    
                    dgv.Columns["Laufzeit_A1"].Visible = false;
                    dgv.Columns["Laufzeit_J1"].Visible = false;
                    dgv.Columns["Laufzeit_O1"].Visible = false;

                    dgv.Columns["Dis_A1"].Visible = false;
                    dgv.Columns["Dis_J1"].Visible = false;
                    dgv.Columns["Dis_O1"].Visible = false;

                    dgv.Columns["Fehler_S1"].Visible = true;
                    short colNormalWidth = Convert.ToInt16(rasterBreite * 9);
                    dgv.Columns["Fehler_S1"].Width = colNormalWidth;

                    dgv.Columns["Verweigerungen_S1"].Visible = true;
                    dgv.Columns["Verweigerungen_S1"].Width = colNormalWidth;

                    dgv.Columns["Laufzeit_S1"].Visible = true;
                    dgv.Columns["Laufzeit_S1"].Width = Convert.ToInt16(rasterBreite * 11);

                    dgv.Columns["Dis_S1"].Visible = true;
                    dgv.Columns["Dis_S1"].Width = Convert.ToInt16(rasterBreite * 6);
                }

                dgv.Columns["StartNr"].Width = Convert.ToInt16(rasterBreite * 10);
                dgv.Columns["HfVorname"].Width = Convert.ToInt16(rasterBreite * 18);
                dgv.Columns["HfNachname"].Width = Convert.ToInt16(rasterBreite * 21);
                dgv.Columns["HundName"].Width = Convert.ToInt16(rasterBreite * 16);

                // Names cannot be edited in the list view; StartNr is set read-only for both views
                // further down.
                dgv.Columns["HfVorname"].ReadOnly = true;
                dgv.Columns["HfNachname"].ReadOnly = true;
                dgv.Columns["HundName"].ReadOnly = true;
            }
            // The id column is hidden; its width is set to the smallest allowed width as well.
            dgv.Columns["id"].Width = dgv.Columns["id"].MinimumWidth;

            // Columns die in Editor und Teilnehmerliste erst einmal auf sichtbar gesetzt werden im Designer und dann hier entsprechend ändern
            dgv.Columns["StartPos"].Visible = false;

            // Key and administrative columns of the table stay bound but hidden in both views, so
            // code can still read them from the row cells.
            dgv.Columns["id"].Visible = false;
            dgv.Columns["TeamNr"].Visible = false;
            dgv.Columns["CapDisziplinen"].Visible = false;
            dgv.Columns["teamid"].Visible = false;
            dgv.Columns["hfid"].Visible = false;
            dgv.Columns["hundid"].Visible = false;
            dgv.Columns["tag"].Visible = false;
            dgv.Columns["DisziplinId"].Visible = false;
            dgv.Columns["classId"].Visible = false;
            dgv.Columns["gemeldet"].Visible = false;
            dgv.Columns["wartend"].Visible = false;
            dgv.Columns["gebuehr"].Visible = false;
            dgv.Columns["bezahlt"].Visible = false;
            dgv.Columns["ermaessigt"].Visible = false;
            dgv.Columns["anmerkung"].Visible = false;

            // The five start-list columns are shown only in the editor; in the list view they stay
            // hidden.
            dgv.Columns["A_Lauf"].Visible = editor;
            dgv.Columns["Jumping"].Visible = editor;
            dgv.Columns["Open"].Visible = editor;
            dgv.Columns["Spiele"].Visible = editor;
            dgv.Columns["Gruppe"].Visible = editor;

            dgv.Columns["wkid"].Visible = false;

            // Column-Headers neu schreiben
            dgv.Columns["StartNr"].HeaderText = "Start-Nr.";
            dgv.Columns["StartNr"].ReadOnly = true;
            dgv.Columns["HundName"].HeaderText = "Hundename";
            dgv.Columns["HfNachname"].HeaderText = "Nachname";
            dgv.Columns["HfVorname"].HeaderText = "Vorname";

            // Error-Spalten
            dgv.Columns["Fehler_A1"].HeaderText = "Fehler";
            dgv.Columns["Fehler_J1"].HeaderText = "Fehler";
            dgv.Columns["Fehler_O1"].HeaderText = "Fehler";
            dgv.Columns["Fehler_S1"].HeaderText = "Fehler";

            dgv.Columns["Verweigerungen_A1"].HeaderText = "Verw.";
            dgv.Columns["Verweigerungen_J1"].HeaderText = "Verw.";
            dgv.Columns["Verweigerungen_O1"].HeaderText = "Verw.";
            dgv.Columns["Verweigerungen_S1"].HeaderText = "Verw.";

            dgv.Columns["Laufzeit_A1"].HeaderText = "Laufzeit";
            dgv.Columns["Laufzeit_J1"].HeaderText = "Laufzeit";
            dgv.Columns["Laufzeit_O1"].HeaderText = "Laufzeit";
            dgv.Columns["Laufzeit_S1"].HeaderText = "Laufzeit";

            dgv.Columns["Dis_A1"].HeaderText = "Dis";
            dgv.Columns["Dis_J1"].HeaderText = "Dis";
            dgv.Columns["Dis_O1"].HeaderText = "Dis";
            dgv.Columns["Dis_S1"].HeaderText = "Dis";

            // Spalteninhalt-Position links/zentriert/rechtsbündig
            dgv.Columns["A_Lauf"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;

            dgv.Columns["Fehler_A1"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dgv.Columns["Fehler_J1"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dgv.Columns["Fehler_O1"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dgv.Columns["Fehler_S1"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;

            dgv.Columns["Verweigerungen_A1"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dgv.Columns["Verweigerungen_J1"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dgv.Columns["Verweigerungen_O1"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dgv.Columns["Verweigerungen_S1"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;

            dgv.Columns["Laufzeit_A1"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            dgv.Columns["Laufzeit_J1"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            dgv.Columns["Laufzeit_O1"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            dgv.Columns["Laufzeit_S1"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;

            dgv.Columns["Dis_A1"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dgv.Columns["Dis_J1"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dgv.Columns["Dis_O1"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dgv.Columns["Dis_S1"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;

            dgv.Columns["StartNr"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            dgv.Columns["StartPos"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
        }

        /// <summary>
        /// navigiert im Datagrid um einen Dataset weiter
        /// </summary>
        private void saveTeilnehmerResults()
        {
            // Moves on while another row follows. At the last starter, the row-leave handler is
            // called directly so the last result is also stored, because the position does not
            // change there. Before that, the finished starter gets a history line in the columns
            // of the export header.
            string kz = cbDisziplin.Text.StartsWith("A") ? "A1" : cbDisziplin.Text.StartsWith("J") ? "J1" : cbDisziplin.Text.StartsWith("O") ? "O1" : "S1";
            // The result is read from the selected row, so a row has to be selected. The first
            // letter of cbDisziplin picks the column suffix: a text starting with J reads
            // Fehler_J1, Verweigerungen_J1, Laufzeit_J1 and Dis_J1, and anything not starting with
            // A, J or O falls back to S1.
            DataGridViewRow row = dgvTeilnehmer.SelectedRows[0];
            // lfdNo counts saved starters and is not reset here, so it keeps counting across calls
            // and forms the first column of the history line.
            lfdNo++;
            startNo = Convert.ToInt16(row.Cells["StartNr"].Value);
            verweigerungen = Convert.ToInt16(row.Cells["Verweigerungen_" + kz].Value);
            fehler = Convert.ToInt16(row.Cells["Fehler_" + kz].Value);
            // The tab layout of this line follows the header that button13_Click puts on top at
            // export: Lfd-Nr., Start-Nr., Laufzeit, Verw., Fehler, Dis.
            writeHistorie(String.Format("{0}\t     {1}\t\t{2}\t{3}\t{4}\t{5}\n", lfdNo, startNo,
                row.Cells["Laufzeit_" + kz].Value, verweigerungen, fehler, row.Cells["Dis_" + kz].Value));
            // bs.Position is zero-based. Example: with 5 grid rows, position 3 moves on to 4,
            // while position 4 ends the run.
            if (bs.Position + 1 < dgvTeilnehmer.Rows.Count)
                bs.MoveNext();
            else
            {
                // The row-leave handler gets the current row as sender and null as event
                // arguments, so it must not depend on its event arguments when called from here.
                dgvTeilnehmer_RowLeave(dgvTeilnehmer.CurrentRow, null);
                MessageBox.Show("Durchgang ist beendet");
            }
        }

        /// <summary>
        /// Verweigerungen erhöhen oder verringern
        /// </summary>
        private void btnVerweigerungen_Click(object sender, EventArgs e)
        {
            // While cbWhiteDog is checked, the button changes nothing.
            if (!cbWhiteDog.Checked)
            {
                int colNr;
                if (cbDisziplin.Text.StartsWith("A"))
                    colNr = 15;
                else if (cbDisziplin.Text.StartsWith("J"))
                    colNr = 19;
                else if (cbDisziplin.Text.StartsWith("O"))
                    colNr = 23;
                else
                    colNr = 27;

                // The Verweigerungen cell for the current discipline sits at column 15 (A), 19
                // (J), 23 (O) or 27 (S); each discipline block spans four columns Fehler,
                // Verweigerungen, Laufzeit, Dis, so these indexes shift if a column is added or
                // moved in the bound table. An empty cell counts from zero.
                int verweigerungen;
                int.TryParse(Convert.ToString(dgvTeilnehmer.SelectedRows[0].Cells[colNr].Value), out verweigerungen);

                // The plus button adds one; any other sender subtracts one, but never below zero.
                // Example: 2 becomes 3 or 1, and 0 stays 0 on minus. The cell receives an int, not
                // a string.
                int result = sender.Equals(btnVerwPlus) ? verweigerungen + 1 : verweigerungen > 0 ? verweigerungen - 1 : 0;

                dgvTeilnehmer.SelectedRows[0].Cells[colNr].Value = result;
            }
        }

        /// <summary>
        /// Fehler erhöhen
        /// </summary>
        private void btnFehler_Click(object sender, EventArgs e)
        {
            if (!cbWhiteDog.Checked)
            {
                int colNr;
                if (cbDisziplin.Text.StartsWith("A"))
                    colNr = 14;
                else if (cbDisziplin.Text.StartsWith("J"))
                    colNr = 18;
                else if (cbDisziplin.Text.StartsWith("O"))
                    colNr = 22;
                else
                    colNr = 26;

                // Fehler sits one column before Verweigerungen in each block: 14, 18, 22, 26. An
                // empty or DBNull cell counts from zero.
                int anzahlFehler;
                int.TryParse(Convert.ToString(dgvTeilnehmer.SelectedRows[0].Cells[colNr].Value), out anzahlFehler);
                // Same rule as for Verweigerungen: btnFehlerPlus adds one, and any other sender
                // takes one off, down to zero.
                int result = sender.Equals(btnFehlerPlus) ? anzahlFehler + 1 : anzahlFehler > 0 ? anzahlFehler - 1 : 0;
                dgvTeilnehmer.SelectedRows[0].Cells[colNr].Value = result;
            }
        }

        /// <summary>
        /// markiert den Starter als disqualifiziert in der Teilnehmerliste
        /// </summary>
        private void btnDis_Click(object sender, EventArgs e)
        {
            if (!cbWhiteDog.Checked)
            {
                // The Dis column defaults to 17 (A) and moves to 21, 25 or 29 when the discipline
                // starts with J, O or S. A discipline starting with any other letter therefore
                // also marks column 17.
                int colNr = 17;
                colNr = cbDisziplin.Text.StartsWith("J") ? 21 : colNr;
                colNr = cbDisziplin.Text.StartsWith("O") ? 25 : colNr;
                colNr = cbDisziplin.Text.StartsWith("S") ? 29 : colNr;

                // A click on a starter already marked "X" removes the mark and clears disqual,
                // while the zeroed Laufzeit, Verweigerungen and Fehler stay as they are. ToString
                // is called on the cell value, so the cell must hold a value; setDgvColumnOptions
                // leaves "" or "X" there.
                if (dgvTeilnehmer.SelectedRows[0].Cells[colNr].Value.ToString().Equals("X"))
                {
                    disqual = false;
                    dgvTeilnehmer.SelectedRows[0].Cells[colNr].Value = "";
                }
                else
                {
                    // When the serial port is open, a fixed command string goes to the connected
                    // device before runningStop is called.
                    if (serialPort1.IsOpen)
                        serialWrite("<20 00 08 00000001>");
                    runningStop();

                    disqual = true;
                    dgvTeilnehmer.SelectedRows[0].Cells[colNr].Value = "X";
                    // Offsets -1, -2 and -3 from the Dis column reach Laufzeit, Verweigerungen and
                    // Fehler of the same block.
                    dgvTeilnehmer.SelectedRows[0].Cells[colNr - 1].Value = "0.00";
                    dgvTeilnehmer.SelectedRows[0].Cells[colNr - 2].Value = "0";
                    dgvTeilnehmer.SelectedRows[0].Cells[colNr - 3].Value = "0";

                    // Ends by running the button12 action, the same one btnRunning_MouseDown uses
                    // for its clear and stop captions.
                    button_Click(button12, new EventArgs());
                }
            }
        }

        /// <summary>
        /// Manuell STOP und START
        /// </summary>
        private void btnRunning_MouseDown(object sender, MouseEventArgs e)
        {
            // received is reset before any action. The caption of btnRunning alone picks the
            // action, so it has to match one of these three strings exactly; any other caption
            // does nothing.
            received = false;
            if (btnRunning.Text.Equals("Start freigeben"))
                button_Click(button12, new EventArgs()); // clear
            else if (btnRunning.Text.Equals("Manuell starten"))
                button_Click(button11, new EventArgs()); // start
            else if (btnRunning.Text.Equals("Manuell stoppen"))
                button_Click(button12, new EventArgs()); // stop
        }

        private void rtHistorie_TextChanged(object sender, EventArgs e)
        {
            // Putting the caret at the end and scrolling to it keeps the newest history line in
            // view after each change.
            rtHistorie.SelectionStart = rtHistorie.Text.Length;
            rtHistorie.ScrollToCaret();
        }

        private void btnHisRemove_Click(object sender, EventArgs e)
        {
            // String.Replace removes every occurrence of lastHistorieLine in the text, not only
            // the last one. Setting Text afterwards also replaces any rich-text formatting with
            // plain text.
            string rtText = rtHistorie.Text;
            rtText = rtText.Replace(lastHistorieLine, "");
            rtHistorie.Text = rtText;
        }

        /// <summary>
        /// exportiert die Historie als TXT/RTF zum Drucken etc....
        /// </summary>
        private void button13_Click(object sender, EventArgs e)
        {
            if (sFileDlg.ShowDialog() == DialogResult.OK && sFileDlg.FileName.Length > 0)
            {

                // The column header is put on top only for the export. FilterIndex 1 saves plain
                // text, 2 saves RTF, and any other index saves nothing.
                rtHistorie.Text = "Lfd-Nr.\t     Start-Nr.\t\tLaufzeit\tVerw.\tFehler\tDis\n" + rtHistorie.Text;

                switch (sFileDlg.FilterIndex)
                {
                    // txt
                    case 1: rtHistorie.SaveFile(sFileDlg.FileName, RichTextBoxStreamType.PlainText); break;
                    // rtf
                    case 2: rtHistorie.SaveFile(sFileDlg.FileName, RichTextBoxStreamType.RichText); break;
                }
                // The history is emptied after every accepted dialog, whichever format was chosen,
                // so later lines begin a new history.
                rtHistorie.Text = "";
            }
        }

        private void btnRunning_TextChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// lade Excel-Datei
        /// </summary>
        private void btnImport_Click(object sender, EventArgs e)
        {
            // Each click creates a new import form and shows it without blocking. maxCnt and
            // dbPath are static on FormImport, so they are set on the class before Show and are
            // shared by all its instances.
            importDlg = new FormImport();
            FormImport.maxCnt = getMaxCount();
            // The clicked control is handed on as importType.
            importDlg.importType = sender;
            importDlg.lImportTyp.Text = "Excelliste importieren in Agility Starterliste";
            FormImport.dbPath = DBPath;
            importDlg.Show();
        }
    }
}
