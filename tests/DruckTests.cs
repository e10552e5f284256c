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
        public List<string> seiten = new List<string>();
        private Func<string> report;

        public SeitenDruck(Func<string> report)
        {
            this.report = report;
        }

        public override Graphics OnStartPage(PrintDocument document, PrintPageEventArgs e)
        {
            seiten.Add(report());
            return Graphics.FromImage(new Bitmap(850, 1170));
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
            Assert.Contains("<txtpos-y>2700</txtpos-y><content>5</content>", seite);
            Assert.Contains("<txtpos-y>2700</txtpos-y><content>Starter 1</content>", seite);
            Assert.Contains("<txtpos-y>3900</txtpos-y><content>Hund 3</content>", seite);
        }

        [Fact]
        public void StartlisteMitSeitenwechsel()
        {
            SeitenDruck druck = startlisteDrucken(vorlage("startliste.rpc").Replace("r=40", "r=2"));
            Assert.Equal(2, druck.seiten.Count);
            Assert.Contains("<content>Seite 1 von 2</content>", druck.seiten[0]);
            Assert.Contains("<content>Starter 2</content>", druck.seiten[0]);
            Assert.DoesNotContain("Starter 3", druck.seiten[0]);
            Assert.Contains("<content>Seite 2 von 2</content>", druck.seiten[1]);
            Assert.Contains("<txtpos-y>2700</txtpos-y><content>Starter 3</content>", druck.seiten[1]);
        }

        [Fact]
        public void BarcodeEtiketten()
        {
            File.WriteAllText(Path.Combine(Ordner, "barcodes.rpc"), vorlage("barcodes.rpc"));
            starten();
            neueListe("Liste", 2, 7);
            feld<ToolStripMenuItem>("barcodesDruckenToolStripMenuItem").PerformClick();
            FormPrintBarcode etiketten = null;
            foreach (Form f in Application.OpenForms)
            {
                if (f is FormPrintBarcode)
                {
                    etiketten = (FormPrintBarcode)f;
                }
            }
            SeitenDruck druck = new SeitenDruck(delegate { return FormPrintBarcode.report; });
            FieldInfo prtDoc = typeof(FormPrintBarcode).GetField("prtDoc", BindingFlags.NonPublic | BindingFlags.Instance);
            ((PrintDocument)prtDoc.GetValue(etiketten)).PrintController = druck;
            Button btnPrint = (Button)typeof(FormPrintBarcode).GetField("btnPrint", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(etiketten);
            mitDialog(DialogResult.OK, delegate { btnPrint.PerformClick(); });
            string seite = Assert.Single(druck.seiten);
            Assert.Contains("<content>7</content>", seite);
            Assert.Contains("<content>*007*</content>", seite);
            Assert.Contains("<content>*008*</content>", seite);
            Assert.Equal("", FormPrintBarcode.report.Trim());
        }
    }
}
