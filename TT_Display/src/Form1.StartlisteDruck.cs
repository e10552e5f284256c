/*
 * Prints a start list by filling a text template with entrant rows and drawing it through a
 * PrintDocument. The click handler reads the template into one string, splits out its header,
 * entrant section and repeated row block, fetches the entrants for the chosen discipline and
 * group, and appends one resolved copy of the row block per entrant. setPositionsInReport shifts
 * the position markers in each copy by that row's offset. When a page fills, the buffer is stored
 * in the shared report field and Print is called. prtDoc_PrintPage then consumes report element by
 * element, drawing text, rectangles and lines until nothing is left.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.IO;
using System.Drawing;
using System.Drawing.Printing;
using System.Text.RegularExpressions;
using DBFramework;
using AgilityDbBib;

namespace TT_Display
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Does nothing unless the template file exists and the print dialog is confirmed. Each
        /// page is printed by its own Print call, with entrants in start-position order.
        /// </summary>
        private void tsBtnPrt_Click(object sender, EventArgs e)
        {
            string content;
            DataTable TDisplay = null;
            int page = 0;

            StreamReader sr;

            int index, counter;
            // x_smpl and counter are the horizontal and vertical offsets for the next row copy;
            // index counts the rows already placed on the current page.
            int x_smpl = 0;
            counter = 0; index = 0;

            string pathName = ReportPath + "\\startliste.rpc";

            int ir_smpl = 0, it_smpl = 0;
            int rowsPerPage = 0;

            if (System.IO.File.Exists(pathName))
            {
                FileStream fs = new FileStream(pathName, FileMode.Open);
                sr = new StreamReader(fs);
                bufReport = "";

                if (sr.Peek() != -1)
                {
                    do
                    {
                        // Lines are joined without line breaks, so the whole template becomes a
                        // single line. The later patterns rely on this, because '.' in them does
                        // not match a newline.
                        bufReport = bufReport + sr.ReadLine();
                    } while (sr.Peek() != -1);
                }
                sr.Close();
                fs.Close();

                prtDoc.PrinterSettings.PrintRange = PrintRange.SomePages;
                prtDoc.DefaultPageSettings.Margins = new Margins(10, 10, 10, 10);
                prtDoc.DefaultPageSettings.Landscape = false;

                prtDoc.PrinterSettings.MinimumPage = 1;
                // The dialog's page range is limited to page 1 only.
                prtDoc.PrinterSettings.MaximumPage = 1;
                prtDlg.Document = prtDoc;

                if (prtDlg.ShowDialog() == DialogResult.OK)
                {
                        string sDisziplin = cbDisziplin.Text + " " + cbGruppe.Text;
                        string header;
                        // The IndexOf check matters because Regex.Replace returns its whole input
                        // unchanged when the pattern does not match. Without it, header would
                        // become the entire template.
                        if (bufReport.IndexOf("<header>") > -1)
                            header = Regex.Replace(bufReport, ".*?<header>(.*?)</header>.*$", "$1");
                        else
                            header = "";

                        string teilnehmer;
                        if (bufReport.IndexOf("<agility>") > -1)
                            teilnehmer = Regex.Replace(bufReport, ".*?<agility>(.*?)</agility>.*$", "$1");
                        else
                            teilnehmer = "";

                        string footer;
                        if (bufReport.IndexOf("<footer>") > -1)
                            footer = Regex.Replace(bufReport, ".*?<footer>(.*?)</footer>.*$", "$1");

                        // Extracts the body of the first repeat element, which is the block copied
                        // once per entrant.
                        string repeat = Regex.Replace(teilnehmer, ".*?<repeat.*?>(.*?)</repeat>.*$", "$1");
                        if (!repeat.Equals(""))
                        {
                            // x must be the first attribute directly after "<repeat " and must be
                            // followed by whitespace. y may come later but also needs trailing
                            // whitespace. r takes everything up to the closing '>'. For "<repeat
                            // x=0 y=20 r=10>" this gives it_smpl 0, ir_smpl 20 and rowsPerPage 10.
                            it_smpl = Convert.ToInt32(Regex.Replace(teilnehmer, ".*?<repeat x=(\\d+)\\s.*?>.*$", "$1"));
                            ir_smpl = Convert.ToInt32(Regex.Replace(teilnehmer, ".*?<repeat.*?y=(\\d+)\\s.*?>.*$", "$1"));
                            rowsPerPage = Convert.ToInt32(Regex.Replace(teilnehmer, ".*?<repeat.*?r=(.*?)>.*$", "$1"));
                            // Keeps only the text before the repeat element, so the per-page
                            // prefix holds no row block.
                            teilnehmer = Regex.Replace(teilnehmer, "(.*?)<repeat.*$", "$1");
                            
                        }

                        bufReport =  header + teilnehmer ;

                        // $disziplin is replaced once per page, before any repeat copies are appended.
                        // Occurrences inside the repeat block therefore stay unreplaced.
                        bufReport = Regex.Replace(bufReport, @"\$disziplin", sDisziplin);

                        // The query is chosen by the first letter of the discipline, and S uses
                        // the same query as O. Rows come back ordered by StartPos.
                        if (cbDisziplin.Text.StartsWith("A")) TDisplay = TeilnehmerDisplay.getAllALaufTeilnehmerByGruppe(dbCon, cbDisziplin.Text, cbGruppe.Text, "StartPos", wkId);
                        if (cbDisziplin.Text.StartsWith("J")) TDisplay = TeilnehmerDisplay.getAllJumpingTeilnehmerByGruppe(dbCon, cbDisziplin.Text, cbGruppe.Text, "StartPos", wkId);
                        if (cbDisziplin.Text.StartsWith("O")) TDisplay = TeilnehmerDisplay.getAllOpenTeilnehmerByGruppe(dbCon, cbDisziplin.Text, cbGruppe.Text, "StartPos", wkId);
                        if (cbDisziplin.Text.StartsWith("S")) TDisplay = TeilnehmerDisplay.getAllOpenTeilnehmerByGruppe(dbCon, cbDisziplin.Text, cbGruppe.Text, "StartPos", wkId);

                        // For example, 25 entrants at 10 rows per page gives 24 / 10 + 1 = 3.
                        int pages = (TDisplay.Rows.Count - 1) / rowsPerPage + 1;

                        foreach (DataRow item in TDisplay.Rows)
                        {
                            content = item["HfVorname"].ToString() + " " + item["HfNachname"].ToString();
                            string hundname = item["hundName"].ToString();
                            string startNr = item["StartNr"].ToString();
                            // Appends a fresh row copy. Earlier copies are already resolved, so
                            // only the new copy still carries markers and placeholders for the
                            // replacements below.
                            bufReport = bufReport + repeat;
                            bufReport = Regex.Replace(bufReport, @"\+x", "+" + x_smpl);
                            // Resolves the new copy's y1/y2/x1/x2 markers using counter as the
                            // row's vertical offset.
                            bufReport = setPositionsInReport(bufReport, x_smpl, counter);
                            bufReport = Regex.Replace(bufReport, @"\$startnr", startNr);
                            bufReport = Regex.Replace(bufReport, @"\$hfname", content);
                            bufReport = Regex.Replace(bufReport, @"\$hdname", hundname);
                            // With y=20, rows on a page get vertical offsets 0, 20, 40 and so on.
                            x_smpl = it_smpl + x_smpl;
                            counter = ir_smpl + counter;
                            index = index + 1;
                            // Page break, unless this was the last entrant: the last page is printed
                            // below. Resetting counter and index makes the next page start again at
                            // the first row position.
                            if (index >= rowsPerPage && TDisplay.Rows.IndexOf(item) < TDisplay.Rows.Count - 1)
                            {
                                page = page + 1;
                                counter = 0;
                                index = 0;
                                prtDoc.DocumentName = "Startliste_" + sDisziplin + "_" + page;
                                // $pages must be replaced before $page, because the $page pattern
                                // also matches the start of $pages and would leave a stray "s".
                                bufReport = Regex.Replace(bufReport, @"\$pages", "" + pages);
                                bufReport = Regex.Replace(bufReport, @"\$page", "" + page);
                                // report is the field the page handler reads, so it has to be set
                                // before Print is called.
                                report = bufReport;
                                prtDoc.Print();
                                // The next page starts again from the unresolved prefix, with
                                // $disziplin filled in.
                                bufReport = header + teilnehmer;
                                bufReport = Regex.Replace(bufReport, @"\$disziplin", sDisziplin);
                            }
                      

                        }
                        // The final page is printed here whether or not the last entrant filled
                        // it. With 25 entrants at 10 rows per page, the loop prints pages 1 and 2
                        // and this prints page 3. With exactly 20 entrants, the loop prints only
                        // page 1 and this prints page 2.
                        int last = page + 1;
                        prtDoc.DocumentName = "Startliste_" + sDisziplin + "_" + (last);
                        bufReport = Regex.Replace(bufReport, @"\$pages", "" + pages);
                        bufReport = Regex.Replace(bufReport, @"\$page", "" + last);
                        report = bufReport;
                        prtDoc.DefaultPageSettings.PrinterSettings.Copies = prtDlg.PrinterSettings.Copies;
                        prtDoc.Print();
                    
                }
            }
        }

        /// <summary>
        /// Turns every "N+y1", "N+y2", "N+x1" and "N+x2" marker into a plain integer, then strips
        /// the padding that was added. Each loop rewrites the first remaining marker and repeats
        /// until none of that kind is left.
        /// </summary>
        private string setPositionsInReport(string bufReport, float xr, float yr)
        {
            if (Regex.Match(bufReport, "^.*?([0-9,]+)\\+y1.*$").Length > 0)
            {
                do
                {
                    // Worked example: with yr 20, "30+y1" becomes " 50 ". The number is read with
                    // Convert.ToSingle, so a comma is interpreted according to the current
                    // culture, and the sum is truncated to int.
                    int t = (int)(Convert.ToSingle(Regex.Replace(bufReport, "^.*?([0-9,]+)\\+y1.*$", "$1")) + yr);
                    // The space after "$1" stops the group reference from merging with the digits
                    // of t. Without it, "$1" followed by 50 would read as "$150".
                    bufReport = Regex.Replace(bufReport, "(^.*?)[0-9,]+\\+y1(.*$)", "$1 " + t + " $2");
                } while (Regex.Match(bufReport, "^.*?([0-9,]+)\\+y1.*$").Length > 0);
            }

            if (Regex.Match(bufReport, "^.*?([0-9,]+)\\+y2.*$").Length > 0)
            {
                do
                {
                    int t = (int)(Convert.ToSingle(Regex.Replace(bufReport, ".*?([0-9,]+)\\+y2.*$", "$1")) + yr);
                    bufReport = Regex.Replace(bufReport, "^(.*?)[0-9,]+\\+y2(.*$)", "$1 " + t + " $2");
                } while (Regex.Match(bufReport, "^.*?([0-9,]+)\\+y2.*$").Length > 0);
            }

            // The x1 and x2 markers are resolved with the same loop scheme as the y markers.
            if (Regex.Match(bufReport, "^.*?([0-9,]+)\\+x1.*$").Length > 0)
            {
                do
                {
                    int t = (int)(Convert.ToSingle(Regex.Replace(bufReport, "^.*?([0-9,]+)\\+x1.*$", "$1")) + yr);
                    bufReport = Regex.Replace(bufReport, "(^.*?)[0-9,]+\\+x1(.*$)", "$1 " + t + " $2");
                } while (Regex.Match(bufReport, "^.*?([0-9,]+)\\+x1.*$").Length > 0);
            }

            if (Regex.Match(bufReport, "^.*?([0-9,]+)\\+x2.*$").Length > 0)
            {
                do
                {
                    int t = (int)(Convert.ToSingle(Regex.Replace(bufReport, ".*?([0-9,]+)\\+x2.*$", "$1")) + yr);
                    bufReport = Regex.Replace(bufReport, "^(.*?)[0-9,]+\\+x2(.*$)", "$1 " + t + " $2");
                } while (Regex.Match(bufReport, "^.*?([0-9,]+)\\+x2.*$").Length > 0);
            }

            // Removes the padding only where a number is the whole content right after '>', so ">
            // 50 <" becomes ">50<". [^<]+ needs at least one character after the digits, which the
            // inserted trailing space provides.
            return Regex.Replace(bufReport, ">\\s+(\\d+)[^<]+<", ">$1<");
        }

        /// <summary>
        /// Draws one page from the report field. Each pass takes the first tag, draws or skips its
        /// element, and cuts it off the front of report, until only whitespace remains.
        /// HasMorePages is never set, so each Print call yields a single page. Card offsets set
        /// during a pass apply to every later element on the page.
        /// </summary>
        private void prtDoc_PrintPage(object sender, System.Drawing.Printing.PrintPageEventArgs e)
        {
            Boolean bPrintLandscape = true;
            int x_positionsoffset = 0;
            int y_positionsoffset = 0;
            string txt, tag;
            float txt_x;
            float txt_y;
            if (!report.Trim().Equals(""))
            {
                do
                {
                    // The first tag name in report picks the element to handle. Because handled
                    // elements are removed from the front, this walks the markup in order.
                    tag = Regex.Replace(report, ".*?<(.*?)>.*$", "$1");

                    if (tag.Equals("card"))
                    {
                        if (Regex.Replace(report, ".*?<cardinpage>(\\d)</cardinpage>.*$", "$1").Equals("2"))
                        {
                            if (prtDoc.DefaultPageSettings.Landscape == false)
                            {

                                // A card marked as page 2 in portrait shifts all later elements
                                // down by 149 template units.
                                y_positionsoffset = 149;


                            }
                        }
                        if (Regex.Replace(report, ".*?<cardinpage>(\\d)</cardinpage>.*$", "$1").Equals("2"))
                        {
                            // bPrintLandscape is always true, so this horizontal shift happens
                            // only in landscape.
                            if (prtDoc.DefaultPageSettings.Landscape == bPrintLandscape)
                            {

                                x_positionsoffset = 149;


                            }
                        }


                        // Doppelseite? Karte ist rechte Seite des Dokuments

                        report = Regex.Replace(report, ".*?<card>.*?</cardinpage>(.*$)", "$1");
                        // Removes only the first closing card tag. The card's contents stay in
                        // report and are handled as the following elements.
                        report = Regex.Replace(report, "(.*?)</card>(.*$)", "$1$2");

                    }

                    if (tag.Equals("text"))
                    {
                        Font font = new Font(this.Font.FontFamily.ToString(), 10, FontStyle.Regular);

                        string text = Regex.Replace(report, ".*?<text>(.*?)</text>.*$", "$1");

                        if (text.IndexOf("<font>") > -1)
                        {
                            string fontfamily;
                            if (text.IndexOf("<font-family>") > -1)
                                fontfamily = Regex.Replace(report, ".*?<font-family>(.*?)</font-family>.*$", "$1");
                            else
                                fontfamily = this.Font.FontFamily.ToString();

                            // An empty font-family falls back to the form's font family.
                            string ff = (fontfamily.Equals("")) ? this.Font.FontFamily.ToString() : fontfamily;
                            string fonttyp = Regex.Replace(report, ".*?<font-style>(.*?)</font-style>.*$", "$1");
                            float fontsize = Convert.ToSingle(Regex.Replace(report, ".*?<font-size>(.*?)</font-size>.*$", "$1"));
                            // Any style other than "Regular" or empty becomes Bold; no other style
                            // is produced.
                            FontStyle fstyle = ((!fonttyp.Equals("Regular")) && (!fonttyp.Equals(""))) ? FontStyle.Bold : FontStyle.Regular;
                            font = new Font(ff, fontsize, fstyle);
                        }

                        float off_width = 0;

                        // Align Right Off
                        StringFormat txtAlign = new StringFormat();
                        txtAlign.Alignment = StringAlignment.Near;
                        if (text.IndexOf("align") > -1)
                        {

                            // The pattern skips one character before the digits. The value,
                            // divided by the inch field, becomes the box width, and the text is
                            // right-aligned inside that box.
                            float altoffx = Convert.ToSingle(Regex.Replace(report, ".*?<align>.(\\d+)</align>.*$", "$1"));
                            off_width = altoffx / inch;
                            txtAlign.Alignment = StringAlignment.Far;
                        }

                        // Template coordinates plus any card offset are divided by the inch field
                        // and added to the margin origin.
                        double mtxtdbl = ((Convert.ToSingle(Regex.Replace(report, ".*?<txtpos-x>(.*?)</txtpos-x>.*$", "$1")) + (x_positionsoffset)) / inch);
                        txt_x = e.MarginBounds.X + (float)mtxtdbl;
                        double mtxtdbl2 = ((Convert.ToSingle(Regex.Replace(report, ".*?<txtpos-y>(.*?)</txtpos-y>.*$", "$1")) + (y_positionsoffset)) / inch);
                        txt_y = e.MarginBounds.Y + (float)mtxtdbl2;

                        float off_height = 0;
                        float offd;
                        float alignWidth = off_width;

                        // Without alignment, the box reaches from the text to a fixed right edge
                        // of 200 / inch and down to 287 / inch.
                        if (off_width > 0)
                            offd = off_width;
                        else
                            offd = (float)(200.0 / inch - txt_x);

                        off_width = offd;

                        off_height = (float)(287.0 / inch - txt_y);
                        // In landscape, the width and height limits are swapped against the x and
                        // y positions.
                        if (prtDoc.DefaultPageSettings.Landscape == bPrintLandscape)
                        {

                            if (alignWidth > 0)
                                off_height = alignWidth;
                            else
                                off_height = (float)(287.0 / inch - txt_x);


                            off_width = (float)(200.0 / inch - txt_y);


                        }


                        txt = Regex.Replace(report, ".*?<content>(.*?)</content>.*$", "$1").Trim();



                        // Runs of two or more whitespace characters are deleted, not collapsed, so
                        // template indentation disappears while single spaces stay. <CRLF> then
                        // becomes a real line break.
                        txt = Regex.Replace(txt, "\\s\\s+", "");
                        txt = Regex.Replace(txt, "<CRLF>", "\r\n");


                        // Cuts this text element off report so the next pass sees the following
                        // tag.
                        report = Regex.Replace(report, "<text>.*?</text>(.*$)", "$1");
                        RectangleF rf = new RectangleF(txt_x, txt_y, off_width, off_height);
                        e.Graphics.DrawString(txt, font, System.Drawing.Brushes.Black, rf, txtAlign);
                        font.Dispose();
                        txtAlign.Dispose();
                    }

                    if (tag.Equals("rectangle"))
                    {
                        string rt = Regex.Replace(report, ".*?<rectangle>(.*?)</rectangle>.*$", "$1");
                        Color penColor = Color.Black;
                        if (rt.IndexOf("<pencolor>") > -1)
                            penColor = ColorTranslator.FromHtml(Regex.Replace(rt, ".*?<pencolor>(.*?)</pencolor>.*$", "$1"));

                        int iRtPenWidth;
                        if (rt.IndexOf("<penwidth>") > -1)
                            iRtPenWidth = Convert.ToInt32(Regex.Replace(report, ".*?<penwidth>(.*?)</penwidth>.*$", "$1"));
                        else
                            iRtPenWidth = 1;

                        Pen stiftFarbe = new Pen(penColor, iRtPenWidth);

                        double mrt_xdbl = ((Convert.ToSingle(Regex.Replace(report, ".*?<rtpos-x>(.*?)</rtpos-x>.*$", "$1")) + (x_positionsoffset)));
                        float rt_x = (float)(mrt_xdbl / inch);
                        double mrt_ydbl = ((Convert.ToSingle(Regex.Replace(report, ".*?<rtpos-y>(.*?)</rtpos-y>.*$", "$1")) + (y_positionsoffset)));
                        float rt_y = (float)(mrt_ydbl / inch);

                        double rt_wdbl = Convert.ToSingle(Regex.Replace(report, ".*?<rtwidth>(.*?)</rtwidth>.*$", "$1"));
                        float rt_width = (float)(rt_wdbl / inch);
                        double rt_hdbl = Convert.ToSingle(Regex.Replace(report, ".*?<rtheight>(.*?)</rtheight>.*$", "$1"));
                        float rt_height = (float)(rt_hdbl / inch);

                        int iRtX, iRtY;
                        // Scaled positions are truncated to whole units before they are added to
                        // the margin.
                        iRtX = e.MarginBounds.X + (int)rt_x;
                        iRtY = e.MarginBounds.Y + (int)rt_y;
                        report = Regex.Replace(report, "<rectangle>.*?</rectangle>(.*$)", "$1");
                        e.Graphics.DrawRectangle(stiftFarbe, iRtX, iRtY, (int)rt_width, (int)rt_height);
                        stiftFarbe.Dispose();
                    }

                    if (tag.Equals("line"))
                    {
                        Pen stiftFarbe = new Pen(Color.Black, 1);


                        string line = Regex.Replace(report, ".*?<line>(.*?)</line>.*$", "$1");
                        if (line.IndexOf("<pen>") > -1)
                        {
                            Color penColor = Color.Black;
                            if (line.IndexOf("<pencolor>") > -1)
                                penColor = ColorTranslator.FromHtml(Regex.Replace(line, ".*?<pencolor>(.*?)</pencolor>.*$", "$1"));
                            float lineWidth;
                            if (line.IndexOf("<penwidth>") > -1)
                                lineWidth = Convert.ToSingle(Regex.Replace(report, ".*?<penwidth>(.*?)</penwidth>.*$", "$1"));
                            else
                                lineWidth = 1;

                            stiftFarbe.Dispose();
                            stiftFarbe = new Pen(penColor, lineWidth);


                        }

                        // poss-x and poss-y give the start point, pose-x and pose-y the end point.
                        // They use the same card offset and inch scaling as text.
                        double mp1_xdbl = ((Convert.ToSingle(Regex.Replace(report, ".*?<poss-x>(.*?)</poss-x>.*$", "$1")) + (x_positionsoffset)));
                        float p1_x = (float)(mp1_xdbl / inch);
                        float p_x = e.MarginBounds.X + p1_x;

                        double mp1_ydbl = ((Convert.ToSingle(Regex.Replace(report, ".*?<poss-y>(.*?)</poss-y>.*$", "$1")) + (y_positionsoffset)));
                        float p1_y = (float)(mp1_ydbl / inch);
                        float p_y = e.MarginBounds.Y + p1_y;

                        double mp2_xdbl = ((Convert.ToSingle(Regex.Replace(report, ".*?<pose-x>(.*?)</pose-x>.*$", "$1")) + (x_positionsoffset)));
                        float p2_x = (float)(mp2_xdbl / inch);
                        float pe_x = e.MarginBounds.X + p2_x;

                        double mp2_ydbl = ((Convert.ToSingle(Regex.Replace(report, ".*?<pose-y>(.*?)</pose-y>.*$", "$1")) + (y_positionsoffset)));
                        float p2_y = (float)(mp2_ydbl / inch);
                        float pe_y = e.MarginBounds.Y + p2_y;


                        Point lineStart = new Point((int)p_x, (int)p_y);
                        Point lineEnd = new Point((int)pe_x, (int)pe_y);
                        report = Regex.Replace(report, "<line>.*?</line>(.*$)", "$1");
                        e.Graphics.DrawLine(stiftFarbe, lineStart, lineEnd);
                        stiftFarbe.Dispose();
                    }

                    if (tag.Equals("img"))
                    {
                        // Image elements are removed without being drawn.
                        report = Regex.Replace(report, "<img>.*?</img>(.*$)", "$1");
                    }

                    // Any other element is skipped up to the end of its tag.
                    if (!tag.Equals("card") && !tag.Equals("text") && !tag.Equals("rectangle") && !tag.Equals("line") && !tag.Equals("img"))
                    {
                        // Cutting past the first '>' shrinks report on every pass, so the loop
                        // always advances. A report with no '>' left is emptied.
                        int tagEnde = report.IndexOf('>');
                        report = tagEnde > -1 ? report.Substring(tagEnde + 1) : "";
                    }

                } while (!report.Trim().Equals(""));
            }



        } //Print
    }
}
