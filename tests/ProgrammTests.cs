/*
 * Starts the main form through the Programm base and checks how it starts up: which panels show
 * after start and after the navigation buttons, the ten-starter limit without a licence, and how
 * stored settings preload the form. Each test calls starten first, so the static fields of Form1
 * are reset and the form reads the copied databases and registry paths of its own test.
 */
using System;
using System.Windows.Forms;
using AgilityDbBib;
using Xunit;

namespace Tests
{
    public class ProgrammTests : Programm
    {
        [Fact]
        public void StartZeigtTitelUndNavigationWechseltAnsichten()
        {
            starten();
            Assert.True(feld<Panel>("panelMainTitle").Visible);
            Assert.False(feld<Panel>("panelMainBasis").Visible);
            // The version type reads "Demo", and the version number must equal the assembly
            // version of the Form1 assembly.
            Assert.Equal("Demo", feld<Label>("lVersionTyp").Text);
            Assert.Equal(feld<Label>("lVersionNo").Text, typeof(TT_Display.Form1).Assembly.GetName().Version.ToString());

            feld<Button>("btnWettkampf").PerformClick();
            Assert.True(feld<Panel>("panelTeamlistAuswahl").Visible);
            Assert.True(feld<Panel>("panelEditTeamliste").Visible);
            Assert.False(feld<Panel>("panelMainTitle").Visible);

            feld<Button>("btnHome").PerformClick();
            Assert.True(feld<Panel>("panelMainTitle").Visible);
            Assert.False(feld<Panel>("panelTeamlistAuswahl").Visible);
        }

        [Fact]
        public void OhneLizenzHoechstensZehnStarter()
        {
            starten();
            Assert.Equal(10, aufruf("getMaxCount"));
            feld<Button>("btnWettkampf").PerformClick();
            feld<RadioButton>("rbTeamlistEmpty").Checked = true;
            NumericUpDown anzahl = feld<NumericUpDown>("nudTeamsCnt");
            anzahl.Value = 10;
            Assert.True(feld<Button>("btnTeamlistNewSave").Enabled);
            // Raising the count to 11 opens exactly one message box, which mitDialog confirms; the
            // control then falls back to 10 and saving is disabled.
            Assert.Equal(1, mitDialog(DialogResult.OK, delegate { anzahl.Value = 11; }));
            Assert.Equal(10, anzahl.Value);
            Assert.False(feld<Button>("btnTeamlistNewSave").Enabled);
        }

        [Fact]
        public void AutoLadenUndWettkampfAusGespeichertenSettings()
        {
            // The settings are written before starten, so the new form reads them while it is
            // built; with these values it starts with auto-load checked and competition 7.
            Settings.getNeueSettings(dbCon, 7, 1, "A1", "Small", 0, 1).syncMitDB(dbCon);
            starten();
            Assert.True(feld<CheckBox>("cbTeamlistAutoLoad").Checked);
            Assert.Equal(7, feld<int>("wkId"));
            // Unchecking the box updates the form's flag and writes 0 to the stored auto-load
            // value at once.
            feld<CheckBox>("cbTeamlistAutoLoad").Checked = false;
            Assert.False(feld<bool>("autoLoad"));
            Assert.Equal(0, Settings.getSettings(dbCon).getAutoLoadAttr().intValue());
        }
    }
}
