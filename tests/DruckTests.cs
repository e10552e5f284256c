/*
 * Prints the start list and the barcode labels into bitmaps through SeitenDruck, a PrintController
 * that also records the form's report text at the start of each page. A report template from the
 * output's report folder is written into Ordner under the name the test program reads, and the
 * print button is then clicked inside mitDialog with DialogResult.OK. After printing, the report
 * text must be empty, which shows that PrintPage went through all of it. The recorded page texts
 * are then searched for the expected content tags and positions.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using TT_Display;
using Xunit;

namespace Tests
{
    /* Druckt in Bilder statt auf den Drucker und merkt sich je Seite den Report, den PrintPage abarbeitet */
    public class SeitenDruck : PrintController
    {
        /// <summary>
        /// seiten and bilder grow together, one entry per page, so index i of both lists belongs to
        /// page i + 1.
        /// </summary>
        public List<string> seiten = new List<string>();
        public List<Bitmap> bilder = new List<Bitmap>();
        private Func<string> report;

        public SeitenDruck(Func<string> report)
        {
            this.report = report;
        }

        public override Graphics OnStartPage(PrintDocument document, PrintPageEventArgs e)
        {
            // The report is read before PrintPage draws the page, so each entry holds the text
            // present when that page started.
            seiten.Add(report());
            // Each page gets a new 850 × 1170 bitmap whose pixels start fully transparent, so
            // drawn output shows up in the alpha channel.
            bilder.Add(new Bitmap(850, 1170));
            return Graphics.FromImage(bilder[bilder.Count - 1]);
        }
    }

    public class DruckTests : Programm
    {
        private string vorlage(string name)
        {
            return File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "report", name));
        }

        private SeitenDruck startlisteDrucken(string startliste)
        {
            // The template is written before starten, under the name startliste.rpc.
            File.WriteAllText(Path.Combine(Ordner, "startliste.rpc"), startliste);
            starten();
            neueListe("Liste", 3, 5);
            wettkampfStarten();
            SeitenDruck druck = new SeitenDruck(delegate { return feld<string>("report"); });
            feld<PrintDocument>("prtDoc").PrintController = druck;
            mitDialog(DialogResult.OK, delegate { feld<ToolStripButton>("tsBtnPrt").PerformClick(); });
            // jede Seite wurde ganz abgearbeitet
            Assert.Equal("", feld<string>("report").Trim());
            return druck;
        }

        [Fact]
        public void StartlisteEineZeileJeStarter()
        {
            SeitenDruck druck = startlisteDrucken(vorlage("startliste.rpc"));
            string seite = Assert.Single(druck.seiten);
            Assert.Contains("<content>Startliste A1 Small</content>", seite);
            Assert.Contains("<content>Seite 1 von 1</content>", seite);
            // The first starter's line is at txtpos-y 27, and the third starter's dog is at 39.
            Assert.Contains("<txtpos-y>27</txtpos-y><content>5</content>", seite);
            Assert.Contains("<txtpos-y>27</txtpos-y><content>Starter 1</content>", seite);
            Assert.Contains("<txtpos-y>39</txtpos-y><content>Hund 3</content>", seite);
            // die Zeile des ersten Starters (27 mm unter dem Rand) ist gedruckt
            int dunkel = 0;
            // Counts pixels with alpha above 128 in the band x 40–399, y 110–134 of the first
            // page; more than 50 such pixels count as a drawn first row.
            for (int x = 40; x < 400; x++)
            {
                for (int y = 110; y < 135; y++)
                {
                    dunkel += druck.bilder[0].GetPixel(x, y).A > 128 ? 1 : 0;
                }
            }
            Assert.True(dunkel > 50, dunkel + " dunkle Pixel");
        }

        [Fact]
        public void StartlisteMitSeitenwechsel()
        {
            // With r=2 instead of r=40, the three starters split across two pages, two then one;
            // page 2 repeats the title and page count, and starter 3 starts there at y 27.
            SeitenDruck druck = startlisteDrucken(vorlage("startliste.rpc").Replace("r=40", "r=2"));
            Assert.Equal(2, druck.seiten.Count);
            Assert.Contains("<content>Seite 1 von 2</content>", druck.seiten[0]);
            Assert.Contains("<content>Starter 2</content>", druck.seiten[0]);
            Assert.DoesNotContain("Starter 3", druck.seiten[0]);
            Assert.Contains("<content>Seite 2 von 2</content>", druck.seiten[1]);
            Assert.Contains("<txtpos-y>27</txtpos-y><content>Starter 3</content>", druck.seiten[1]);
            Assert.Contains("<content>Startliste A1 Small</content>", druck.seiten[1]);
        }

        [Fact]
        public void StartlisteVolleLetzteSeiteUndUnbekannteElemente()
        {
            // With r=3 the three starters fill the page exactly and no second page follows, and an
            // unknown logo element in the header does not stop printing.
            SeitenDruck druck = startlisteDrucken(vorlage("startliste.rpc").Replace("r=40", "r=3").Replace("</header>", "<logo>TT</logo></header>"));
            Assert.Contains("<content>Seite 1 von 1</content>", Assert.Single(druck.seiten));
        }

        private string etikettenDrucken(string startnummern, string zeile = "1", string spalte = "1")
        {
            // The menu item opens FormPrintBarcode, which is then found among the open forms.
            feld<ToolStripMenuItem>("barcodesDruckenToolStripMenuItem").PerformClick();
            FormPrintBarcode etiketten = null;
            foreach (Form f in Application.OpenForms)
            {
                if (f is FormPrintBarcode)
                {
                    etiketten = (FormPrintBarcode)f;
                }
            }
            // The start-number box is public, while the row box, the column box, the print
            // document and the print button are private fields of the form and are reached through
            // reflection.
            etiketten.tbFromTo.Text = startnummern;
            ((TextBox)typeof(FormPrintBarcode).GetField("mTbLine", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(etiketten)).Text = zeile;
            ((TextBox)typeof(FormPrintBarcode).GetField("mTbCol", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(etiketten)).Text = spalte;
            SeitenDruck druck = new SeitenDruck(delegate { return FormPrintBarcode.report; });
            FieldInfo prtDoc = typeof(FormPrintBarcode).GetField("prtDoc", BindingFlags.NonPublic | BindingFlags.Instance);
            ((PrintDocument)prtDoc.GetValue(etiketten)).PrintController = druck;
            Button btnPrint = (Button)typeof(FormPrintBarcode).GetField("btnPrint", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(etiketten);
            mitDialog(DialogResult.OK, delegate { btnPrint.PerformClick(); });
            etiketten.Close();
            // FormPrintBarcode.report is static, so it can still be checked after the form is
            // closed.
            Assert.Equal("", FormPrintBarcode.report.Trim());
            return Assert.Single(druck.seiten);
        }

        [Fact]
        public void BarcodeEtikettenFuerBereichUndEinzelnummern()
        {
            File.WriteAllText(Path.Combine(Ordner, "barcodes.rpc"), vorlage("barcodes.rpc"));
            starten();
            neueListe("Liste", 4, 1);
            // The range "2 - 3" with spaces prints 2 and 3; the barcode content is the start
            // number padded to three digits between asterisks, as in "*002*".
            string seite = etikettenDrucken("2 - 3");
            Assert.Contains("<content>2</content>", seite);
            Assert.Contains("<content>*002*</content>", seite);
            Assert.Contains("<content>*003*</content>", seite);
            Assert.DoesNotContain("*001*", seite);
            Assert.DoesNotContain("*004*", seite);

            // Semicolons list single numbers, here only 1 and 3.
            seite = etikettenDrucken("1;3");
            Assert.Contains("<content>*001*</content>", seite);
            Assert.Contains("<content>*003*</content>", seite);
            Assert.DoesNotContain("*002*", seite);
            Assert.DoesNotContain("*004*", seite);

            seite = etikettenDrucken("3");
            Assert.Contains("<content>*003*</content>", seite);
            Assert.DoesNotContain("*001*", seite);

            // A range that goes past the last start number still prints 4 and leaves out 1,
            // without failing.
            seite = etikettenDrucken("2-10");
            Assert.Contains("<content>*004*</content>", seite);
            Assert.DoesNotContain("*001*", seite);

            // ein angebrochener Bogen: die zwei Etiketten fuellen ihn ab Zeile 9, Spalte 3
            seite = etikettenDrucken("1;2", "9", "3");
            // The first label lands at txtpos-x 90 and txtpos-y 250.
            Assert.Contains("<txtpos-x>90</txtpos-x><txtpos-y>250</txtpos-y><font><font-size>14</font-size><font-style>Bold</font-style></font><content>1</content>", seite);
        }
    }
}
