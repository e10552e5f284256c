/*
 * Sets up the main timing window: the constructor finds the data directories through the registry,
 * opens two SQLite-backed database connections, resets shared buffers and device arrays, and
 * restores the last saved competition and auto-load choice. If the registry key or the main
 * database file is missing, a path configuration dialog runs before any path is read. Most state
 * lives in static fields, so every Form1 instance in the process shares it and only some of it is
 * reset per construction. The designer fields are declared without initializers, so the
 * constructor touches controls only after InitializeComponent has run. CloseInterfaces closes both
 * serial ports if open and disposes the designer container.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;

using System.Data.SQLite;
using System.Threading;
using System.IO.Ports;

using DBFramework;





using System.Drawing.Printing;
using System.IO;
using System.Reflection;
using Microsoft.Win32;
using AgilityDbBib;

namespace TT_Display
{
    public partial class Form1 : Form
    {
        private string[] zubSerNo;

        /// <summary>
        /// Parallel arrays: index i in zubVoltage, zubLow, zubEmpty and zubAdr describes the same
        /// unit. The constructor gives each array two slots, so the only valid indices are 0 and 1.
        /// </summary>
        private int[] zubVoltage;
        private bool[] zubLow;
        private bool[] zubEmpty;
        private int[] zubAdr;

        private string[] lsSerNo;

        /// <summary>
        /// Same layout as the zub arrays: lsVoltage, lsLow, lsEmpty and lsAdr share an index per
        /// unit and are allocated with two slots each, indices 0 and 1.
        /// </summary>
        private int[] lsVoltage;
        private bool[] lsLow;
        private bool[] lsEmpty;
        private int[] lsAdr;

        /// <summary>
        /// Allocated in the constructor with ten slots each, so indices run from 0 to 9; any index
        /// of 10 or more throws IndexOutOfRangeException.
        /// </summary>
        private int[] msec_array;
        private int[] sec_array;
        private int[] min_array;

        /// <summary>
        /// Static fields are shared by every Form1 instance and live for the whole process, so a
        /// value left by one window is still there when another is created unless the constructor
        /// resets it.
        /// </summary>
        private static int startNoSorted;

        /// <summary>
        /// Filled in the constructor from the executing assembly's version and shown in lVersionNo.
        /// </summary>
        private static string version;

        private static string VID;
        private static string PID;
        private static string VID1;
        private static string PID1;

        private static string rxBt;
        private static string rxBufBt;

        /// <summary>
        /// rxBuf is reset to an empty string in the constructor; txBuf is not, so it starts as null
        /// on first use of the type.
        /// </summary>
        private static string rxBuf;
        private static string txBuf;

        private string[] fields;

        /// <summary>
        /// Only lcdLine0 and lcdLine1 are reset to empty strings by the constructor; the other lcd
        /// lines keep their previous static value, or null if never set.
        /// </summary>
        private static string lcdLine0;
        private static string lcdLine1;
        private static string lcdLine2;
        private static string lcdLine3;
        private static string lcdLine3_1;
        private static string lcdLine3_2;
        private static string lcdLine3_3;
        private static string lcdLine4;
        private static string serDebug;
        private static string wertBuf;
        private static string startNrChanged;
        private static string lastHistorieLine;
        private static string objText;
        private static string colName;
        private static string timeCellEdit;

        private static string report;
        private static string bufReport;

        private static string capImportName;

        private static string exportFileName;
        private static string laenge;
        private static string stdZeit;
        private static string maxZeit;
        private static string multiply;

        private static DateTime startTime;
        private static DateTime stopTime;

        private static ValueType date;
        private static string datum;

        /// <summary>
        /// wkId is overwritten from the stored Settings when they exist; otherwise it keeps its
        /// current static value, which is 0 for the first instance.
        /// </summary>
        private static int veranstalterId;
        private static int turnierId;
        private static int wkId;

        private static int ls1CntRx, ls1CntTx, ls2CntRx, ls2CntTx;
        private static int basisLowCnt, ls1LowCnt, ls2LowCnt;

        /// <summary>
        /// Initializers on static fields run once when the type is first used, not on each
        /// constructor call, so a second Form1 does not restore these starting values.
        /// </summary>
        private static int init = 0;
        private static int running = 0;
        private static int modus;
        private static int turnierArtId;

        private static int hour, min, sec, msec, msecCnt;
        private static int searchCnt;

        private static int channel;

        private static int lsNo, lsId1, lsId2, lsCnt1, lsCnt2;
        private static int lsAdrHighest;

        private static int loadBasis, loadLS1, loadLS2;

        private static int lfdNo, startNo, verweigerungen, fehler;
        private static int rowIndex;

        private static int failuresA3, timeA3;

        private static int posInRun;

        private static float voltage, voltageBasis, voltageLs1, voltageLs2;

        private static uint vBuf;

        private static bool fromMenu = false;
        private static bool initialised = false;

        private static bool keyReceived = false;
        private static bool bereitReceived = false;
        private static bool received = false;

        private static bool powerOn = false;

        private static bool txtChanged = false;

        private static bool simulation = false;
        private static bool bereit = true, manuell = false, abbruch = false, testmodus = false, rejustage = false, basisLow, ls1Low, ls2Low, basisEmpty, ls1Empty, ls2Empty, disqual;
        private static bool portFound = false;
        /// <summary>
        /// autoLoad starts as false and is replaced by the stored Settings value in the
        /// constructor; the result is mirrored into cbTeamlistAutoLoad.
        /// </summary>
        private static bool autoLoad = false, load = false;
        private static bool panVis = false;
        private static bool cellAsTextBox = false;
        private static bool showFolderDlg = false;
        private static bool capImport = false;

        private static bool firstRun = false;

        private static bool barcodeActive = false;
        private static bool scanned = false;

        /// <summary>
        /// The four path fields come from the registry values DB-Path, Backup-Path, Report-Path and
        /// Export-Path. DBPath is the directory joined with a backslash to both database file
        /// names.
        /// </summary>
        private static string DBPath;
        private static string ReportPath;
        private static string BackupPath;
        private static string ExportPath;

        private static float inch = 0.254f;

        /// <summary>
        /// Both values are captured once when the type initializes, so they hold the moment the
        /// class was first used, not the current time when read later.
        /// </summary>
        private static DateTime now = DateTime.Now;
        private static DateTime today = DateTime.Today;

        private FormImport importDlg;
        /// <summary>
        /// Connection to tt-display-agility.db in DBPath; it is public, so code outside the form
        /// can reach it. The constructor also reads Settings through it.
        /// </summary>
        public DBConnect dbCon;
        /// <summary>
        /// Second connection, to TimeTracker.sqlite in the same DBPath directory.
        /// </summary>
        public DBConnect dbConTT;

        private System.Windows.Forms.BindingSource bs = new System.Windows.Forms.BindingSource();

        private System.Collections.ArrayList portNames = new ArrayList();
        private System.Collections.ArrayList btPortNames = new ArrayList();

        private DataTable dtScan = new DataTable();

        private System.Windows.Forms.MenuStrip menuStrip;
        private System.Windows.Forms.ToolStripMenuItem konfigurationToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem PathToolStripMenuItem;
        private System.Windows.Forms.Panel panelMainBasis;
        private System.Windows.Forms.Panel panelNavigation;
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.StatusStrip statusBar;
        private System.Windows.Forms.ToolStripStatusLabel statusBarL1;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel2;
        private System.Windows.Forms.Panel panelMainTitle;
        private System.Windows.Forms.Panel panelDisplayHg;
        private System.Windows.Forms.Panel panelDisplay;
        private System.Windows.Forms.Label LCD1;
        private System.Windows.Forms.Label LCD2;
        private System.Windows.Forms.Label LCD3;
        private System.Windows.Forms.Label LCD4;
        private System.Windows.Forms.Label LCD4_1;
        private System.Windows.Forms.Label LCD4_2;
        private System.Windows.Forms.Label LCD4_3;
        private System.Windows.Forms.Label label51;
        private System.Windows.Forms.Panel pAkkuLS1;
        private System.Windows.Forms.Panel pAkkuLS2;
        private System.Windows.Forms.ProgressBar akkuLS1;
        private System.Windows.Forms.ProgressBar akkuLS2;
        private System.Windows.Forms.Label label50;
        private System.Windows.Forms.Timer timer2;
        private System.Windows.Forms.GroupBox gbRunThsHistorie;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripLabel toolStripLabel3;
        private System.Windows.Forms.Button btnWettkampf;
        private System.Windows.Forms.Button btnHome;
        private System.Windows.Forms.Panel pKeyboard;
        private System.Windows.Forms.Panel ls2LED;
        private System.Windows.Forms.Panel ls1LED;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Panel panelKeyboard;
        private System.Windows.Forms.Button button12;
        private System.Windows.Forms.Button button11;
        private System.Windows.Forms.Button button10;
        private System.Windows.Forms.Button button9;
        private System.Windows.Forms.Button button8;
        private System.Windows.Forms.Button button7;
        private System.Windows.Forms.Button button6;
        private System.Windows.Forms.Button button5;
        private System.Windows.Forms.Button button4;
        private System.Windows.Forms.Button button3;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Panel pAkkuBasis;
        private System.Windows.Forms.ProgressBar akkuBasis;
        private System.Windows.Forms.Label lBasis;
        private System.Windows.Forms.Label lLs2;
        private System.Windows.Forms.Label lLs1;
        private System.Windows.Forms.RichTextBox rtHistorie;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.Button btnRunning;
        private System.Windows.Forms.Button btnDis;
        private System.Windows.Forms.SaveFileDialog sFileDlg;
        private System.Windows.Forms.DataGridView dgvTeilnehmer;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.ComboBox cbGruppe;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox cbDisziplin;
        private System.Windows.Forms.GroupBox gbTeilnehmerliste;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.Panel panelTeamlistAuswahl;
        private System.Windows.Forms.GroupBox gbTeamlistLoadDesc;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.Label label25;
        private System.Windows.Forms.GroupBox gbTeamlistImportDesc;
        private System.Windows.Forms.GroupBox gbTeamlistEmptyDesc;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.GroupBox gbTeamlistAuswahl;
        private System.Windows.Forms.CheckBox cbTeamlistAutoLoad;
        private System.Windows.Forms.RadioButton rbTeamlistLoad;
        private System.Windows.Forms.RadioButton rbTeamlistImport;
        private System.Windows.Forms.RadioButton rbTeamlistEmpty;
        private System.Windows.Forms.GroupBox gbTeamlistLoad;
        private System.Windows.Forms.ComboBox cbTeamlistauswahl;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.GroupBox gbTeamlistEmpty;
        private System.Windows.Forms.Button btnTeamlistNewCancel;
        private System.Windows.Forms.Button btnTeamlistNewSave;
        private System.Windows.Forms.NumericUpDown nudFirstStartNo;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.NumericUpDown nudTeamsCnt;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.TextBox tbTeamlisteBez;
        private System.Windows.Forms.GroupBox gbTeamlistImport;
        private System.Windows.Forms.RadioButton rbImportExcel;
        private System.Windows.Forms.RadioButton rbImportTT;
        private System.Windows.Forms.Button btnImportCancel;
        private System.Windows.Forms.Panel panelErgebnisse;
        private System.Windows.Forms.Panel panelEditTeamliste;
        private System.Windows.Forms.GroupBox gbEditTeamlist;
        private System.Windows.Forms.DataGridView dgvEditTeamlist;
        private System.Windows.Forms.BindingNavigator bNavTeamlistenEditor;
        private System.Windows.Forms.ToolStripButton bindingNavigatorAddNewItem;
        private System.Windows.Forms.ToolStripLabel bindingNavigatorCountItem;
        private System.Windows.Forms.ToolStripButton bindingNavigatorMoveFirstItem;
        private System.Windows.Forms.ToolStripButton bindingNavigatorMovePreviousItem;
        private System.Windows.Forms.ToolStripSeparator bindingNavigatorSeparator;
        private System.Windows.Forms.ToolStripTextBox bindingNavigatorPositionItem;
        private System.Windows.Forms.ToolStripSeparator bindingNavigatorSeparator1;
        private System.Windows.Forms.ToolStripButton bindingNavigatorMoveNextItem;
        private System.Windows.Forms.ToolStripButton bindingNavigatorMoveLastItem;
        private System.Windows.Forms.ToolStripSeparator bindingNavigatorSeparator2;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripLabel toolStripLabel1;
        private System.Windows.Forms.ToolStripButton tsBtnStartNoUp;
        private System.Windows.Forms.ToolStripButton tsBtnStartNoDown;
        private System.Windows.Forms.ToolStripLabel toolStripLabel2;
        private System.Windows.Forms.ToolStripButton tsBtnStartPosUp;
        private System.Windows.Forms.ToolStripButton tsBtnStartPosDown;
        private System.Windows.Forms.ToolStripLabel toolStripLabel5;
        private System.Windows.Forms.ToolStripLabel toolStripLabel4;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.Panel panelNotConnected;
        private System.Windows.Forms.Button btnConnect;
        private System.Windows.Forms.RichTextBox richTextBox1;
        private System.Windows.Forms.Label label24;
        private System.Windows.Forms.ToolStripButton tsBtnWkStart;
        private System.Windows.Forms.BindingNavigator navBarWkListe;
        private System.Windows.Forms.ToolStripButton navBarWkMovePreviousItem;
        private System.Windows.Forms.ToolStripTextBox navBarWkPositionItem;
        private System.Windows.Forms.ToolStripButton navBarWkMoveNextItem;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.ToolStripButton navBarWkPosLast;
        private System.Windows.Forms.ToolStripButton navBarWkPosFirst;
        private System.Windows.Forms.Panel panelVorschau;
        private System.Windows.Forms.Label label28;
        private System.Windows.Forms.Label label27;
        private System.Windows.Forms.Label label26;
        private System.Windows.Forms.Panel panelInfo;
        private System.Windows.Forms.Label lReadyTeilnehmer3;
        private System.Windows.Forms.Label lReadyTeilnehmer2;
        private System.Windows.Forms.Label lReadyTeilnehmer1;
        private System.Windows.Forms.Label label33;
        private System.Windows.Forms.Label label34;
        private System.Windows.Forms.Label lNextTeilnehmer;
        private System.Windows.Forms.Label label30;
        private System.Windows.Forms.Label label29;
        private System.Windows.Forms.Button btnCloseDisplay;
        private System.Windows.Forms.ProgressBar pgBarLoad;
        private System.Windows.Forms.ContextMenuStrip ctxMenu;
        private System.Windows.Forms.ToolStripMenuItem ermittelteWerteLöschenToolStripMenuItem;
        private System.Windows.Forms.ContextMenuStrip ctxEditMenu;
        private System.Windows.Forms.ToolStripMenuItem tsMenuItem1;
        private System.Windows.Forms.ToolStripComboBox tscbMenu;
        private System.Windows.Forms.Label label38;
        private System.Windows.Forms.TextBox tbMaxZeit;
        private System.Windows.Forms.Label label37;
        private System.Windows.Forms.TextBox tbStdZeit;
        private System.Windows.Forms.Label label36;
        private System.Windows.Forms.Label label35;
        private System.Windows.Forms.Label label32;
        private System.Windows.Forms.Label label31;
        private System.Windows.Forms.TextBox tbLaenge;
        private System.Windows.Forms.RichTextBox richTextBox2;
        private System.Windows.Forms.RadioButton rbImportCap;
        private System.Windows.Forms.RadioButton rbImportAgiltyStar;
        private System.Windows.Forms.Panel panelImportTT;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.ComboBox cbImportWkList;
        private System.Windows.Forms.Button button18;
        private System.Windows.Forms.ToolStripMenuItem dateiToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem exportToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem backupToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem datensicherungToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem wiederherstellungToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem beendenToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem hilfeToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem onlineHilfeToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem überTTDisplayToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem schnittstellenToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem lizenzsierungToolStripMenuItem;
        private System.Windows.Forms.LinkLabel linkLabel1;
        private System.Windows.Forms.ToolStripButton toolStripButton1;
        private System.Windows.Forms.ToolStripMenuItem aufUpdatesPrüfenToolStripMenuItem;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Label lVersionTyp;
        private System.Windows.Forms.Label lVersionNo;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.ToolStripButton tsBtnPrt;
        private System.Drawing.Printing.PrintDocument prtDoc;
        private System.Windows.Forms.PrintDialog prtDlg;
        private System.Windows.Forms.ToolStripButton tsBtnExcel;
        private System.Windows.Forms.ToolStripLabel toolStripLabel7;
        private System.Windows.Forms.ToolStripLabel toolStripLabel6;
        private System.Windows.Forms.FolderBrowserDialog folderDlg;
        private System.Windows.Forms.TextBox tbMultiplikator;
        private System.Windows.Forms.Label lMultiplikator;
        private System.Windows.Forms.Label label39;
        private System.Windows.Forms.DataGridView dgvResult;
        private System.Windows.Forms.DataGridView dgvData;
        private System.Windows.Forms.CheckBox cbWhiteDog;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Button btnVerwMinus;
        private System.Windows.Forms.Button btnVerwPlus;
        private System.Windows.Forms.Button btnFehlerMinus;
        private System.Windows.Forms.Button btnFehlerPlus;
        private System.Windows.Forms.Label LCD5_2;
        private System.Windows.Forms.Panel panelTime;
        private System.Windows.Forms.Label LCD5_1;
        private System.Windows.Forms.ImageList imageList2;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Panel scnLED;
        /// <summary>
        /// Closed in CloseInterfaces only when IsOpen reports true.
        /// </summary>
        private System.IO.Ports.SerialPort serialBt;
        private System.Windows.Forms.ToolStripMenuItem barcodeScannerToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem aktivierenToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem deaktivierenToolStripMenuItem;
        private System.Windows.Forms.ToolStripLabel toolStripLabel8;
        private System.Windows.Forms.ToolStripButton tsBtnBarcode;
        private System.Windows.Forms.ToolStripMenuItem barcodesDruckenToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem funktionscodesToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem barcodeScannerToolStripMenuItem1;
        private System.Windows.Forms.GroupBox gbStartRf;
        private System.Windows.Forms.Button btnStartRf;
        private System.Windows.Forms.CheckBox cbAutoScan;
        private System.Windows.Forms.RichTextBox richTextBox3;
        private System.Windows.Forms.Label lsc5;
        private System.Windows.Forms.Label lsc4;
        private System.Windows.Forms.Label lsc3;
        private System.Windows.Forms.Label lsc2;
        private System.Windows.Forms.Label lsc1;
        private System.Windows.Forms.Label label40;
        private System.Windows.Forms.Panel panelNewScann;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.ToolStripMenuItem tsmiScanListClear;
        private System.Windows.Forms.Button button13;
        /// <summary>
        /// Public, so code outside the form can reach it; CloseInterfaces closes it inside a try
        /// block.
        /// </summary>
        public System.IO.Ports.SerialPort serialPort1;
        /// <summary>
        /// Designer container; CloseInterfaces disposes it when it is not null.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Liest die Pfade aus HKEY_USERS\.DEFAULT\Software\TT-Display. Fehlt der Schlüssel oder die
        /// Datenbank, wird zuerst FormPathConfig gezeigt; sein Speichern legt die Startdatenbanken an.
        /// </summary>
        public Form1()
        {
            // Runs first because the designer fields are null until it assigns them, and the
            // constructor later sets cbTeamlistAutoLoad, lVersionNo and lVersionTyp.
            InitializeComponent();

            // Reads from HKEY_USERS under the .DEFAULT profile rather than the current user;
            // OpenSubKey returns null when the key does not exist, which the next check relies on.
            RegistryKey registryUser = Registry.Users.OpenSubKey(@".DEFAULT\Software\TT-Display");
            // The short-circuit || means GetValue is only called when the key exists. The default
            // "" is used if DB-Path is absent, and the check fails whenever no
            // tt-display-agility.db exists in that directory.
            if (registryUser == null || !File.Exists(registryUser.GetValue("DB-Path", "") + "\\tt-display-agility.db"))
            {
                // ShowDialog is modal, so construction pauses here until the path dialog closes.
                new FormPathConfig().ShowDialog();
                // The key is opened again so the values read below reflect what the dialog stored,
                // rather than the earlier handle, which may be null.
                registryUser = Registry.Users.OpenSubKey(@".DEFAULT\Software\TT-Display");
            }
            // Each value is turned into a string with ToString directly, so all four values must
            // be present in the key for this block to complete.
            DBPath = registryUser.GetValue("DB-Path").ToString();
            BackupPath = registryUser.GetValue("Backup-Path").ToString();
            ReportPath = registryUser.GetValue("Report-Path").ToString();
            ExportPath = registryUser.GetValue("Export-Path").ToString();
            // The handle is released once all four strings have been read; the paths stay in
            // static fields for later use.
            registryUser.Close();

            // Both file names are appended with a backslash, so DBPath is expected without a
            // trailing separator: a DB-Path of X gives X\tt-display-agility.db and
            // X\TimeTracker.sqlite.
            dbCon = new DBConnect(DBPath + "\\tt-display-agility.db");
            dbConTT = new DBConnect(DBPath + "\\TimeTracker.sqlite");

            // These resets matter because the fields are static: without them a second Form1 would
            // start with text left over from an earlier instance.
            lcdLine0 = "";
            lcdLine1 = "";
            serDebug = "";
            wertBuf = "";
            colName = "";
            capImportName = "";
            rxBuf = "";
            // Two slots per array, matching the zub and ls index pairs 0 and 1.
            zubAdr = new int[2];
            zubVoltage = new int[2];
            zubLow = new bool[2];
            zubEmpty = new bool[2];
            lsAdr = new int[2];
            lsVoltage = new int[2];
            lsLow = new bool[2];
            lsEmpty = new bool[2];
            // Ten slots per time array, indices 0 to 9, all starting at 0.
            msec_array = new int[10];
            sec_array = new int[10];
            min_array = new int[10];
            version = Assembly.GetExecutingAssembly().GetName().Version.ToString();
            // Short date text in the current culture's format, taken once at construction.
            datum = DateTime.Today.ToShortDateString();

            // Der zuletzt geladene Wettkampf und das Auto-Laden kommen aus den gespeicherten Settings.
            Settings settings = Settings.getSettings(dbCon);
            if (settings != null)
            {
                wkId = settings.getWkIdAttr().intValue();
                // Auto-load is on only when the stored value is exactly 1; a stored 0 or any other
                // number such as 2 gives false.
                autoLoad = settings.getAutoLoadAttr().intValue() == 1;
            }
            // The checkbox is set after autoLoad has its final value, so it shows either the
            // stored setting or the unchanged static value.
            cbTeamlistAutoLoad.Checked = autoLoad;

            lVersionNo.Text = version;
            // The result of getMaxCount picks the label text: 10 or less shows "Demo", while 11 or
            // more leaves the label empty.
            lVersionTyp.Text = getMaxCount() < 11 ? "Demo" : "";
        }

        /// <summary>
        /// Close
        /// </summary>
        private void CloseInterfaces()  // close serial port if display closed
        {
            // The try block covers only serialPort1, so a failure there is shown to the user and
            // the method still goes on to serialBt and the container.
            try
            {
                // Close is attempted only on an open port, so calling this method with the port
                // already closed does nothing for it.
                if (serialPort1.IsOpen)
                {
                    serialPort1.Close();
                }
            }
            catch (Exception ex)
            {
                // The message contains the full exception text, including the stack trace from
                // ToString.
                MessageBox.Show("Probleme mit der USB-Schnittstelle:\r\n" + ex.ToString());
            }

            // serialBt is handled the same way but outside the try block, and is closed only when
            // it reports IsOpen.
            if (serialBt.IsOpen)
            {
                serialBt.Close();
            }

            // Disposing the container disposes each component registered in it; the null check
            // covers a form whose designer never created the container.
            if (components != null)
            {
                components.Dispose();
            }
        }

    }
}
