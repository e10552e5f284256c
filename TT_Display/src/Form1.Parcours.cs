/*
 * Keeps the four boxes tbMultiplikator, tbLaenge, tbStdZeit and tbMaxZeit in step with each other
 * and with the Attributes record of the current wkId, for the class named in cbDisziplin. Key
 * presses are filtered to number characters. A key release recomputes the dependent boxes. A text
 * change writes the values back through syncMitDB and colours zero or out-of-range values red.
 * loadStreckenAttributes and setStreckenAttributes fill the boxes from the record; for classes
 * whose name contains "3", setStreckenAttributes also derives the times from run times in
 * dgvTeilnehmer. The text "---" marks a class without course values and makes both edit handlers
 * do nothing.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Windows.Forms;

using AgilityDbBib;
using DBFramework;

namespace TT_Display
{
    public partial class Form1 : Form
    {
        

        /// <summary>
        /// Setting Handled to true suppresses the character, so only the characters listed below
        /// are inserted into the box.
        /// </summary>
        private void attributes_KeyPressed(object sender, KeyPressEventArgs e)
        {
            // Only comma, dot, backspace and the digits get through; every other key is marked
            // handled and never reaches the box.
            if ((e.KeyChar != ',' && e.KeyChar != '.') && e.KeyChar != '\b')
            {
                // A character that is neither comma, dot nor backspace is let through only when it
                // lies in the range '0' to '9'.
                if (e.KeyChar < '0' || e.KeyChar > '9')
                {
                    e.Handled = true;
                }
            }
        }

        /// <summary>
        /// Recomputes the boxes that depend on the one just edited, which is identified by
        /// comparing sender with each box. Nothing is written to the database here.
        /// </summary>
        private void attributes_KeyUp(object sender, KeyEventArgs e)
        {
            // All four boxes are parsed on every key release, so each must hold a number at this
            // point, or Convert throws. Classes without course values show "---" and are skipped.
            if (tbMultiplikator.Text.Equals("---") || tbLaenge.Text.Equals("---") || tbStdZeit.Text.Equals("---") || tbMaxZeit.Text.Equals("---"))
                return;
            // Convert.ToInt16 throws OverflowException above 32767 and FormatException on text
            // that is not a whole number, such as "12,5" in a time box.
            float multi = Convert.ToSingle(tbMultiplikator.Text);
            int laenge = Convert.ToInt16(tbLaenge.Text);
            int stdZeit = Convert.ToInt16(tbStdZeit.Text);
            int maxZeit = Convert.ToInt16(tbMaxZeit.Text);
            // A zero or negative factor falls back to the class default: 3.5 for "A3", 3.75 for
            // "Jumping 3" and 2.5 for everything else.
            if (multi <= 0.0f)
            {
                multi = cbDisziplin.Text.Equals("A3") ? 3.5f : (cbDisziplin.Text.Equals("Jumping 3") ? 3.75f : 2.5f);
            }
            // Editing the length or the standard time derives the factor from them when both are
            // positive: a length of 180 and a standard time of 60 give 3.00.
            if (sender.Equals(tbLaenge) || sender.Equals(tbStdZeit))
            {
                if (laenge > 0 && stdZeit > 0)
                {
                    multi = Convert.ToSingle(laenge) / Convert.ToSingle(stdZeit);
                }
                // The factor is shown with two decimals, using the current culture's decimal
                // separator.
                tbMultiplikator.Text = $"{multi:f2}";
            }
            // A standard time being typed is left as it is; otherwise it is length divided by
            // factor. A length of 180 and a factor of 3.5 give 51.43, which Convert rounds to 51.
            // When the length itself was edited, the factor was just taken from it, so this writes
            // back the same standard time.
            if (!sender.Equals(tbStdZeit))
            {
                tbStdZeit.Text = $"{Convert.ToInt16(laenge / multi):d}";
            }
            // The maximum time is 1.5 times the standard time now in its box. For example, 72
            // gives 108.
            var tmpMaxZeit = Convert.ToInt16(Convert.ToSingle(tbStdZeit.Text)*1.5);
            // A maximum time being typed is kept; any other edit overwrites it. Convert rounds
            // halves to even, so 51 gives 76.5 and then 76.
            if (!sender.Equals(tbMaxZeit))
            {
                tbMaxZeit.Text = $"{tmpMaxZeit:d}";
            }

        }

        /// <summary>
        /// Fetches the record for wkId on every text change and creates it if absent, even when
        /// nothing ends up being stored.
        /// </summary>
        private void attributes_TextChanged(object sender, EventArgs e)
        {
            Attributes attrs = Attributes.getAttributesByWkId(dbCon, wkId);
            if (attrs == null)
                attrs =  Attributes.getNewAttributes(dbCon, wkId);

            TextBox textBox = (TextBox)sender;

            // Values are processed only when this box is non-empty and no box holds "---". An
            // empty box is handled by the branch at the end.
            if ((textBox.Text.Length > 0 && (!textBox.Text.Equals("---")
                                     && !tbLaenge.Text.Equals("---") && !tbStdZeit.Text.Equals("---")
                                     && !tbMaxZeit.Text.Equals("---") && !tbMultiplikator.Text.Equals("---"))) )
            {
                // Unlike the key-up handler, a zero or negative factor falls back to 2.5 here for
                // every class.
                float multi = Convert.ToSingle(tbMultiplikator.Text);
                if (multi <= 0.0f)
                    multi = 2.5f;
                int laenge = Convert.ToInt16(tbLaenge.Text);
                int stdZeit = Convert.ToInt16(tbStdZeit.Text);
                int maxZeit = Convert.ToInt16(tbMaxZeit.Text);

                // The factor text is stored as typed unless it is recomputed from length and
                // standard time below.
                String multiText = tbMultiplikator.Text;
                if (sender.Equals(tbLaenge) || sender.Equals(tbStdZeit))
                {
                    if (laenge > 0 && stdZeit > 0)
                    {
                        multi = Convert.ToSingle(laenge) / Convert.ToSingle(stdZeit);
                    }
                    multiText = $"{multi:f2}";
                }
                // Class names without a "3" store all four values. Names containing "3" store only
                // the length, and a name not listed below stores nothing.
                if (cbDisziplin.Text.IndexOf("3") == -1)
                {
                    if (cbDisziplin.Text.Equals("A1"))
                    {
                        attrs.getA1MulAttr().setValue(multiText);
                        attrs.getA1StreckeAttr().setValue(laenge);
                        attrs.getA1StdZeitAttr().setValue(stdZeit);
                        attrs.getA1MaxZeitAttr().setValue(maxZeit);
                    }
                    else if(cbDisziplin.Text.Equals("A2"))
                    {
                        attrs.getA2MulAttr().setValue(multiText);
                        attrs.getA2StreckeAttr().setValue(laenge);
                        attrs.getA2StdZeitAttr().setValue(stdZeit);
                        attrs.getA2MaxZeitAttr().setValue(maxZeit);
                    }
                    else if(cbDisziplin.Text.Equals("Jumping 1"))
                    {
                        attrs.getJ1MulAttr().setValue(multiText);
                        attrs.getJ1StreckeAttr().setValue(laenge);
                        attrs.getJ1StdZeitAttr().setValue(stdZeit);
                        attrs.getJ1MaxZeitAttr().setValue(maxZeit);
                    }
                    else if(cbDisziplin.Text.Equals("Jumping 2"))
                    {
                        attrs.getJ2MulAttr().setValue(multiText);
                        attrs.getJ2StreckeAttr().setValue(laenge);
                        attrs.getJ2StdZeitAttr().setValue(stdZeit);
                        attrs.getJ2MaxZeitAttr().setValue(maxZeit);
                    }
                    else if(cbDisziplin.Text.Equals("Open"))
                    {
                        attrs.getOpenMulAttr().setValue(multiText);
                        attrs.getOpenStreckeAttr().setValue(laenge);
                        attrs.getOpenStdZeitAttr().setValue(stdZeit);
                        attrs.getOpenMaxZeitAttr().setValue(maxZeit);
                    }
                    else if(cbDisziplin.Text.Equals("Open Sen."))
                    {
                        attrs.getOpenSenMulAttr().setValue(multiText);
                        attrs.getOpenSenStreckeAttr().setValue(laenge);
                        attrs.getOpenSenStdZeitAttr().setValue(stdZeit);
                        attrs.getOpenSenMaxZeitAttr().setValue(maxZeit);
                    }
                }
                else
                {
                    // For "A3" the length is stored only when tbLaenge itself raised the event.
                    // For "Jumping 3" it is stored on a change in any box. Both store the raw text
                    // instead of the parsed number.
                    if (cbDisziplin.Text.Equals("A3") && sender.Equals(tbLaenge))
                    {
                        attrs.getA3StreckeAttr().setValue(tbLaenge.Text);
                    }
                    else if (cbDisziplin.Text.Equals("Jumping 3"))
                    {
                        attrs.getJ3StreckeAttr().setValue(tbLaenge.Text);
                    }
                    attrs.syncMitDB(dbCon);
                }
                attrs.syncMitDB(dbCon);
                
                // A box reads as an error only when its text is exactly "0"; "00" or "0,0" stays
                // black.
                Color col = Color.Black;
                Color fehlerFarbe = Color.Red;
                if (!tbLaenge.Text.Equals("0"))
                {
                    col = Color.Black;
                }
                else
                {
                    col = fehlerFarbe;
                }
                tbLaenge.ForeColor = col;
                if (!tbStdZeit.Text.Equals("0"))
                {
                    col = Color.Black;
                }
                else
                {
                    col = fehlerFarbe;
                }
                tbStdZeit.ForeColor = col;
                if (!tbMaxZeit.Text.Equals("0"))
                {
                    col = Color.Black;
                }
                else
                {
                    col = fehlerFarbe;
                }
                tbMaxZeit.ForeColor = col;
                if (cbDisziplin.Text.Equals("A3"))
                {
                    // The allowed factor range is 3.5 to 4.5 for "A3", 3.75 to 4.75 for "Jumping 3" and
                    // 2.5 to 4.75 for the other classes. Classes starting with "O" or "S" are not
                    // checked.
                    if (multi >= 3.5f && multi <= 4.5f)
                    {
                        col = Color.Black;
                    }
                    else
                    {
                        col = fehlerFarbe;
                    }
                    tbMultiplikator.ForeColor = col;
                }
                else if (cbDisziplin.Text.Equals("Jumping 3"))
                {
                    if (multi >= 3.75f && multi <= 4.75f)
                    {
                        col = Color.Black;
                    }
                    else
                    {
                        col = fehlerFarbe;
                    }
                    tbMultiplikator.ForeColor = col;
                }
                else if (!cbDisziplin.Text.StartsWith("O") && !cbDisziplin.Text.StartsWith("S"))
                {
                    if (multi >= 2.5f && multi <= 4.75f)
                    {
                        col = Color.Black;
                    }
                    else
                    {
                        col = fehlerFarbe;
                    }
                    tbMultiplikator.ForeColor = col;
                }
                else
                {
                    col = Color.Black;
                    tbMultiplikator.ForeColor = col;
                }
            }
            else if(textBox.Text.Length == 0)
            {
                // An emptied box shows 0; while another box still shows "---" nothing is changed.
                textBox.Text = "0";
                // Assigning "0" raises TextChanged again. When no box shows "---", that nested
                // call stores 0 and turns the box red. SelectAll makes the next typed digit
                // replace the 0.
                textBox.SelectAll();
            }
        }

        /// <summary>
        /// Copies the stored values of the selected class into the four boxes. It returns false
        /// when no record exists for wkId; otherwise it returns true only if both time boxes end up
        /// non-empty.
        /// </summary>
        private bool loadStreckenAttributes()
        {
            Attributes attrs = Attributes.getAttributesByWkId(dbCon, wkId);

            if (attrs != null)
            {
                var disName = cbDisziplin.Text;

                // The class is picked by its first letter. An "A" name other than A1 or A2 reads
                // the A3 values, a "J" name other than Jumping 1 or 2 reads the J3 values, and an
                // "O" name other than "Open Sen." reads the Open values. Any other first letter
                // leaves the boxes unchanged, so the result is judged on their previous text.
                if (disName.StartsWith("A"))
                {
                    tbMultiplikator.Text = disName.Equals("A1") ? attrs.getA1MulAttr().toString() : (disName.Equals("A2") ? attrs.getA2MulAttr().toString() : attrs.getA3MulAttr().toString());
                    tbLaenge.Text = disName.Equals("A1") ? attrs.getA1StreckeAttr().toString() : (disName.Equals("A2") ? attrs.getA2StreckeAttr().toString() : attrs.getA3StreckeAttr().toString());
                    tbStdZeit.Text = disName.Equals("A1") ? attrs.getA1StdZeitAttr().toString() : (disName.Equals("A2") ? attrs.getA2StdZeitAttr().toString() : attrs.getA3StdZeitAttr().toString());
                    tbMaxZeit.Text = disName.Equals("A1") ? attrs.getA1MaxZeitAttr().toString() : (disName.Equals("A2") ? attrs.getA2MaxZeitAttr().toString() : attrs.getA3MaxZeitAttr().toString());
                }
                else if (disName.StartsWith("J"))
                {
                    tbMultiplikator.Text = disName.Equals("Jumping 1") ? attrs.getJ1MulAttr().toString() : (disName.Equals("Jumping 2") ? attrs.getJ2MulAttr().toString() : attrs.getJ3MulAttr().toString());
                    tbLaenge.Text = disName.Equals("Jumping 1") ? attrs.getJ1StreckeAttr().toString() : (disName.Equals("Jumping 2") ? attrs.getJ2StreckeAttr().toString() : attrs.getJ3StreckeAttr().toString());
                    tbStdZeit.Text = disName.Equals("Jumping 1") ? attrs.getJ1StdZeitAttr().toString() : (disName.Equals("Jumping 2") ? attrs.getJ2StdZeitAttr().toString() : attrs.getJ3StdZeitAttr().toString());
                    tbMaxZeit.Text = disName.Equals("Jumping 1") ? attrs.getJ1MaxZeitAttr().toString() : (disName.Equals("Jumping 2") ? attrs.getJ2MaxZeitAttr().toString() : attrs.getJ3MaxZeitAttr().toString());
                }
                else if (disName.StartsWith("O"))
                {
                    tbMultiplikator.Text = disName.Equals("Open Sen.") ? attrs.getOpenSenMulAttr().toString() : attrs.getOpenMulAttr().toString();
                    tbLaenge.Text = disName.Equals("Open Sen.") ? attrs.getOpenSenStreckeAttr().toString() : attrs.getOpenStreckeAttr().toString();
                    tbStdZeit.Text = disName.Equals("Open Sen.") ? attrs.getOpenSenStdZeitAttr().toString() : attrs.getOpenStdZeitAttr().toString();
                    tbMaxZeit.Text = disName.Equals("Open Sen.") ? attrs.getOpenSenMaxZeitAttr().toString() : attrs.getOpenMaxZeitAttr().toString();
                }
                // Cuts the factor text to four characters: "3.571428" becomes "3.57", and "12.345"
                // becomes "12.3".
                tbMultiplikator.Text = tbMultiplikator.Text.Length > 3 ? tbMultiplikator.Text.Substring(0, 4) : tbMultiplikator.Text;
                return (!tbStdZeit.Text.Equals("")) && (!tbMaxZeit.Text.Equals(""));
            }
            return false;
        }

        /// <summary>
        /// The five calls below run before objText and the fields multiply, laenge, maxZeit and
        /// stdZeit are read. The class is then taken from objText and not from cbDisziplin.
        /// </summary>
        private void setStreckenAttributes(object sender)
        {
            getDisziplinText();
            getMultiply();
            getLaenge();
            getMaxZeit();
            getStdZeit();
            // Class names starting with "S" or "O" go to the final branch and get "---" in every
            // box.
            if (!objText.StartsWith("S") && !objText.StartsWith("O"))
            {
                TextBox textBox = (TextBox) sender;
                // A sender box that has been emptied is set to "0" and selected instead of being
                // loaded.
                if (textBox.Text.Length > 0)
                {
                    Attributes attrs = Attributes.getAttributesByWkId(dbCon, wkId);
                    if (attrs != null)
                    {
                        // If no class name below matches, the class default factor is used: 3.5
                        // for "A3", 3.75 for "Jumping 3" and 2.5 otherwise.
                        double multiDefault = objText.Equals("A3") ? 3.5 : (objText.Equals("Jumping 3") ? 3.75 : 2.5);
                        // ToString uses the current culture, so the default factor may read "2,5"
                        // or "2.5".
                        multiply = multiDefault.ToString();
                        // A1, A2, Jumping 1, Jumping 2, Open and "Open Sen." copy their values
                        // into the fields. A3 and Jumping 3 hand them to the set...Text methods
                        // instead.
                        if (objText.Equals("A1"))
                        {
                            multiply = attrs.getA1MulAttr().toString();
                            maxZeit = attrs.getA1MaxZeitAttr().toString();
                            laenge = attrs.getA1StreckeAttr().toString();
                            stdZeit = attrs.getA1StdZeitAttr().toString();
                        }
                        else if (objText.Equals("A2"))
                        {
                            multiply = attrs.getA2MulAttr().toString();
                            maxZeit = attrs.getA2MaxZeitAttr().toString();
                            laenge = attrs.getA2StreckeAttr().toString();
                            stdZeit = attrs.getA2StdZeitAttr().toString();
                        }
                        else if (objText.Equals("A3"))
                        {
                            setMultiplyText(attrs.getA3MulAttr().toString());
                            setMaxZeitText(attrs.getA3MaxZeitAttr().toString());
                            setLaengeText(attrs.getA3StreckeAttr().toString());
                            setStdZeitText(attrs.getA3StdZeitAttr().toString());
                        }
                        else if (objText.Equals("Jumping 1"))
                        {
                            multiply = attrs.getJ1MulAttr().toString();
                            maxZeit = attrs.getJ1MaxZeitAttr().toString();
                            laenge = attrs.getJ1StreckeAttr().toString();
                            stdZeit = attrs.getJ1StdZeitAttr().toString();
                        }
                        else if (objText.Equals("Jumping 2"))
                        {
                            multiply = attrs.getJ2MulAttr().toString();
                            maxZeit = attrs.getJ2MaxZeitAttr().toString();
                            laenge = attrs.getJ2StreckeAttr().toString();
                            stdZeit = attrs.getJ2StdZeitAttr().toString();
                        }
                        else if (objText.Equals("Jumping 3"))
                        {
                            setMultiplyText(attrs.getJ3MulAttr().toString());
                            setMaxZeitText(attrs.getJ3MaxZeitAttr().toString());
                            setLaengeText(attrs.getJ3StreckeAttr().toString());
                            setStdZeitText(attrs.getJ3StdZeitAttr().toString());
                        }
                        else if (objText.Equals("Open"))
                        {
                            multiply = attrs.getOpenMulAttr().toString();
                            maxZeit = attrs.getOpenMaxZeitAttr().toString();
                            laenge = attrs.getOpenStreckeAttr().toString();
                            stdZeit = attrs.getOpenStdZeitAttr().toString();
                        }
                        else if (objText.Equals("Open Sen."))
                        {
                            multiply = attrs.getOpenSenMulAttr().toString();
                            maxZeit = attrs.getOpenSenMaxZeitAttr().toString();
                            laenge = attrs.getOpenSenStreckeAttr().toString();
                            stdZeit = attrs.getOpenSenStdZeitAttr().toString();
                        }
                    }

                    // Each box is coloured from its own text, independently of the values just
                    // read from the record.
                    Color col = Color.Black;
                    Color fehlerFarbe = Color.Red;
                    if (!tbMultiplikator.Text.Equals("0"))
                    {
                        col = Color.Black;
                    }
                    else
                    {
                        col = fehlerFarbe;
                    }
                    tbMultiplikator.ForeColor = col;
                    if (!tbLaenge.Text.Equals("0"))
                    {
                        col = Color.Black;
                    }
                    else
                    {
                        col = fehlerFarbe;
                    }
                    tbLaenge.ForeColor = col;
                    if (!tbStdZeit.Text.Equals("0"))
                    {
                        col = Color.Black;
                    }
                    else
                    {
                        col = fehlerFarbe;
                    }
                    tbStdZeit.ForeColor = col;
                    if (!tbMaxZeit.Text.Equals("0"))
                    {
                        col = Color.Black;
                    }
                    else
                    {
                        col = fehlerFarbe;
                    }
                    tbMaxZeit.ForeColor = col;
                }
                else
                {
                    ((TextBox) sender).Text = "0";
                    ((TextBox) sender).SelectAll();
                }
                // The label is set for every class that reaches this point, including those with a
                // non-empty sender box and no record.
                setLMulText("Faktor: " + objText);
                // For class names containing "3", the factor is set to "1,2". When at least one
                // participant row is selected, the times are then derived from the runs of the
                // matching first-round class.
                if (objText.IndexOf("3") > -1)
                {
                    setLMulText("Faktor: " + objText);
                    setMultiplyText("1,2");
                    if (dgvTeilnehmer.SelectedRows.Count > 0) {
                        // Names starting with "A" read the A1 columns, names starting with "J"
                        // read the J1 columns, and all other names read O1, through names such as
                        // "Laufzeit_A1".
                        var disTry = objText.StartsWith("A") ? "A1" : (objText.StartsWith("J") ? "J1" : "O1");
                        // Acts as a falling ceiling of faults. It starts at 99, and each row that
                        // passes takes its fault count, so later rows count only with the same or
                        // fewer faults. Every row is scanned, not only the selected ones.
                        failuresA3 = 99;

                        foreach (DataGridViewRow row in dgvTeilnehmer.Rows)
                        {
                            try
                            {
                                // A null cell value, a missing column or text that does not
                                // convert raises an exception, which the empty catch turns into
                                // skipping that row.
                                var disq = row.Cells[$"Dis_{disTry}"].Value.ToString();
                                var verw =
                                    Convert.ToInt16(row.Cells[$"Verweigerungen_{disTry}"].Value.ToString());
                                // Faults are Fehler plus Verweigerungen: 2 and 1 give 3.
                                var fehl = Convert.ToInt16(row.Cells[$"Fehler_{disTry}"].Value.ToString()) +
                                           verw;

                                // Only rows whose Dis_ cell is empty and whose faults do not
                                // exceed the ceiling are used. Such a row lowers the ceiling even
                                // when its time is zero and changes no box.
                                if (disq.Equals("") && fehl <= failuresA3)
                                {

                                    var zeitString = row.Cells[$"Laufzeit_{disTry}"].Value.ToString();
                                    // The timing writes seconds.hundredths, e.g. "83.40"; it is
                                    // read as "0:83:40".
                                    zeitString = Regex.Replace(zeitString, @"^(\d+)[.,](\d+)$", "0:$1:$2");

                                    // The part before the first colon counts as minutes: "1:23:40"
                                    // gives 60 seconds.
                                    var minuten =
                                        (Convert.ToSingle(Regex.Replace(zeitString,
                                             @"(\d+):\d+:\d+", "$1,00")) * 60.0f);
                                    // The two remaining parts are joined with a comma, as seconds
                                    // and hundredths. "0:83:40" becomes "83,40", which reads as
                                    // 83.4 where the comma is the decimal separator.
                                    var zeit = Convert.ToSingle(Regex.Replace(zeitString,
                                                   @"\d+:(\d+):(\d+)", "$1,$2")) + minuten;

                                    // Both boxes are parsed again for every row, so a value set by
                                    // an earlier row feeds the comparison for the next.
                                    int tmpStdZeit = Convert.ToInt16(tbStdZeit.Text);
                                    float tmpMulti = Convert.ToSingle(tbMultiplikator.Text);
                                    // With a positive time, the times are rewritten when factor
                                    // times run time, truncated, is below the current standard
                                    // time, or when this row has fewer faults than the ceiling. A
                                    // standard time of 0 is always replaced.
                                    if (((zeit > 0.0f) &&
                                         ((int) ((double) tmpMulti * zeit) < tmpStdZeit ||
                                          fehl < failuresA3)) ||
                                        tmpStdZeit == 0)
                                    {
                                        // Truncated products: with a factor of 1.2 and a run of
                                        // 83.4 seconds, the standard time is 100 (100.08) and the
                                        // maximum time is 125 (1.5 × 83.4 = 125.1).
                                        setStdZeitText(((int) ((double) tmpMulti * zeit)).ToString());
                                        setMaxZeitText(((int) ((tmpMulti + .3) * zeit)).ToString());
                                    }

                                    // wert der Fehler merken
                                    failuresA3 = fehl;
                                }
                            }
                            catch (Exception)
                            {
                            }
                        }
                    }
                }
                else
                {
                    // For classes without a "3", the factor box is made editable.
                    tbMultiplikator.ReadOnly = false;
                }
            }
            else
            {
                // "---" makes the key-up and text-changed handlers leave the boxes alone and store
                // nothing.
                tbMultiplikator.Text = "---";
                tbLaenge.Text = "---";
                tbStdZeit.Text = "---";
                tbMaxZeit.Text = "---";
                tbMultiplikator.ForeColor = Color.Black;
                tbLaenge.ForeColor = Color.Black;
                tbStdZeit.ForeColor = Color.Black;
                tbMaxZeit.ForeColor = Color.Black;
            }
        }
    }
}
