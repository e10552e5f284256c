using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.Win32;
using TT_Display;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /* Das Programm, wie es startet: Form1 mit eigener Registry (Pfade) und einer Kopie der Startdatenbanken */
    public class Programm : Starterdatenbank
    {
        public static string RegistryOrdner = Path.Combine(Path.GetTempPath(), "ttd-registry-" + Guid.NewGuid());
        private const BindingFlags ALLE = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static;
        public Form1 form;

        /* Anfangswerte der statischen Werttyp-Felder von Form1, vor jedem Test */
        private static Dictionary<FieldInfo, object> anfangswerte = new Dictionary<FieldInfo, object>();

        static Programm()
        {
            foreach (FieldInfo f in typeof(Form1).GetFields(BindingFlags.NonPublic | BindingFlags.Static))
            {
                if (!f.IsLiteral && !f.IsInitOnly)
                {
                    anfangswerte[f] = f.FieldType.IsValueType ? f.GetValue(null) : null;
                }
            }
            Environment.SetEnvironmentVariable("MONO_REGISTRY_PATH", RegistryOrdner);
            // wie stubs/host-registry.sh: die (leere) Geraeteliste von Windows
            Directory.CreateDirectory(Path.Combine(RegistryOrdner, "LocalMachine", "system", "currentcontrolset", "enum"));
        }

        public Programm()
        {
            RegistryKey key = Registry.Users.CreateSubKey(@".DEFAULT\Software\TT-Display");
            key.SetValue("DB-Path", Ordner);
            key.SetValue("Backup-Path", Ordner);
            key.SetValue("Report-Path", Ordner);
            key.SetValue("Export-Path", Ordner);
            key.Close();
        }

        /* Jeder Test startet wie ein neuer Prozess: die statischen Felder von Form1 bekommen ihre Anfangswerte */
        public Form1 starten()
        {
            foreach (KeyValuePair<FieldInfo, object> anfangswert in anfangswerte)
            {
                anfangswert.Key.SetValue(null, anfangswert.Value);
            }
            form = new Form1();
            form.Show();
            Application.DoEvents();
            return form;
        }

        /* Neue leere Teamliste ueber den Dialog "neue leere Teamliste anlegen" */
        public void neueListe(string name, int anzahl, int ersteStartNr)
        {
            feld<Button>("btnWettkampf").PerformClick();
            feld<RadioButton>("rbTeamlistEmpty").Checked = true;
            feld<TextBox>("tbTeamlisteBez").Text = name;
            feld<NumericUpDown>("nudFirstStartNo").Value = ersteStartNr;
            feld<NumericUpDown>("nudTeamsCnt").Value = anzahl;
            feld<Button>("btnTeamlistNewSave").PerformClick();
        }

        /* Wettkampf starten (Ergebnisansicht), wie der Button im Teamlisten-Editor */
        public void wettkampfStarten()
        {
            feld<ToolStripButton>("tsBtnWkStart").PerformClick();
            Application.DoEvents();
        }

        /* Klick auf den Start-Button (btnRunning reagiert auf MouseDown), der gerade den Text zeigt */
        public void klick(string text)
        {
            Button btnRunning = feld<Button>("btnRunning");
            Xunit.Assert.Equal(text, btnRunning.Text);
            aufruf("btnRunning_MouseDown", btnRunning, new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0));
        }

        public T feld<T>(string name)
        {
            return (T)typeof(Form1).GetField(name, ALLE).GetValue(form);
        }

        public void setzeFeld(string name, object wert)
        {
            typeof(Form1).GetField(name, ALLE).SetValue(form, wert);
        }

        public object aufruf(string methode, params object[] argumente)
        {
            return typeof(Form1).GetMethod(methode, ALLE).Invoke(form, argumente);
        }

        /* Fuehrt die Aktion aus und beantwortet jeden modalen Dialog (MessageBox), den sie oeffnet; liefert ihre Anzahl */
        public static int mitDialog(DialogResult antwort, Action aktion)
        {
            int dialoge = 0;
            Timer timer = new Timer();
            timer.Interval = 100;
            timer.Tick += delegate
            {
                List<Form> offen = new List<Form>();
                foreach (Form f in Application.OpenForms)
                {
                    if (f.Modal)
                    {
                        offen.Add(f);
                    }
                }
                foreach (Form f in offen)
                {
                    dialoge++;
                    // OK wie mit Enter: Monos Dateidialog uebernimmt den Dateinamen nur ueber seinen Standard-Button
                    if (antwort == DialogResult.OK && f.AcceptButton != null)
                    {
                        f.AcceptButton.PerformClick();
                    }
                    else
                    {
                        f.DialogResult = antwort;
                    }
                }
            };
            timer.Start();
            try
            {
                aktion();
            }
            finally
            {
                timer.Stop();
                timer.Dispose();
            }
            return dialoge;
        }

        public override void Dispose()
        {
            if (form != null)
            {
                form.Close();
                form.Dispose();
            }
            base.Dispose();
        }
    }
}
