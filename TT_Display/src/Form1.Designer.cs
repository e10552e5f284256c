using System;

namespace TT_Display
{
    public partial class Form1
    {
        /// <summary>
        /// Schließt beim Schließen des Fensters die Schnittstellen; CloseInterfaces gibt auch components frei.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                CloseInterfaces();
            }
            base.Dispose(disposing);
        }

        #region Vom Windows Form-Designer generierter Code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.menuStrip = new System.Windows.Forms.MenuStrip();
            this.dateiToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.exportToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.backupToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.datensicherungToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.wiederherstellungToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.barcodesDruckenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.beendenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.konfigurationToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.PathToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.schnittstellenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.barcodeScannerToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.aktivierenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.deaktivierenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.lizenzsierungToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.hilfeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.onlineHilfeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.barcodeScannerToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.funktionscodesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.aufUpdatesPrüfenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.überTTDisplayToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.statusBar = new System.Windows.Forms.StatusStrip();
            this.statusBarL1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabel2 = new System.Windows.Forms.ToolStripStatusLabel();
            this.panelNavigation = new System.Windows.Forms.Panel();
            this.btnHome = new System.Windows.Forms.Button();
            this.btnWettkampf = new System.Windows.Forms.Button();
            this.panelMainTitle = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.label51 = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.label17 = new System.Windows.Forms.Label();
            this.lVersionNo = new System.Windows.Forms.Label();
            this.lVersionTyp = new System.Windows.Forms.Label();
            this.linkLabel1 = new System.Windows.Forms.LinkLabel();
            this.panelMainBasis = new System.Windows.Forms.Panel();
            this.panelErgebnisse = new System.Windows.Forms.Panel();
            this.panelEditTeamliste = new System.Windows.Forms.Panel();
            this.panelDisplayHg = new System.Windows.Forms.Panel();
            this.panelTeamlistAuswahl = new System.Windows.Forms.Panel();
            this.pgBarLoad = new System.Windows.Forms.ProgressBar();
            this.dgvResult = new System.Windows.Forms.DataGridView();
            this.dgvData = new System.Windows.Forms.DataGridView();
            this.gbTeamlistAuswahl = new System.Windows.Forms.GroupBox();
            this.rbTeamlistLoad = new System.Windows.Forms.RadioButton();
            this.rbTeamlistImport = new System.Windows.Forms.RadioButton();
            this.rbTeamlistEmpty = new System.Windows.Forms.RadioButton();
            this.cbTeamlistAutoLoad = new System.Windows.Forms.CheckBox();
            this.gbTeamlistLoad = new System.Windows.Forms.GroupBox();
            this.label14 = new System.Windows.Forms.Label();
            this.cbTeamlistauswahl = new System.Windows.Forms.ComboBox();
            this.gbTeamlistLoadDesc = new System.Windows.Forms.GroupBox();
            this.label21 = new System.Windows.Forms.Label();
            this.gbTeamlistImport = new System.Windows.Forms.GroupBox();
            this.rbImportExcel = new System.Windows.Forms.RadioButton();
            this.rbImportTT = new System.Windows.Forms.RadioButton();
            this.rbImportCap = new System.Windows.Forms.RadioButton();
            this.rbImportAgiltyStar = new System.Windows.Forms.RadioButton();
            this.gbTeamlistImportDesc = new System.Windows.Forms.GroupBox();
            this.label22 = new System.Windows.Forms.Label();
            this.gbTeamlistEmpty = new System.Windows.Forms.GroupBox();
            this.label9 = new System.Windows.Forms.Label();
            this.tbTeamlisteBez = new System.Windows.Forms.TextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.nudTeamsCnt = new System.Windows.Forms.NumericUpDown();
            this.label11 = new System.Windows.Forms.Label();
            this.nudFirstStartNo = new System.Windows.Forms.NumericUpDown();
            this.btnTeamlistNewSave = new System.Windows.Forms.Button();
            this.btnTeamlistNewCancel = new System.Windows.Forms.Button();
            this.gbTeamlistEmptyDesc = new System.Windows.Forms.GroupBox();
            this.label25 = new System.Windows.Forms.Label();
            this.panelImportTT = new System.Windows.Forms.Panel();
            this.label16 = new System.Windows.Forms.Label();
            this.cbImportWkList = new System.Windows.Forms.ComboBox();
            this.btnImportCancel = new System.Windows.Forms.Button();
            this.button18 = new System.Windows.Forms.Button();
            this.label8 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.gbEditTeamlist = new System.Windows.Forms.GroupBox();
            this.dgvEditTeamlist = new System.Windows.Forms.DataGridView();
            this.bNavTeamlistenEditor = new System.Windows.Forms.BindingNavigator(this.components);
            this.bindingNavigatorMoveFirstItem = new System.Windows.Forms.ToolStripButton();
            this.bindingNavigatorMovePreviousItem = new System.Windows.Forms.ToolStripButton();
            this.bindingNavigatorSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.bindingNavigatorPositionItem = new System.Windows.Forms.ToolStripTextBox();
            this.bindingNavigatorCountItem = new System.Windows.Forms.ToolStripLabel();
            this.bindingNavigatorSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.bindingNavigatorMoveNextItem = new System.Windows.Forms.ToolStripButton();
            this.bindingNavigatorMoveLastItem = new System.Windows.Forms.ToolStripButton();
            this.bindingNavigatorSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.bindingNavigatorAddNewItem = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripLabel1 = new System.Windows.Forms.ToolStripLabel();
            this.tsBtnStartNoUp = new System.Windows.Forms.ToolStripButton();
            this.tsBtnStartNoDown = new System.Windows.Forms.ToolStripButton();
            this.toolStripLabel2 = new System.Windows.Forms.ToolStripLabel();
            this.tsBtnStartPosUp = new System.Windows.Forms.ToolStripButton();
            this.tsBtnStartPosDown = new System.Windows.Forms.ToolStripButton();
            this.toolStripLabel5 = new System.Windows.Forms.ToolStripLabel();
            this.tsBtnWkStart = new System.Windows.Forms.ToolStripButton();
            this.toolStripLabel4 = new System.Windows.Forms.ToolStripLabel();
            this.panelDisplay = new System.Windows.Forms.Panel();
            this.LCD1 = new System.Windows.Forms.Label();
            this.LCD2 = new System.Windows.Forms.Label();
            this.LCD3 = new System.Windows.Forms.Label();
            this.LCD4 = new System.Windows.Forms.Label();
            this.panelVorschau = new System.Windows.Forms.Panel();
            this.LCD4_1 = new System.Windows.Forms.Label();
            this.LCD4_2 = new System.Windows.Forms.Label();
            this.LCD4_3 = new System.Windows.Forms.Label();
            this.panelTime = new System.Windows.Forms.Panel();
            this.LCD5_1 = new System.Windows.Forms.Label();
            this.LCD5_2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.ls1LED = new System.Windows.Forms.Panel();
            this.label4 = new System.Windows.Forms.Label();
            this.ls2LED = new System.Windows.Forms.Panel();
            this.label6 = new System.Windows.Forms.Label();
            this.scnLED = new System.Windows.Forms.Panel();
            this.pAkkuBasis = new System.Windows.Forms.Panel();
            this.akkuBasis = new System.Windows.Forms.ProgressBar();
            this.lBasis = new System.Windows.Forms.Label();
            this.pAkkuLS1 = new System.Windows.Forms.Panel();
            this.akkuLS1 = new System.Windows.Forms.ProgressBar();
            this.lLs1 = new System.Windows.Forms.Label();
            this.pAkkuLS2 = new System.Windows.Forms.Panel();
            this.akkuLS2 = new System.Windows.Forms.ProgressBar();
            this.lLs2 = new System.Windows.Forms.Label();
            this.label50 = new System.Windows.Forms.Label();
            this.panelKeyboard = new System.Windows.Forms.Panel();
            this.pKeyboard = new System.Windows.Forms.Panel();
            this.button1 = new System.Windows.Forms.Button();
            this.button2 = new System.Windows.Forms.Button();
            this.button3 = new System.Windows.Forms.Button();
            this.button4 = new System.Windows.Forms.Button();
            this.button5 = new System.Windows.Forms.Button();
            this.button6 = new System.Windows.Forms.Button();
            this.button7 = new System.Windows.Forms.Button();
            this.button8 = new System.Windows.Forms.Button();
            this.button9 = new System.Windows.Forms.Button();
            this.button10 = new System.Windows.Forms.Button();
            this.button11 = new System.Windows.Forms.Button();
            this.button12 = new System.Windows.Forms.Button();
            this.panelNotConnected = new System.Windows.Forms.Panel();
            this.label24 = new System.Windows.Forms.Label();
            this.richTextBox1 = new System.Windows.Forms.RichTextBox();
            this.btnConnect = new System.Windows.Forms.Button();
            this.gbRunThsHistorie = new System.Windows.Forms.GroupBox();
            this.rtHistorie = new System.Windows.Forms.RichTextBox();
            this.button13 = new System.Windows.Forms.Button();
            this.btnCloseDisplay = new System.Windows.Forms.Button();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.label2 = new System.Windows.Forms.Label();
            this.cbDisziplin = new System.Windows.Forms.ComboBox();
            this.label5 = new System.Windows.Forms.Label();
            this.cbGruppe = new System.Windows.Forms.ComboBox();
            this.cbWhiteDog = new System.Windows.Forms.CheckBox();
            this.label31 = new System.Windows.Forms.Label();
            this.tbLaenge = new System.Windows.Forms.TextBox();
            this.label32 = new System.Windows.Forms.Label();
            this.label35 = new System.Windows.Forms.Label();
            this.tbStdZeit = new System.Windows.Forms.TextBox();
            this.label36 = new System.Windows.Forms.Label();
            this.label37 = new System.Windows.Forms.Label();
            this.tbMaxZeit = new System.Windows.Forms.TextBox();
            this.label38 = new System.Windows.Forms.Label();
            this.lMultiplikator = new System.Windows.Forms.Label();
            this.tbMultiplikator = new System.Windows.Forms.TextBox();
            this.label39 = new System.Windows.Forms.Label();
            this.panelInfo = new System.Windows.Forms.Panel();
            this.label29 = new System.Windows.Forms.Label();
            this.lNextTeilnehmer = new System.Windows.Forms.Label();
            this.label30 = new System.Windows.Forms.Label();
            this.lReadyTeilnehmer1 = new System.Windows.Forms.Label();
            this.label33 = new System.Windows.Forms.Label();
            this.lReadyTeilnehmer2 = new System.Windows.Forms.Label();
            this.label34 = new System.Windows.Forms.Label();
            this.lReadyTeilnehmer3 = new System.Windows.Forms.Label();
            this.label40 = new System.Windows.Forms.Label();
            this.lsc1 = new System.Windows.Forms.Label();
            this.lsc2 = new System.Windows.Forms.Label();
            this.lsc3 = new System.Windows.Forms.Label();
            this.lsc4 = new System.Windows.Forms.Label();
            this.lsc5 = new System.Windows.Forms.Label();
            this.panelNewScann = new System.Windows.Forms.Panel();
            this.label7 = new System.Windows.Forms.Label();
            this.gbStartRf = new System.Windows.Forms.GroupBox();
            this.btnStartRf = new System.Windows.Forms.Button();
            this.cbAutoScan = new System.Windows.Forms.CheckBox();
            this.richTextBox3 = new System.Windows.Forms.RichTextBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.btnFehlerPlus = new System.Windows.Forms.Button();
            this.btnFehlerMinus = new System.Windows.Forms.Button();
            this.btnVerwPlus = new System.Windows.Forms.Button();
            this.btnVerwMinus = new System.Windows.Forms.Button();
            this.btnDis = new System.Windows.Forms.Button();
            this.btnRunning = new System.Windows.Forms.Button();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.gbTeilnehmerliste = new System.Windows.Forms.GroupBox();
            this.dgvTeilnehmer = new System.Windows.Forms.DataGridView();
            this.label23 = new System.Windows.Forms.Label();
            this.navBarWkListe = new System.Windows.Forms.BindingNavigator(this.components);
            this.navBarWkPosFirst = new System.Windows.Forms.ToolStripButton();
            this.navBarWkMovePreviousItem = new System.Windows.Forms.ToolStripButton();
            this.navBarWkPositionItem = new System.Windows.Forms.ToolStripTextBox();
            this.navBarWkMoveNextItem = new System.Windows.Forms.ToolStripButton();
            this.navBarWkPosLast = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripLabel3 = new System.Windows.Forms.ToolStripLabel();
            this.tsBtnPrt = new System.Windows.Forms.ToolStripButton();
            this.toolStripLabel6 = new System.Windows.Forms.ToolStripLabel();
            this.tsBtnExcel = new System.Windows.Forms.ToolStripButton();
            this.toolStripLabel7 = new System.Windows.Forms.ToolStripLabel();
            this.tsBtnBarcode = new System.Windows.Forms.ToolStripButton();
            this.toolStripLabel8 = new System.Windows.Forms.ToolStripLabel();
            this.toolStripButton1 = new System.Windows.Forms.ToolStripButton();
            this.ctxMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.ermittelteWerteLöschenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiScanListClear = new System.Windows.Forms.ToolStripMenuItem();
            this.ctxEditMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tsMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.tscbMenu = new System.Windows.Forms.ToolStripComboBox();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.timer2 = new System.Windows.Forms.Timer(this.components);
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.imageList2 = new System.Windows.Forms.ImageList(this.components);
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.sFileDlg = new System.Windows.Forms.SaveFileDialog();
            this.folderDlg = new System.Windows.Forms.FolderBrowserDialog();
            this.prtDoc = new System.Drawing.Printing.PrintDocument();
            this.prtDlg = new System.Windows.Forms.PrintDialog();
            this.serialPort1 = new System.IO.Ports.SerialPort(this.components);
            this.serialBt = new System.IO.Ports.SerialPort(this.components);
            this.label26 = new System.Windows.Forms.Label();
            this.label27 = new System.Windows.Forms.Label();
            this.label28 = new System.Windows.Forms.Label();
            this.richTextBox2 = new System.Windows.Forms.RichTextBox();
            ((System.ComponentModel.ISupportInitialize)(this.dgvResult)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvData)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudTeamsCnt)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudFirstStartNo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvEditTeamlist)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bNavTeamlistenEditor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvTeilnehmer)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.navBarWkListe)).BeginInit();
            this.menuStrip.SuspendLayout();
            this.statusBar.SuspendLayout();
            this.panelNavigation.SuspendLayout();
            this.panelMainTitle.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panelMainBasis.SuspendLayout();
            this.panelErgebnisse.SuspendLayout();
            this.panelEditTeamliste.SuspendLayout();
            this.panelDisplayHg.SuspendLayout();
            this.panelTeamlistAuswahl.SuspendLayout();
            this.gbTeamlistAuswahl.SuspendLayout();
            this.gbTeamlistLoad.SuspendLayout();
            this.gbTeamlistLoadDesc.SuspendLayout();
            this.gbTeamlistImport.SuspendLayout();
            this.gbTeamlistImportDesc.SuspendLayout();
            this.gbTeamlistEmpty.SuspendLayout();
            this.gbTeamlistEmptyDesc.SuspendLayout();
            this.panelImportTT.SuspendLayout();
            this.gbEditTeamlist.SuspendLayout();
            this.bNavTeamlistenEditor.SuspendLayout();
            this.panelDisplay.SuspendLayout();
            this.panelVorschau.SuspendLayout();
            this.panelTime.SuspendLayout();
            this.ls1LED.SuspendLayout();
            this.ls2LED.SuspendLayout();
            this.scnLED.SuspendLayout();
            this.pAkkuBasis.SuspendLayout();
            this.pAkkuLS1.SuspendLayout();
            this.pAkkuLS2.SuspendLayout();
            this.panelKeyboard.SuspendLayout();
            this.pKeyboard.SuspendLayout();
            this.panelNotConnected.SuspendLayout();
            this.gbRunThsHistorie.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.panelInfo.SuspendLayout();
            this.panelNewScann.SuspendLayout();
            this.gbStartRf.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.gbTeilnehmerliste.SuspendLayout();
            this.navBarWkListe.SuspendLayout();
            this.ctxMenu.SuspendLayout();
            this.ctxEditMenu.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStrip
            // 
            this.menuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.dateiToolStripMenuItem,
            this.konfigurationToolStripMenuItem,
            this.hilfeToolStripMenuItem});
            this.menuStrip.Name = "menuStrip";
            // 
            // dateiToolStripMenuItem
            // 
            this.dateiToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.exportToolStripMenuItem,
            this.backupToolStripMenuItem,
            this.barcodesDruckenToolStripMenuItem,
            this.beendenToolStripMenuItem});
            this.dateiToolStripMenuItem.Name = "dateiToolStripMenuItem";
            this.dateiToolStripMenuItem.Text = "&Datei";
            // 
            // exportToolStripMenuItem
            // 
            this.exportToolStripMenuItem.Name = "exportToolStripMenuItem";
            this.exportToolStripMenuItem.Text = "&Export";
            this.exportToolStripMenuItem.Enabled = false;
            this.exportToolStripMenuItem.Click += new System.EventHandler(this.exportToolStripMenuItem_Click);
            // 
            // backupToolStripMenuItem
            // 
            this.backupToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.datensicherungToolStripMenuItem,
            this.wiederherstellungToolStripMenuItem});
            this.backupToolStripMenuItem.Name = "backupToolStripMenuItem";
            this.backupToolStripMenuItem.Text = "&Backup";
            // 
            // datensicherungToolStripMenuItem
            // 
            this.datensicherungToolStripMenuItem.Name = "datensicherungToolStripMenuItem";
            this.datensicherungToolStripMenuItem.Text = "Datensicherung";
            this.datensicherungToolStripMenuItem.Click += new System.EventHandler(this.datensicherungToolStripMenuItem_Click);
            // 
            // wiederherstellungToolStripMenuItem
            // 
            this.wiederherstellungToolStripMenuItem.Name = "wiederherstellungToolStripMenuItem";
            this.wiederherstellungToolStripMenuItem.Text = "Wiederherstellung";
            this.wiederherstellungToolStripMenuItem.Click += new System.EventHandler(this.wiederherstellungToolStripMenuItem_Click);
            // 
            // barcodesDruckenToolStripMenuItem
            // 
            this.barcodesDruckenToolStripMenuItem.Name = "barcodesDruckenToolStripMenuItem";
            this.barcodesDruckenToolStripMenuItem.Text = "Barcodes drucken";
            this.barcodesDruckenToolStripMenuItem.Click += new System.EventHandler(this.barcodesDruckenToolStripMenuItem_Click);
            // 
            // beendenToolStripMenuItem
            // 
            this.beendenToolStripMenuItem.Name = "beendenToolStripMenuItem";
            this.beendenToolStripMenuItem.Text = "B&eenden";
            this.beendenToolStripMenuItem.Click += new System.EventHandler(this.beendenToolStripMenuItem_Click);
            // 
            // konfigurationToolStripMenuItem
            // 
            this.konfigurationToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.PathToolStripMenuItem,
            this.schnittstellenToolStripMenuItem,
            this.barcodeScannerToolStripMenuItem,
            this.lizenzsierungToolStripMenuItem});
            this.konfigurationToolStripMenuItem.Name = "konfigurationToolStripMenuItem";
            this.konfigurationToolStripMenuItem.Text = "&Konfiguration";
            // 
            // PathToolStripMenuItem
            // 
            this.PathToolStripMenuItem.Name = "PathToolStripMenuItem";
            this.PathToolStripMenuItem.Text = "Pfade";
            this.PathToolStripMenuItem.Click += new System.EventHandler(this.PathToolStripMenuItem_Click);
            // 
            // schnittstellenToolStripMenuItem
            // 
            this.schnittstellenToolStripMenuItem.Name = "schnittstellenToolStripMenuItem";
            this.schnittstellenToolStripMenuItem.Text = "Schnittstellen";
            // 
            // barcodeScannerToolStripMenuItem
            // 
            this.barcodeScannerToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.aktivierenToolStripMenuItem,
            this.deaktivierenToolStripMenuItem});
            this.barcodeScannerToolStripMenuItem.Name = "barcodeScannerToolStripMenuItem";
            this.barcodeScannerToolStripMenuItem.Text = "Barcode-Scanner";
            // 
            // aktivierenToolStripMenuItem
            // 
            this.aktivierenToolStripMenuItem.Name = "aktivierenToolStripMenuItem";
            this.aktivierenToolStripMenuItem.Text = "aktivieren";
            this.aktivierenToolStripMenuItem.Click += new System.EventHandler(this.aktivierenToolStripMenuItem_Click);
            // 
            // deaktivierenToolStripMenuItem
            // 
            this.deaktivierenToolStripMenuItem.Name = "deaktivierenToolStripMenuItem";
            this.deaktivierenToolStripMenuItem.Text = "deaktivieren";
            this.deaktivierenToolStripMenuItem.Click += new System.EventHandler(this.deaktivierenToolStripMenuItem_Click);
            // 
            // lizenzsierungToolStripMenuItem
            // 
            this.lizenzsierungToolStripMenuItem.Name = "lizenzsierungToolStripMenuItem";
            this.lizenzsierungToolStripMenuItem.Text = "Lizenzierung";
            this.lizenzsierungToolStripMenuItem.Click += new System.EventHandler(this.lizenzsierungToolStripMenuItem_Click);
            // 
            // hilfeToolStripMenuItem
            // 
            this.hilfeToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.onlineHilfeToolStripMenuItem,
            this.barcodeScannerToolStripMenuItem1,
            this.aufUpdatesPrüfenToolStripMenuItem,
            this.überTTDisplayToolStripMenuItem});
            this.hilfeToolStripMenuItem.Name = "hilfeToolStripMenuItem";
            this.hilfeToolStripMenuItem.Text = "&Hilfe";
            // 
            // onlineHilfeToolStripMenuItem
            // 
            this.onlineHilfeToolStripMenuItem.Name = "onlineHilfeToolStripMenuItem";
            this.onlineHilfeToolStripMenuItem.Text = "Online-Hilfe";
            this.onlineHilfeToolStripMenuItem.Click += new System.EventHandler(this.onlineHilfeToolStripMenuItem_Click);
            // 
            // barcodeScannerToolStripMenuItem1
            // 
            this.barcodeScannerToolStripMenuItem1.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.funktionscodesToolStripMenuItem});
            this.barcodeScannerToolStripMenuItem1.Name = "barcodeScannerToolStripMenuItem1";
            this.barcodeScannerToolStripMenuItem1.Text = "Barcode-Scanner";
            // 
            // funktionscodesToolStripMenuItem
            // 
            this.funktionscodesToolStripMenuItem.Name = "funktionscodesToolStripMenuItem";
            this.funktionscodesToolStripMenuItem.Text = "Funktionscodes";
            // 
            // aufUpdatesPrüfenToolStripMenuItem
            // 
            this.aufUpdatesPrüfenToolStripMenuItem.Name = "aufUpdatesPrüfenToolStripMenuItem";
            this.aufUpdatesPrüfenToolStripMenuItem.Text = "Auf Updates prüfen";
            this.aufUpdatesPrüfenToolStripMenuItem.Click += new System.EventHandler(this.aufUpdatesPrüfenToolStripMenuItem_Click);
            // 
            // überTTDisplayToolStripMenuItem
            // 
            this.überTTDisplayToolStripMenuItem.Name = "überTTDisplayToolStripMenuItem";
            this.überTTDisplayToolStripMenuItem.Text = "Über TT-Display";
            this.überTTDisplayToolStripMenuItem.Click += new System.EventHandler(this.überTTDisplayToolStripMenuItem_Click);
            // 
            // statusBar
            // 
            this.statusBar.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.statusBarL1,
            this.toolStripStatusLabel2});
            this.statusBar.Name = "statusBar";
            // 
            // statusBarL1
            // 
            this.statusBarL1.Name = "statusBarL1";
            this.statusBarL1.Text = "Bereit";
            this.statusBarL1.Spring = true;
            this.statusBarL1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // toolStripStatusLabel2
            // 
            this.toolStripStatusLabel2.Name = "toolStripStatusLabel2";
            this.toolStripStatusLabel2.Text = "";
            // 
            // panelNavigation
            // 
            this.panelNavigation.Controls.Add(this.btnWettkampf);
            this.panelNavigation.Controls.Add(this.btnHome);
            this.panelNavigation.Name = "panelNavigation";
            this.panelNavigation.Size = new System.Drawing.Size(130, 600);
            this.panelNavigation.Dock = System.Windows.Forms.DockStyle.Left;
            // 
            // btnHome
            // 
            this.btnHome.Location = new System.Drawing.Point(10, 20);
            this.btnHome.Name = "btnHome";
            this.btnHome.Size = new System.Drawing.Size(110, 40);
            this.btnHome.Text = "Start";
            this.btnHome.Click += new System.EventHandler(this.buttonNavigation_Click);
            // 
            // btnWettkampf
            // 
            this.btnWettkampf.Location = new System.Drawing.Point(10, 70);
            this.btnWettkampf.Name = "btnWettkampf";
            this.btnWettkampf.Size = new System.Drawing.Size(110, 40);
            this.btnWettkampf.Text = "Wettkampf";
            this.btnWettkampf.Click += new System.EventHandler(this.buttonNavigation_Click);
            // 
            // panelMainTitle
            // 
            this.panelMainTitle.Controls.Add(this.linkLabel1);
            this.panelMainTitle.Controls.Add(this.panel2);
            this.panelMainTitle.Controls.Add(this.label51);
            this.panelMainTitle.Controls.Add(this.label1);
            this.panelMainTitle.Name = "panelMainTitle";
            this.panelMainTitle.Size = new System.Drawing.Size(894, 674);
            this.panelMainTitle.Dock = System.Windows.Forms.DockStyle.Fill;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(40, 60);
            this.label1.Name = "label1";
            this.label1.Text = "TT-Display";
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 36F, System.Drawing.FontStyle.Bold);
            // 
            // label51
            // 
            this.label51.Location = new System.Drawing.Point(46, 130);
            this.label51.Name = "label51";
            this.label51.Text = "Zeitanzeige für Agility und THS";
            this.label51.AutoSize = true;
            this.label51.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F);
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.lVersionTyp);
            this.panel2.Controls.Add(this.lVersionNo);
            this.panel2.Controls.Add(this.label17);
            this.panel2.Location = new System.Drawing.Point(46, 180);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(400, 60);
            // 
            // label17
            // 
            this.label17.Location = new System.Drawing.Point(0, 8);
            this.label17.Name = "label17";
            this.label17.Text = "Version:";
            this.label17.AutoSize = true;
            // 
            // lVersionNo
            // 
            this.lVersionNo.Location = new System.Drawing.Point(70, 8);
            this.lVersionNo.Name = "lVersionNo";
            this.lVersionNo.Text = "";
            this.lVersionNo.AutoSize = true;
            // 
            // lVersionTyp
            // 
            this.lVersionTyp.Location = new System.Drawing.Point(180, 8);
            this.lVersionTyp.Name = "lVersionTyp";
            this.lVersionTyp.Text = "";
            this.lVersionTyp.AutoSize = true;
            this.lVersionTyp.ForeColor = System.Drawing.Color.Red;
            // 
            // linkLabel1
            // 
            this.linkLabel1.Location = new System.Drawing.Point(46, 250);
            this.linkLabel1.Name = "linkLabel1";
            this.linkLabel1.Text = "http://www.timing.example";
            this.linkLabel1.AutoSize = true;
            this.linkLabel1.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel1_LinkClicked);
            // 
            // panelMainBasis
            // 
            this.panelMainBasis.Controls.Add(this.panelErgebnisse);
            this.panelMainBasis.Controls.Add(this.panelEditTeamliste);
            this.panelMainBasis.Controls.Add(this.dgvData);
            this.panelMainBasis.Controls.Add(this.dgvResult);
            this.panelMainBasis.Controls.Add(this.pgBarLoad);
            this.panelMainBasis.Controls.Add(this.panelTeamlistAuswahl);
            this.panelMainBasis.Controls.Add(this.panelDisplayHg);
            this.panelMainBasis.Name = "panelMainBasis";
            this.panelMainBasis.Size = new System.Drawing.Size(894, 674);
            this.panelMainBasis.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelMainBasis.Visible = false;
            // 
            // panelErgebnisse
            // 
            this.panelErgebnisse.Controls.Add(this.gbTeilnehmerliste);
            this.panelErgebnisse.Controls.Add(this.groupBox4);
            this.panelErgebnisse.Controls.Add(this.groupBox1);
            this.panelErgebnisse.Controls.Add(this.panelInfo);
            this.panelErgebnisse.Controls.Add(this.groupBox3);
            this.panelErgebnisse.Name = "panelErgebnisse";
            this.panelErgebnisse.Size = new System.Drawing.Size(334, 658);
            this.panelErgebnisse.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelErgebnisse.Visible = false;
            // 
            // panelEditTeamliste
            // 
            this.panelEditTeamliste.Controls.Add(this.gbEditTeamlist);
            this.panelEditTeamliste.Name = "panelEditTeamliste";
            this.panelEditTeamliste.Size = new System.Drawing.Size(894, 428);
            this.panelEditTeamliste.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelEditTeamliste.Visible = false;
            // 
            // panelDisplayHg
            // 
            this.panelDisplayHg.Controls.Add(this.btnCloseDisplay);
            this.panelDisplayHg.Controls.Add(this.gbRunThsHistorie);
            this.panelDisplayHg.Controls.Add(this.panelNotConnected);
            this.panelDisplayHg.Controls.Add(this.panelKeyboard);
            this.panelDisplayHg.Controls.Add(this.label50);
            this.panelDisplayHg.Controls.Add(this.pAkkuLS2);
            this.panelDisplayHg.Controls.Add(this.pAkkuLS1);
            this.panelDisplayHg.Controls.Add(this.pAkkuBasis);
            this.panelDisplayHg.Controls.Add(this.scnLED);
            this.panelDisplayHg.Controls.Add(this.label6);
            this.panelDisplayHg.Controls.Add(this.ls2LED);
            this.panelDisplayHg.Controls.Add(this.label4);
            this.panelDisplayHg.Controls.Add(this.ls1LED);
            this.panelDisplayHg.Controls.Add(this.label3);
            this.panelDisplayHg.Controls.Add(this.panelDisplay);
            this.panelDisplayHg.Name = "panelDisplayHg";
            this.panelDisplayHg.Size = new System.Drawing.Size(560, 600);
            this.panelDisplayHg.Dock = System.Windows.Forms.DockStyle.Right;
            this.panelDisplayHg.BackColor = System.Drawing.Color.DimGray;
            this.panelDisplayHg.Visible = false;
            // 
            // panelTeamlistAuswahl
            // 
            this.panelTeamlistAuswahl.Controls.Add(this.label15);
            this.panelTeamlistAuswahl.Controls.Add(this.label13);
            this.panelTeamlistAuswahl.Controls.Add(this.label12);
            this.panelTeamlistAuswahl.Controls.Add(this.label8);
            this.panelTeamlistAuswahl.Controls.Add(this.panelImportTT);
            this.panelTeamlistAuswahl.Controls.Add(this.gbTeamlistEmptyDesc);
            this.panelTeamlistAuswahl.Controls.Add(this.gbTeamlistEmpty);
            this.panelTeamlistAuswahl.Controls.Add(this.gbTeamlistImportDesc);
            this.panelTeamlistAuswahl.Controls.Add(this.gbTeamlistImport);
            this.panelTeamlistAuswahl.Controls.Add(this.gbTeamlistLoadDesc);
            this.panelTeamlistAuswahl.Controls.Add(this.gbTeamlistLoad);
            this.panelTeamlistAuswahl.Controls.Add(this.gbTeamlistAuswahl);
            this.panelTeamlistAuswahl.Name = "panelTeamlistAuswahl";
            this.panelTeamlistAuswahl.Size = new System.Drawing.Size(880, 230);
            this.panelTeamlistAuswahl.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelTeamlistAuswahl.Visible = false;
            // 
            // pgBarLoad
            // 
            this.pgBarLoad.Name = "pgBarLoad";
            this.pgBarLoad.Size = new System.Drawing.Size(880, 16);
            this.pgBarLoad.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pgBarLoad.Maximum = 130;
            this.pgBarLoad.Visible = false;
            // 
            // dgvResult
            // 
            this.dgvResult.Name = "dgvResult";
            this.dgvResult.Size = new System.Drawing.Size(10, 10);
            this.dgvResult.Visible = false;
            // 
            // dgvData
            // 
            this.dgvData.Name = "dgvData";
            this.dgvData.Size = new System.Drawing.Size(10, 10);
            this.dgvData.Visible = false;
            // 
            // gbTeamlistAuswahl
            // 
            this.gbTeamlistAuswahl.Controls.Add(this.cbTeamlistAutoLoad);
            this.gbTeamlistAuswahl.Controls.Add(this.rbTeamlistEmpty);
            this.gbTeamlistAuswahl.Controls.Add(this.rbTeamlistImport);
            this.gbTeamlistAuswahl.Controls.Add(this.rbTeamlistLoad);
            this.gbTeamlistAuswahl.Location = new System.Drawing.Point(10, 5);
            this.gbTeamlistAuswahl.Name = "gbTeamlistAuswahl";
            this.gbTeamlistAuswahl.Size = new System.Drawing.Size(250, 130);
            this.gbTeamlistAuswahl.Text = "Teamliste";
            // 
            // rbTeamlistLoad
            // 
            this.rbTeamlistLoad.Location = new System.Drawing.Point(10, 20);
            this.rbTeamlistLoad.Name = "rbTeamlistLoad";
            this.rbTeamlistLoad.Text = "gespeicherte Teamliste laden";
            this.rbTeamlistLoad.AutoSize = true;
            this.rbTeamlistLoad.CheckedChanged += new System.EventHandler(this.rbTeamlist_CheckedChanged);
            // 
            // rbTeamlistImport
            // 
            this.rbTeamlistImport.Location = new System.Drawing.Point(10, 45);
            this.rbTeamlistImport.Name = "rbTeamlistImport";
            this.rbTeamlistImport.Text = "Teamliste importieren";
            this.rbTeamlistImport.AutoSize = true;
            this.rbTeamlistImport.CheckedChanged += new System.EventHandler(this.rbTeamlist_CheckedChanged);
            // 
            // rbTeamlistEmpty
            // 
            this.rbTeamlistEmpty.Location = new System.Drawing.Point(10, 70);
            this.rbTeamlistEmpty.Name = "rbTeamlistEmpty";
            this.rbTeamlistEmpty.Text = "neue leere Teamliste anlegen";
            this.rbTeamlistEmpty.AutoSize = true;
            this.rbTeamlistEmpty.CheckedChanged += new System.EventHandler(this.rbTeamlist_CheckedChanged);
            // 
            // cbTeamlistAutoLoad
            // 
            this.cbTeamlistAutoLoad.Location = new System.Drawing.Point(10, 100);
            this.cbTeamlistAutoLoad.Name = "cbTeamlistAutoLoad";
            this.cbTeamlistAutoLoad.Text = "letzte Liste automatisch laden";
            this.cbTeamlistAutoLoad.AutoSize = true;
            this.cbTeamlistAutoLoad.CheckedChanged += new System.EventHandler(this.cbTeamlistAutoLoad_CheckedChanged);
            // 
            // gbTeamlistLoad
            // 
            this.gbTeamlistLoad.Controls.Add(this.cbTeamlistauswahl);
            this.gbTeamlistLoad.Controls.Add(this.label14);
            this.gbTeamlistLoad.Location = new System.Drawing.Point(270, 5);
            this.gbTeamlistLoad.Name = "gbTeamlistLoad";
            this.gbTeamlistLoad.Size = new System.Drawing.Size(300, 130);
            this.gbTeamlistLoad.Text = "Teamliste laden";
            this.gbTeamlistLoad.Visible = false;
            // 
            // label14
            // 
            this.label14.Location = new System.Drawing.Point(10, 25);
            this.label14.Name = "label14";
            this.label14.Text = "Teamliste:";
            this.label14.AutoSize = true;
            // 
            // cbTeamlistauswahl
            // 
            this.cbTeamlistauswahl.Location = new System.Drawing.Point(10, 45);
            this.cbTeamlistauswahl.Name = "cbTeamlistauswahl";
            this.cbTeamlistauswahl.Size = new System.Drawing.Size(280, 21);
            this.cbTeamlistauswahl.SelectedIndexChanged += new System.EventHandler(this.cbTeamlistauswahl_SelectedIndexChanged);
            // 
            // gbTeamlistLoadDesc
            // 
            this.gbTeamlistLoadDesc.Controls.Add(this.label21);
            this.gbTeamlistLoadDesc.Location = new System.Drawing.Point(580, 5);
            this.gbTeamlistLoadDesc.Name = "gbTeamlistLoadDesc";
            this.gbTeamlistLoadDesc.Size = new System.Drawing.Size(290, 130);
            this.gbTeamlistLoadDesc.Text = "Hinweis";
            this.gbTeamlistLoadDesc.Visible = false;
            // 
            // label21
            // 
            this.label21.Location = new System.Drawing.Point(10, 20);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(270, 100);
            this.label21.Text = "Wählen Sie eine gespeicherte Teamliste. Sie wird im Editor angezeigt und kann dort bearbeitet werden.";
            // 
            // gbTeamlistImport
            // 
            this.gbTeamlistImport.Controls.Add(this.rbImportAgiltyStar);
            this.gbTeamlistImport.Controls.Add(this.rbImportCap);
            this.gbTeamlistImport.Controls.Add(this.rbImportTT);
            this.gbTeamlistImport.Controls.Add(this.rbImportExcel);
            this.gbTeamlistImport.Location = new System.Drawing.Point(270, 5);
            this.gbTeamlistImport.Name = "gbTeamlistImport";
            this.gbTeamlistImport.Size = new System.Drawing.Size(300, 130);
            this.gbTeamlistImport.Text = "Teamliste importieren";
            this.gbTeamlistImport.Visible = false;
            // 
            // rbImportExcel
            // 
            this.rbImportExcel.Location = new System.Drawing.Point(10, 20);
            this.rbImportExcel.Name = "rbImportExcel";
            this.rbImportExcel.Text = "Excelliste";
            this.rbImportExcel.AutoSize = true;
            this.rbImportExcel.Click += new System.EventHandler(this.btnImport_Click);
            // 
            // rbImportTT
            // 
            this.rbImportTT.Location = new System.Drawing.Point(10, 45);
            this.rbImportTT.Name = "rbImportTT";
            this.rbImportTT.Text = "TimeTracker";
            this.rbImportTT.AutoSize = true;
            this.rbImportTT.Click += new System.EventHandler(this.rbImportTT_Click);
            // 
            // rbImportCap
            // 
            this.rbImportCap.Location = new System.Drawing.Point(10, 70);
            this.rbImportCap.Name = "rbImportCap";
            this.rbImportCap.Text = "CAP-Datei";
            this.rbImportCap.AutoSize = true;
            this.rbImportCap.Click += new System.EventHandler(this.rbImportCap_Click);
            // 
            // rbImportAgiltyStar
            // 
            this.rbImportAgiltyStar.Location = new System.Drawing.Point(10, 95);
            this.rbImportAgiltyStar.Name = "rbImportAgiltyStar";
            this.rbImportAgiltyStar.Text = "AgilityStar";
            this.rbImportAgiltyStar.AutoSize = true;
            this.rbImportAgiltyStar.Enabled = false;
            // 
            // gbTeamlistImportDesc
            // 
            this.gbTeamlistImportDesc.Controls.Add(this.richTextBox2);
            this.gbTeamlistImportDesc.Controls.Add(this.label22);
            this.gbTeamlistImportDesc.Location = new System.Drawing.Point(580, 5);
            this.gbTeamlistImportDesc.Name = "gbTeamlistImportDesc";
            this.gbTeamlistImportDesc.Size = new System.Drawing.Size(290, 130);
            this.gbTeamlistImportDesc.Text = "Hinweis";
            this.gbTeamlistImportDesc.Visible = false;
            // 
            // label22
            // 
            this.label22.Location = new System.Drawing.Point(10, 20);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(270, 100);
            this.label22.Text = "Importieren Sie die Starter aus einer Excelliste, aus TimeTracker oder aus einer CAP-Datei.";
            // 
            // gbTeamlistEmpty
            // 
            this.gbTeamlistEmpty.Controls.Add(this.btnTeamlistNewCancel);
            this.gbTeamlistEmpty.Controls.Add(this.btnTeamlistNewSave);
            this.gbTeamlistEmpty.Controls.Add(this.nudFirstStartNo);
            this.gbTeamlistEmpty.Controls.Add(this.label11);
            this.gbTeamlistEmpty.Controls.Add(this.nudTeamsCnt);
            this.gbTeamlistEmpty.Controls.Add(this.label10);
            this.gbTeamlistEmpty.Controls.Add(this.tbTeamlisteBez);
            this.gbTeamlistEmpty.Controls.Add(this.label9);
            this.gbTeamlistEmpty.Location = new System.Drawing.Point(270, 5);
            this.gbTeamlistEmpty.Name = "gbTeamlistEmpty";
            this.gbTeamlistEmpty.Size = new System.Drawing.Size(300, 130);
            this.gbTeamlistEmpty.Text = "Neue Teamliste";
            this.gbTeamlistEmpty.Visible = false;
            // 
            // label9
            // 
            this.label9.Location = new System.Drawing.Point(10, 22);
            this.label9.Name = "label9";
            this.label9.Text = "Bezeichnung:";
            this.label9.AutoSize = true;
            // 
            // tbTeamlisteBez
            // 
            this.tbTeamlisteBez.Location = new System.Drawing.Point(110, 19);
            this.tbTeamlisteBez.Name = "tbTeamlisteBez";
            this.tbTeamlisteBez.Size = new System.Drawing.Size(180, 20);
            this.tbTeamlisteBez.TextChanged += new System.EventHandler(this.tbTeamlisteBez_TextChanged);
            // 
            // label10
            // 
            this.label10.Location = new System.Drawing.Point(10, 48);
            this.label10.Name = "label10";
            this.label10.Text = "Anzahl Teams:";
            this.label10.AutoSize = true;
            // 
            // nudTeamsCnt
            // 
            this.nudTeamsCnt.Location = new System.Drawing.Point(110, 45);
            this.nudTeamsCnt.Name = "nudTeamsCnt";
            this.nudTeamsCnt.Size = new System.Drawing.Size(60, 20);
            this.nudTeamsCnt.Maximum = new decimal(new int[] { 999, 0, 0, 0 });
            this.nudTeamsCnt.KeyUp += new System.Windows.Forms.KeyEventHandler(this.nudTeamsCnt_KeyUp);
            this.nudTeamsCnt.ValueChanged += new System.EventHandler(this.tbTeamlisteBez_TextChanged);
            // 
            // label11
            // 
            this.label11.Location = new System.Drawing.Point(10, 74);
            this.label11.Name = "label11";
            this.label11.Text = "erste Start-Nr.:";
            this.label11.AutoSize = true;
            // 
            // nudFirstStartNo
            // 
            this.nudFirstStartNo.Location = new System.Drawing.Point(110, 71);
            this.nudFirstStartNo.Name = "nudFirstStartNo";
            this.nudFirstStartNo.Size = new System.Drawing.Size(60, 20);
            this.nudFirstStartNo.Maximum = new decimal(new int[] { 999, 0, 0, 0 });
            this.nudFirstStartNo.Value = new decimal(new int[] { 1, 0, 0, 0 });
            // 
            // btnTeamlistNewSave
            // 
            this.btnTeamlistNewSave.Location = new System.Drawing.Point(110, 98);
            this.btnTeamlistNewSave.Name = "btnTeamlistNewSave";
            this.btnTeamlistNewSave.Size = new System.Drawing.Size(85, 25);
            this.btnTeamlistNewSave.Text = "Speichern";
            this.btnTeamlistNewSave.Enabled = false;
            this.btnTeamlistNewSave.Click += new System.EventHandler(this.btnTeamlistNewSave_Click);
            // 
            // btnTeamlistNewCancel
            // 
            this.btnTeamlistNewCancel.Location = new System.Drawing.Point(205, 98);
            this.btnTeamlistNewCancel.Name = "btnTeamlistNewCancel";
            this.btnTeamlistNewCancel.Size = new System.Drawing.Size(85, 25);
            this.btnTeamlistNewCancel.Text = "Abbrechen";
            this.btnTeamlistNewCancel.Click += new System.EventHandler(this.btnTeamlistNewCancel_Click);
            // 
            // gbTeamlistEmptyDesc
            // 
            this.gbTeamlistEmptyDesc.Controls.Add(this.label25);
            this.gbTeamlistEmptyDesc.Location = new System.Drawing.Point(580, 5);
            this.gbTeamlistEmptyDesc.Name = "gbTeamlistEmptyDesc";
            this.gbTeamlistEmptyDesc.Size = new System.Drawing.Size(290, 130);
            this.gbTeamlistEmptyDesc.Text = "Hinweis";
            this.gbTeamlistEmptyDesc.Visible = false;
            // 
            // label25
            // 
            this.label25.Location = new System.Drawing.Point(10, 20);
            this.label25.Name = "label25";
            this.label25.Size = new System.Drawing.Size(270, 100);
            this.label25.Text = "Legen Sie eine leere Teamliste mit der angegebenen Anzahl an Startern an. Namen und Disziplinen tragen Sie danach im Editor ein.";
            // 
            // panelImportTT
            // 
            this.panelImportTT.Controls.Add(this.button18);
            this.panelImportTT.Controls.Add(this.btnImportCancel);
            this.panelImportTT.Controls.Add(this.cbImportWkList);
            this.panelImportTT.Controls.Add(this.label16);
            this.panelImportTT.Location = new System.Drawing.Point(270, 140);
            this.panelImportTT.Name = "panelImportTT";
            this.panelImportTT.Size = new System.Drawing.Size(600, 80);
            this.panelImportTT.Visible = false;
            // 
            // label16
            // 
            this.label16.Location = new System.Drawing.Point(5, 8);
            this.label16.Name = "label16";
            this.label16.Text = "TimeTracker-Turnier:";
            this.label16.AutoSize = true;
            // 
            // cbImportWkList
            // 
            this.cbImportWkList.Location = new System.Drawing.Point(130, 5);
            this.cbImportWkList.Name = "cbImportWkList";
            this.cbImportWkList.Size = new System.Drawing.Size(300, 21);
            this.cbImportWkList.SelectedIndexChanged += new System.EventHandler(this.cbImportWkList_SelectedIndexChanged);
            // 
            // btnImportCancel
            // 
            this.btnImportCancel.Location = new System.Drawing.Point(440, 3);
            this.btnImportCancel.Name = "btnImportCancel";
            this.btnImportCancel.Size = new System.Drawing.Size(85, 25);
            this.btnImportCancel.Text = "Abbrechen";
            this.btnImportCancel.Click += new System.EventHandler(this.btnImportCancel_Click);
            // 
            // button18
            // 
            this.button18.Location = new System.Drawing.Point(530, 3);
            this.button18.Name = "button18";
            this.button18.Size = new System.Drawing.Size(60, 25);
            this.button18.Text = "";
            this.button18.Visible = false;
            // 
            // label8
            // 
            this.label8.Location = new System.Drawing.Point(10, 145);
            this.label8.Name = "label8";
            this.label8.Text = "";
            this.label8.AutoSize = true;
            // 
            // label12
            // 
            this.label12.Location = new System.Drawing.Point(10, 165);
            this.label12.Name = "label12";
            this.label12.Text = "";
            this.label12.AutoSize = true;
            // 
            // label13
            // 
            this.label13.Location = new System.Drawing.Point(10, 185);
            this.label13.Name = "label13";
            this.label13.Text = "";
            this.label13.AutoSize = true;
            // 
            // label15
            // 
            this.label15.Location = new System.Drawing.Point(10, 205);
            this.label15.Name = "label15";
            this.label15.Text = "";
            this.label15.AutoSize = true;
            // 
            // gbEditTeamlist
            // 
            this.gbEditTeamlist.Controls.Add(this.dgvEditTeamlist);
            this.gbEditTeamlist.Controls.Add(this.bNavTeamlistenEditor);
            this.gbEditTeamlist.Name = "gbEditTeamlist";
            this.gbEditTeamlist.Size = new System.Drawing.Size(894, 428);
            this.gbEditTeamlist.Text = "Teamlisten-Editor";
            this.gbEditTeamlist.Dock = System.Windows.Forms.DockStyle.Fill;
            // 
            // dgvEditTeamlist
            // 
            this.dgvEditTeamlist.Name = "dgvEditTeamlist";
            this.dgvEditTeamlist.Size = new System.Drawing.Size(888, 380);
            this.dgvEditTeamlist.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvEditTeamlist.AllowUserToAddRows = false;
            this.dgvEditTeamlist.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvEditTeamlist.ContextMenuStrip = this.ctxEditMenu;
            this.dgvEditTeamlist.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(this.dgvEditTeamlist_EditingControlShowing);
            this.dgvEditTeamlist.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvEditTeamlist_CellValueChanged);
            this.dgvEditTeamlist.Resize += new System.EventHandler(this.dgvTeilnehmer_Resize);
            this.dgvEditTeamlist.DataBindingComplete += new System.Windows.Forms.DataGridViewBindingCompleteEventHandler(this.dgv_DataBindingComplete);
            // 
            // bNavTeamlistenEditor
            // 
            this.bNavTeamlistenEditor.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.bindingNavigatorMoveFirstItem,
            this.bindingNavigatorMovePreviousItem,
            this.bindingNavigatorSeparator,
            this.bindingNavigatorPositionItem,
            this.bindingNavigatorCountItem,
            this.bindingNavigatorSeparator1,
            this.bindingNavigatorMoveNextItem,
            this.bindingNavigatorMoveLastItem,
            this.bindingNavigatorSeparator2,
            this.bindingNavigatorAddNewItem,
            this.toolStripSeparator2,
            this.toolStripLabel1,
            this.tsBtnStartNoUp,
            this.tsBtnStartNoDown,
            this.toolStripLabel2,
            this.tsBtnStartPosUp,
            this.tsBtnStartPosDown,
            this.toolStripLabel5,
            this.tsBtnWkStart,
            this.toolStripLabel4});
            this.bNavTeamlistenEditor.Name = "bNavTeamlistenEditor";
            this.bNavTeamlistenEditor.AddNewItem = this.bindingNavigatorAddNewItem;
            this.bNavTeamlistenEditor.CountItem = this.bindingNavigatorCountItem;
            this.bNavTeamlistenEditor.CountItemFormat = "von {0}";
            this.bNavTeamlistenEditor.DeleteItem = null;
            this.bNavTeamlistenEditor.MoveFirstItem = this.bindingNavigatorMoveFirstItem;
            this.bNavTeamlistenEditor.MoveLastItem = this.bindingNavigatorMoveLastItem;
            this.bNavTeamlistenEditor.MoveNextItem = this.bindingNavigatorMoveNextItem;
            this.bNavTeamlistenEditor.MovePreviousItem = this.bindingNavigatorMovePreviousItem;
            this.bNavTeamlistenEditor.PositionItem = this.bindingNavigatorPositionItem;
            // 
            // bindingNavigatorMoveFirstItem
            // 
            this.bindingNavigatorMoveFirstItem.Name = "bindingNavigatorMoveFirstItem";
            this.bindingNavigatorMoveFirstItem.Text = "|<";
            // 
            // bindingNavigatorMovePreviousItem
            // 
            this.bindingNavigatorMovePreviousItem.Name = "bindingNavigatorMovePreviousItem";
            this.bindingNavigatorMovePreviousItem.Text = "<";
            // 
            // bindingNavigatorSeparator
            // 
            this.bindingNavigatorSeparator.Name = "bindingNavigatorSeparator";
            // 
            // bindingNavigatorPositionItem
            // 
            this.bindingNavigatorPositionItem.Name = "bindingNavigatorPositionItem";
            this.bindingNavigatorPositionItem.Text = "0";
            // 
            // bindingNavigatorCountItem
            // 
            this.bindingNavigatorCountItem.Name = "bindingNavigatorCountItem";
            this.bindingNavigatorCountItem.Text = "von {0}";
            // 
            // bindingNavigatorSeparator1
            // 
            this.bindingNavigatorSeparator1.Name = "bindingNavigatorSeparator1";
            // 
            // bindingNavigatorMoveNextItem
            // 
            this.bindingNavigatorMoveNextItem.Name = "bindingNavigatorMoveNextItem";
            this.bindingNavigatorMoveNextItem.Text = ">";
            // 
            // bindingNavigatorMoveLastItem
            // 
            this.bindingNavigatorMoveLastItem.Name = "bindingNavigatorMoveLastItem";
            this.bindingNavigatorMoveLastItem.Text = ">|";
            // 
            // bindingNavigatorSeparator2
            // 
            this.bindingNavigatorSeparator2.Name = "bindingNavigatorSeparator2";
            // 
            // bindingNavigatorAddNewItem
            // 
            this.bindingNavigatorAddNewItem.Name = "bindingNavigatorAddNewItem";
            this.bindingNavigatorAddNewItem.Text = "Neu";
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            // 
            // toolStripLabel1
            // 
            this.toolStripLabel1.Name = "toolStripLabel1";
            this.toolStripLabel1.Text = "Start-Nr.";
            // 
            // tsBtnStartNoUp
            // 
            this.tsBtnStartNoUp.Name = "tsBtnStartNoUp";
            this.tsBtnStartNoUp.Text = "auf";
            this.tsBtnStartNoUp.Click += new System.EventHandler(this.tsBtnStartNoPos_Click);
            // 
            // tsBtnStartNoDown
            // 
            this.tsBtnStartNoDown.Name = "tsBtnStartNoDown";
            this.tsBtnStartNoDown.Text = "ab";
            this.tsBtnStartNoDown.Click += new System.EventHandler(this.tsBtnStartNoPos_Click);
            // 
            // toolStripLabel2
            // 
            this.toolStripLabel2.Name = "toolStripLabel2";
            this.toolStripLabel2.Text = "Start-Pos.";
            // 
            // tsBtnStartPosUp
            // 
            this.tsBtnStartPosUp.Name = "tsBtnStartPosUp";
            this.tsBtnStartPosUp.Text = "auf";
            this.tsBtnStartPosUp.Click += new System.EventHandler(this.tsBtnStartNoPos_Click);
            // 
            // tsBtnStartPosDown
            // 
            this.tsBtnStartPosDown.Name = "tsBtnStartPosDown";
            this.tsBtnStartPosDown.Text = "ab";
            this.tsBtnStartPosDown.Click += new System.EventHandler(this.tsBtnStartNoPos_Click);
            // 
            // toolStripLabel5
            // 
            this.toolStripLabel5.Name = "toolStripLabel5";
            this.toolStripLabel5.Text = "|";
            // 
            // tsBtnWkStart
            // 
            this.tsBtnWkStart.Name = "tsBtnWkStart";
            this.tsBtnWkStart.Text = "Wettkampf starten";
            this.tsBtnWkStart.Enabled = false;
            this.tsBtnWkStart.Click += new System.EventHandler(this.btnStartWk_Click);
            // 
            // toolStripLabel4
            // 
            this.toolStripLabel4.Name = "toolStripLabel4";
            this.toolStripLabel4.Text = "";
            // 
            // panelDisplay
            // 
            this.panelDisplay.Controls.Add(this.panelTime);
            this.panelDisplay.Controls.Add(this.panelVorschau);
            this.panelDisplay.Controls.Add(this.LCD4);
            this.panelDisplay.Controls.Add(this.LCD3);
            this.panelDisplay.Controls.Add(this.LCD2);
            this.panelDisplay.Controls.Add(this.LCD1);
            this.panelDisplay.Location = new System.Drawing.Point(10, 10);
            this.panelDisplay.Name = "panelDisplay";
            this.panelDisplay.Size = new System.Drawing.Size(542, 270);
            this.panelDisplay.BackColor = System.Drawing.Color.Black;
            // 
            // LCD1
            // 
            this.LCD1.Location = new System.Drawing.Point(5, 5);
            this.LCD1.Name = "LCD1";
            this.LCD1.Size = new System.Drawing.Size(530, 40);
            this.LCD1.Text = "";
            this.LCD1.Font = new System.Drawing.Font("Courier New", 22F, System.Drawing.FontStyle.Bold);
            this.LCD1.ForeColor = System.Drawing.Color.Lime;
            // 
            // LCD2
            // 
            this.LCD2.Location = new System.Drawing.Point(5, 50);
            this.LCD2.Name = "LCD2";
            this.LCD2.Size = new System.Drawing.Size(530, 40);
            this.LCD2.Text = "";
            this.LCD2.Font = new System.Drawing.Font("Courier New", 22F, System.Drawing.FontStyle.Bold);
            this.LCD2.ForeColor = System.Drawing.Color.Lime;
            // 
            // LCD3
            // 
            this.LCD3.Location = new System.Drawing.Point(5, 95);
            this.LCD3.Name = "LCD3";
            this.LCD3.Size = new System.Drawing.Size(530, 40);
            this.LCD3.Text = "";
            this.LCD3.Font = new System.Drawing.Font("Courier New", 22F, System.Drawing.FontStyle.Bold);
            this.LCD3.ForeColor = System.Drawing.Color.Lime;
            // 
            // LCD4
            // 
            this.LCD4.Location = new System.Drawing.Point(5, 140);
            this.LCD4.Name = "LCD4";
            this.LCD4.Size = new System.Drawing.Size(530, 40);
            this.LCD4.Text = "";
            this.LCD4.Font = new System.Drawing.Font("Courier New", 22F, System.Drawing.FontStyle.Bold);
            this.LCD4.ForeColor = System.Drawing.Color.Lime;
            // 
            // panelVorschau
            // 
            this.panelVorschau.Controls.Add(this.label28);
            this.panelVorschau.Controls.Add(this.label27);
            this.panelVorschau.Controls.Add(this.label26);
            this.panelVorschau.Controls.Add(this.LCD4_3);
            this.panelVorschau.Controls.Add(this.LCD4_2);
            this.panelVorschau.Controls.Add(this.LCD4_1);
            this.panelVorschau.Location = new System.Drawing.Point(0, 140);
            this.panelVorschau.Name = "panelVorschau";
            this.panelVorschau.Size = new System.Drawing.Size(542, 130);
            this.panelVorschau.BackColor = System.Drawing.Color.Black;
            this.panelVorschau.Visible = false;
            // 
            // LCD4_1
            // 
            this.LCD4_1.Location = new System.Drawing.Point(5, 0);
            this.LCD4_1.Name = "LCD4_1";
            this.LCD4_1.Size = new System.Drawing.Size(460, 40);
            this.LCD4_1.Text = "";
            this.LCD4_1.Font = new System.Drawing.Font("Courier New", 22F, System.Drawing.FontStyle.Bold);
            this.LCD4_1.ForeColor = System.Drawing.Color.Lime;
            // 
            // LCD4_2
            // 
            this.LCD4_2.Location = new System.Drawing.Point(5, 42);
            this.LCD4_2.Name = "LCD4_2";
            this.LCD4_2.Size = new System.Drawing.Size(460, 40);
            this.LCD4_2.Text = "";
            this.LCD4_2.Font = new System.Drawing.Font("Courier New", 22F, System.Drawing.FontStyle.Bold);
            this.LCD4_2.ForeColor = System.Drawing.Color.Lime;
            // 
            // LCD4_3
            // 
            this.LCD4_3.Location = new System.Drawing.Point(5, 84);
            this.LCD4_3.Name = "LCD4_3";
            this.LCD4_3.Size = new System.Drawing.Size(460, 40);
            this.LCD4_3.Text = "";
            this.LCD4_3.Font = new System.Drawing.Font("Courier New", 22F, System.Drawing.FontStyle.Bold);
            this.LCD4_3.ForeColor = System.Drawing.Color.Lime;
            // 
            // panelTime
            // 
            this.panelTime.Controls.Add(this.LCD5_2);
            this.panelTime.Controls.Add(this.LCD5_1);
            this.panelTime.Location = new System.Drawing.Point(0, 50);
            this.panelTime.Name = "panelTime";
            this.panelTime.Size = new System.Drawing.Size(542, 220);
            this.panelTime.BackColor = System.Drawing.Color.Black;
            this.panelTime.Visible = false;
            this.panelTime.Resize += new System.EventHandler(this.panelTime_Resize);
            // 
            // LCD5_1
            // 
            this.LCD5_1.Location = new System.Drawing.Point(5, 0);
            this.LCD5_1.Name = "LCD5_1";
            this.LCD5_1.Size = new System.Drawing.Size(530, 40);
            this.LCD5_1.Text = "";
            this.LCD5_1.Font = new System.Drawing.Font("Courier New", 22F, System.Drawing.FontStyle.Bold);
            this.LCD5_1.ForeColor = System.Drawing.Color.Lime;
            // 
            // LCD5_2
            // 
            this.LCD5_2.Location = new System.Drawing.Point(83, 18);
            this.LCD5_2.Name = "LCD5_2";
            this.LCD5_2.Size = new System.Drawing.Size(471, 130);
            this.LCD5_2.Text = "";
            this.LCD5_2.Font = new System.Drawing.Font("Courier New", 84F, System.Drawing.FontStyle.Bold);
            this.LCD5_2.ForeColor = System.Drawing.Color.Lime;
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(10, 290);
            this.label3.Name = "label3";
            this.label3.Text = "LS 1";
            this.label3.AutoSize = true;
            this.label3.ForeColor = System.Drawing.Color.White;
            // 
            // ls1LED
            // 
            this.ls1LED.Location = new System.Drawing.Point(50, 286);
            this.ls1LED.Name = "ls1LED";
            this.ls1LED.Size = new System.Drawing.Size(20, 20);
            this.ls1LED.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(90, 290);
            this.label4.Name = "label4";
            this.label4.Text = "LS 2";
            this.label4.AutoSize = true;
            this.label4.ForeColor = System.Drawing.Color.White;
            // 
            // ls2LED
            // 
            this.ls2LED.Location = new System.Drawing.Point(130, 286);
            this.ls2LED.Name = "ls2LED";
            this.ls2LED.Size = new System.Drawing.Size(20, 20);
            this.ls2LED.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            // 
            // label6
            // 
            this.label6.Location = new System.Drawing.Point(170, 290);
            this.label6.Name = "label6";
            this.label6.Text = "Scanner";
            this.label6.AutoSize = true;
            this.label6.ForeColor = System.Drawing.Color.White;
            // 
            // scnLED
            // 
            this.scnLED.Location = new System.Drawing.Point(230, 286);
            this.scnLED.Name = "scnLED";
            this.scnLED.Size = new System.Drawing.Size(20, 20);
            this.scnLED.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            // 
            // pAkkuBasis
            // 
            this.pAkkuBasis.Controls.Add(this.lBasis);
            this.pAkkuBasis.Controls.Add(this.akkuBasis);
            this.pAkkuBasis.Location = new System.Drawing.Point(10, 315);
            this.pAkkuBasis.Name = "pAkkuBasis";
            this.pAkkuBasis.Size = new System.Drawing.Size(170, 40);
            this.pAkkuBasis.Visible = false;
            // 
            // akkuBasis
            // 
            this.akkuBasis.Location = new System.Drawing.Point(3, 3);
            this.akkuBasis.Name = "akkuBasis";
            this.akkuBasis.Size = new System.Drawing.Size(164, 15);
            this.akkuBasis.Minimum = 600;
            this.akkuBasis.Maximum = 850;
            this.akkuBasis.Value = 600;
            // 
            // lBasis
            // 
            this.lBasis.Location = new System.Drawing.Point(3, 21);
            this.lBasis.Name = "lBasis";
            this.lBasis.Text = "Basis";
            this.lBasis.AutoSize = true;
            // 
            // pAkkuLS1
            // 
            this.pAkkuLS1.Controls.Add(this.lLs1);
            this.pAkkuLS1.Controls.Add(this.akkuLS1);
            this.pAkkuLS1.Location = new System.Drawing.Point(190, 315);
            this.pAkkuLS1.Name = "pAkkuLS1";
            this.pAkkuLS1.Size = new System.Drawing.Size(170, 40);
            this.pAkkuLS1.Visible = false;
            // 
            // akkuLS1
            // 
            this.akkuLS1.Location = new System.Drawing.Point(3, 3);
            this.akkuLS1.Name = "akkuLS1";
            this.akkuLS1.Size = new System.Drawing.Size(164, 15);
            this.akkuLS1.Minimum = 600;
            this.akkuLS1.Maximum = 850;
            this.akkuLS1.Value = 600;
            // 
            // lLs1
            // 
            this.lLs1.Location = new System.Drawing.Point(3, 21);
            this.lLs1.Name = "lLs1";
            this.lLs1.Text = "LS 1";
            this.lLs1.AutoSize = true;
            // 
            // pAkkuLS2
            // 
            this.pAkkuLS2.Controls.Add(this.lLs2);
            this.pAkkuLS2.Controls.Add(this.akkuLS2);
            this.pAkkuLS2.Location = new System.Drawing.Point(370, 315);
            this.pAkkuLS2.Name = "pAkkuLS2";
            this.pAkkuLS2.Size = new System.Drawing.Size(170, 40);
            this.pAkkuLS2.Visible = false;
            // 
            // akkuLS2
            // 
            this.akkuLS2.Location = new System.Drawing.Point(3, 3);
            this.akkuLS2.Name = "akkuLS2";
            this.akkuLS2.Size = new System.Drawing.Size(164, 15);
            this.akkuLS2.Minimum = 600;
            this.akkuLS2.Maximum = 850;
            this.akkuLS2.Value = 600;
            // 
            // lLs2
            // 
            this.lLs2.Location = new System.Drawing.Point(3, 21);
            this.lLs2.Name = "lLs2";
            this.lLs2.Text = "LS 2";
            this.lLs2.AutoSize = true;
            // 
            // label50
            // 
            this.label50.Location = new System.Drawing.Point(10, 362);
            this.label50.Name = "label50";
            this.label50.Text = "Tastatur";
            this.label50.AutoSize = true;
            this.label50.ForeColor = System.Drawing.Color.White;
            // 
            // panelKeyboard
            // 
            this.panelKeyboard.Controls.Add(this.pKeyboard);
            this.panelKeyboard.Location = new System.Drawing.Point(10, 380);
            this.panelKeyboard.Name = "panelKeyboard";
            this.panelKeyboard.Size = new System.Drawing.Size(250, 200);
            // 
            // pKeyboard
            // 
            this.pKeyboard.Controls.Add(this.button12);
            this.pKeyboard.Controls.Add(this.button11);
            this.pKeyboard.Controls.Add(this.button10);
            this.pKeyboard.Controls.Add(this.button9);
            this.pKeyboard.Controls.Add(this.button8);
            this.pKeyboard.Controls.Add(this.button7);
            this.pKeyboard.Controls.Add(this.button6);
            this.pKeyboard.Controls.Add(this.button5);
            this.pKeyboard.Controls.Add(this.button4);
            this.pKeyboard.Controls.Add(this.button3);
            this.pKeyboard.Controls.Add(this.button2);
            this.pKeyboard.Controls.Add(this.button1);
            this.pKeyboard.Name = "pKeyboard";
            this.pKeyboard.Size = new System.Drawing.Size(250, 200);
            this.pKeyboard.Dock = System.Windows.Forms.DockStyle.Fill;
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(5, 5);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(75, 44);
            this.button1.Text = "1";
            this.button1.Click += new System.EventHandler(this.button_Click);
            // 
            // button2
            // 
            this.button2.Location = new System.Drawing.Point(85, 5);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(75, 44);
            this.button2.Text = "2";
            this.button2.Click += new System.EventHandler(this.button_Click);
            // 
            // button3
            // 
            this.button3.Location = new System.Drawing.Point(165, 5);
            this.button3.Name = "button3";
            this.button3.Size = new System.Drawing.Size(75, 44);
            this.button3.Text = "3";
            this.button3.Click += new System.EventHandler(this.button_Click);
            // 
            // button4
            // 
            this.button4.Location = new System.Drawing.Point(5, 53);
            this.button4.Name = "button4";
            this.button4.Size = new System.Drawing.Size(75, 44);
            this.button4.Text = "4";
            this.button4.Click += new System.EventHandler(this.button_Click);
            // 
            // button5
            // 
            this.button5.Location = new System.Drawing.Point(85, 53);
            this.button5.Name = "button5";
            this.button5.Size = new System.Drawing.Size(75, 44);
            this.button5.Text = "5";
            this.button5.Click += new System.EventHandler(this.button_Click);
            // 
            // button6
            // 
            this.button6.Location = new System.Drawing.Point(165, 53);
            this.button6.Name = "button6";
            this.button6.Size = new System.Drawing.Size(75, 44);
            this.button6.Text = "6";
            this.button6.Click += new System.EventHandler(this.button_Click);
            // 
            // button7
            // 
            this.button7.Location = new System.Drawing.Point(5, 101);
            this.button7.Name = "button7";
            this.button7.Size = new System.Drawing.Size(75, 44);
            this.button7.Text = "7";
            this.button7.Click += new System.EventHandler(this.button_Click);
            // 
            // button8
            // 
            this.button8.Location = new System.Drawing.Point(85, 101);
            this.button8.Name = "button8";
            this.button8.Size = new System.Drawing.Size(75, 44);
            this.button8.Text = "8";
            this.button8.Click += new System.EventHandler(this.button_Click);
            // 
            // button9
            // 
            this.button9.Location = new System.Drawing.Point(165, 101);
            this.button9.Name = "button9";
            this.button9.Size = new System.Drawing.Size(75, 44);
            this.button9.Text = "9";
            this.button9.Click += new System.EventHandler(this.button_Click);
            // 
            // button10
            // 
            this.button10.Location = new System.Drawing.Point(5, 149);
            this.button10.Name = "button10";
            this.button10.Size = new System.Drawing.Size(75, 44);
            this.button10.Text = "*";
            this.button10.Click += new System.EventHandler(this.button_Click);
            // 
            // button11
            // 
            this.button11.Location = new System.Drawing.Point(85, 149);
            this.button11.Name = "button11";
            this.button11.Size = new System.Drawing.Size(75, 44);
            this.button11.Text = "0";
            this.button11.Click += new System.EventHandler(this.button_Click);
            // 
            // button12
            // 
            this.button12.Location = new System.Drawing.Point(165, 149);
            this.button12.Name = "button12";
            this.button12.Size = new System.Drawing.Size(75, 44);
            this.button12.Text = "#";
            this.button12.Click += new System.EventHandler(this.button_Click);
            // 
            // panelNotConnected
            // 
            this.panelNotConnected.Controls.Add(this.btnConnect);
            this.panelNotConnected.Controls.Add(this.richTextBox1);
            this.panelNotConnected.Controls.Add(this.label24);
            this.panelNotConnected.Location = new System.Drawing.Point(270, 380);
            this.panelNotConnected.Name = "panelNotConnected";
            this.panelNotConnected.Size = new System.Drawing.Size(280, 110);
            this.panelNotConnected.Visible = false;
            // 
            // label24
            // 
            this.label24.Location = new System.Drawing.Point(3, 3);
            this.label24.Name = "label24";
            this.label24.Text = "Keine Basisstation gefunden";
            this.label24.AutoSize = true;
            this.label24.ForeColor = System.Drawing.Color.White;
            // 
            // richTextBox1
            // 
            this.richTextBox1.Location = new System.Drawing.Point(3, 20);
            this.richTextBox1.Name = "richTextBox1";
            this.richTextBox1.Size = new System.Drawing.Size(274, 50);
            this.richTextBox1.Text = "Schließen Sie die Basisstation an und klicken Sie auf Verbinden; ohne Basis läuft die Zeitnahme als Simulation.";
            this.richTextBox1.ReadOnly = true;
            // 
            // btnConnect
            // 
            this.btnConnect.Location = new System.Drawing.Point(3, 76);
            this.btnConnect.Name = "btnConnect";
            this.btnConnect.Size = new System.Drawing.Size(100, 28);
            this.btnConnect.Text = "Verbinden";
            this.btnConnect.Click += new System.EventHandler(this.btnConnect_Click);
            // 
            // gbRunThsHistorie
            // 
            this.gbRunThsHistorie.Controls.Add(this.button13);
            this.gbRunThsHistorie.Controls.Add(this.rtHistorie);
            this.gbRunThsHistorie.Location = new System.Drawing.Point(270, 495);
            this.gbRunThsHistorie.Name = "gbRunThsHistorie";
            this.gbRunThsHistorie.Size = new System.Drawing.Size(280, 100);
            this.gbRunThsHistorie.Text = "Historie";
            this.gbRunThsHistorie.ForeColor = System.Drawing.Color.White;
            // 
            // rtHistorie
            // 
            this.rtHistorie.Location = new System.Drawing.Point(5, 16);
            this.rtHistorie.Name = "rtHistorie";
            this.rtHistorie.Size = new System.Drawing.Size(210, 78);
            this.rtHistorie.ReadOnly = true;
            this.rtHistorie.TextChanged += new System.EventHandler(this.rtHistorie_TextChanged);
            // 
            // button13
            // 
            this.button13.Location = new System.Drawing.Point(220, 16);
            this.button13.Name = "button13";
            this.button13.Size = new System.Drawing.Size(55, 28);
            this.button13.Text = "Export";
            this.button13.ForeColor = System.Drawing.Color.Black;
            this.button13.Click += new System.EventHandler(this.button13_Click);
            // 
            // btnCloseDisplay
            // 
            this.btnCloseDisplay.Location = new System.Drawing.Point(10, 585);
            this.btnCloseDisplay.Name = "btnCloseDisplay";
            this.btnCloseDisplay.Size = new System.Drawing.Size(120, 28);
            this.btnCloseDisplay.Text = "Zur Teamliste";
            this.btnCloseDisplay.Click += new System.EventHandler(this.buttonNavigation_Click);
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.label39);
            this.groupBox3.Controls.Add(this.tbMultiplikator);
            this.groupBox3.Controls.Add(this.lMultiplikator);
            this.groupBox3.Controls.Add(this.label38);
            this.groupBox3.Controls.Add(this.tbMaxZeit);
            this.groupBox3.Controls.Add(this.label37);
            this.groupBox3.Controls.Add(this.label36);
            this.groupBox3.Controls.Add(this.tbStdZeit);
            this.groupBox3.Controls.Add(this.label35);
            this.groupBox3.Controls.Add(this.label32);
            this.groupBox3.Controls.Add(this.tbLaenge);
            this.groupBox3.Controls.Add(this.label31);
            this.groupBox3.Controls.Add(this.cbWhiteDog);
            this.groupBox3.Controls.Add(this.cbGruppe);
            this.groupBox3.Controls.Add(this.label5);
            this.groupBox3.Controls.Add(this.cbDisziplin);
            this.groupBox3.Controls.Add(this.label2);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(320, 110);
            this.groupBox3.Text = "Wettkampf";
            this.groupBox3.Dock = System.Windows.Forms.DockStyle.Top;
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(8, 22);
            this.label2.Name = "label2";
            this.label2.Text = "Disziplin:";
            this.label2.AutoSize = true;
            // 
            // cbDisziplin
            // 
            this.cbDisziplin.Location = new System.Drawing.Point(70, 19);
            this.cbDisziplin.Name = "cbDisziplin";
            this.cbDisziplin.Size = new System.Drawing.Size(110, 21);
            this.cbDisziplin.SelectedIndexChanged += new System.EventHandler(this.cbDisziplin_SelectedIndexChanged);
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(190, 22);
            this.label5.Name = "label5";
            this.label5.Text = "Gruppe:";
            this.label5.AutoSize = true;
            // 
            // cbGruppe
            // 
            this.cbGruppe.Location = new System.Drawing.Point(245, 19);
            this.cbGruppe.Name = "cbGruppe";
            this.cbGruppe.Size = new System.Drawing.Size(90, 21);
            this.cbGruppe.SelectedIndexChanged += new System.EventHandler(this.cbDisziplin_SelectedIndexChanged);
            // 
            // cbWhiteDog
            // 
            this.cbWhiteDog.Location = new System.Drawing.Point(345, 21);
            this.cbWhiteDog.Name = "cbWhiteDog";
            this.cbWhiteDog.Text = "White Dog";
            this.cbWhiteDog.AutoSize = true;
            // 
            // label31
            // 
            this.label31.Location = new System.Drawing.Point(8, 52);
            this.label31.Name = "label31";
            this.label31.Text = "Länge:";
            this.label31.AutoSize = true;
            // 
            // tbLaenge
            // 
            this.tbLaenge.Location = new System.Drawing.Point(63, 49);
            this.tbLaenge.Name = "tbLaenge";
            this.tbLaenge.Size = new System.Drawing.Size(45, 20);
            this.tbLaenge.Text = "0";
            this.tbLaenge.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.attributes_KeyPressed);
            this.tbLaenge.KeyUp += new System.Windows.Forms.KeyEventHandler(this.attributes_KeyUp);
            this.tbLaenge.TextChanged += new System.EventHandler(this.attributes_TextChanged);
            // 
            // label32
            // 
            this.label32.Location = new System.Drawing.Point(110, 52);
            this.label32.Name = "label32";
            this.label32.Text = "m";
            this.label32.AutoSize = true;
            // 
            // label35
            // 
            this.label35.Location = new System.Drawing.Point(128, 52);
            this.label35.Name = "label35";
            this.label35.Text = "Std.-Zeit:";
            this.label35.AutoSize = true;
            // 
            // tbStdZeit
            // 
            this.tbStdZeit.Location = new System.Drawing.Point(183, 49);
            this.tbStdZeit.Name = "tbStdZeit";
            this.tbStdZeit.Size = new System.Drawing.Size(45, 20);
            this.tbStdZeit.Text = "0";
            this.tbStdZeit.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.attributes_KeyPressed);
            this.tbStdZeit.KeyUp += new System.Windows.Forms.KeyEventHandler(this.attributes_KeyUp);
            this.tbStdZeit.TextChanged += new System.EventHandler(this.attributes_TextChanged);
            // 
            // label36
            // 
            this.label36.Location = new System.Drawing.Point(230, 52);
            this.label36.Name = "label36";
            this.label36.Text = "s";
            this.label36.AutoSize = true;
            // 
            // label37
            // 
            this.label37.Location = new System.Drawing.Point(258, 52);
            this.label37.Name = "label37";
            this.label37.Text = "Max.-Zeit:";
            this.label37.AutoSize = true;
            // 
            // tbMaxZeit
            // 
            this.tbMaxZeit.Location = new System.Drawing.Point(313, 49);
            this.tbMaxZeit.Name = "tbMaxZeit";
            this.tbMaxZeit.Size = new System.Drawing.Size(45, 20);
            this.tbMaxZeit.Text = "0";
            this.tbMaxZeit.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.attributes_KeyPressed);
            this.tbMaxZeit.KeyUp += new System.Windows.Forms.KeyEventHandler(this.attributes_KeyUp);
            this.tbMaxZeit.TextChanged += new System.EventHandler(this.attributes_TextChanged);
            // 
            // label38
            // 
            this.label38.Location = new System.Drawing.Point(360, 52);
            this.label38.Name = "label38";
            this.label38.Text = "s";
            this.label38.AutoSize = true;
            // 
            // lMultiplikator
            // 
            this.lMultiplikator.Location = new System.Drawing.Point(8, 82);
            this.lMultiplikator.Name = "lMultiplikator";
            this.lMultiplikator.Text = "Faktor:";
            this.lMultiplikator.AutoSize = true;
            // 
            // tbMultiplikator
            // 
            this.tbMultiplikator.Location = new System.Drawing.Point(83, 79);
            this.tbMultiplikator.Name = "tbMultiplikator";
            this.tbMultiplikator.Size = new System.Drawing.Size(45, 20);
            this.tbMultiplikator.Text = "0";
            this.tbMultiplikator.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.attributes_KeyPressed);
            this.tbMultiplikator.KeyUp += new System.Windows.Forms.KeyEventHandler(this.attributes_KeyUp);
            this.tbMultiplikator.TextChanged += new System.EventHandler(this.attributes_TextChanged);
            // 
            // label39
            // 
            this.label39.Location = new System.Drawing.Point(135, 82);
            this.label39.Name = "label39";
            this.label39.Text = "m/s";
            this.label39.AutoSize = true;
            // 
            // panelInfo
            // 
            this.panelInfo.Controls.Add(this.gbStartRf);
            this.panelInfo.Controls.Add(this.panelNewScann);
            this.panelInfo.Controls.Add(this.lsc5);
            this.panelInfo.Controls.Add(this.lsc4);
            this.panelInfo.Controls.Add(this.lsc3);
            this.panelInfo.Controls.Add(this.lsc2);
            this.panelInfo.Controls.Add(this.lsc1);
            this.panelInfo.Controls.Add(this.label40);
            this.panelInfo.Controls.Add(this.lReadyTeilnehmer3);
            this.panelInfo.Controls.Add(this.label34);
            this.panelInfo.Controls.Add(this.lReadyTeilnehmer2);
            this.panelInfo.Controls.Add(this.label33);
            this.panelInfo.Controls.Add(this.lReadyTeilnehmer1);
            this.panelInfo.Controls.Add(this.label30);
            this.panelInfo.Controls.Add(this.lNextTeilnehmer);
            this.panelInfo.Controls.Add(this.label29);
            this.panelInfo.Name = "panelInfo";
            this.panelInfo.Size = new System.Drawing.Size(320, 150);
            this.panelInfo.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelInfo.BackColor = System.Drawing.Color.WhiteSmoke;
            // 
            // label29
            // 
            this.label29.Location = new System.Drawing.Point(8, 8);
            this.label29.Name = "label29";
            this.label29.Text = "Aufruf:";
            this.label29.AutoSize = true;
            // 
            // lNextTeilnehmer
            // 
            this.lNextTeilnehmer.Location = new System.Drawing.Point(90, 4);
            this.lNextTeilnehmer.Name = "lNextTeilnehmer";
            this.lNextTeilnehmer.Text = "---";
            this.lNextTeilnehmer.AutoSize = true;
            this.lNextTeilnehmer.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Bold);
            // 
            // label30
            // 
            this.label30.Location = new System.Drawing.Point(8, 36);
            this.label30.Name = "label30";
            this.label30.Text = "Bereit:";
            this.label30.AutoSize = true;
            // 
            // lReadyTeilnehmer1
            // 
            this.lReadyTeilnehmer1.Location = new System.Drawing.Point(90, 33);
            this.lReadyTeilnehmer1.Name = "lReadyTeilnehmer1";
            this.lReadyTeilnehmer1.Text = "---";
            this.lReadyTeilnehmer1.AutoSize = true;
            this.lReadyTeilnehmer1.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F);
            // 
            // label33
            // 
            this.label33.Location = new System.Drawing.Point(150, 36);
            this.label33.Name = "label33";
            this.label33.Text = "danach:";
            this.label33.AutoSize = true;
            // 
            // lReadyTeilnehmer2
            // 
            this.lReadyTeilnehmer2.Location = new System.Drawing.Point(210, 33);
            this.lReadyTeilnehmer2.Name = "lReadyTeilnehmer2";
            this.lReadyTeilnehmer2.Text = "---";
            this.lReadyTeilnehmer2.AutoSize = true;
            this.lReadyTeilnehmer2.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F);
            // 
            // label34
            // 
            this.label34.Location = new System.Drawing.Point(260, 36);
            this.label34.Name = "label34";
            this.label34.Text = "/";
            this.label34.AutoSize = true;
            // 
            // lReadyTeilnehmer3
            // 
            this.lReadyTeilnehmer3.Location = new System.Drawing.Point(280, 33);
            this.lReadyTeilnehmer3.Name = "lReadyTeilnehmer3";
            this.lReadyTeilnehmer3.Text = "---";
            this.lReadyTeilnehmer3.AutoSize = true;
            this.lReadyTeilnehmer3.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F);
            // 
            // label40
            // 
            this.label40.Location = new System.Drawing.Point(8, 64);
            this.label40.Name = "label40";
            this.label40.Text = "Gescannt:";
            this.label40.AutoSize = true;
            // 
            // lsc1
            // 
            this.lsc1.Location = new System.Drawing.Point(90, 64);
            this.lsc1.Name = "lsc1";
            this.lsc1.Text = "";
            this.lsc1.AutoSize = true;
            // 
            // lsc2
            // 
            this.lsc2.Location = new System.Drawing.Point(130, 64);
            this.lsc2.Name = "lsc2";
            this.lsc2.Text = "";
            this.lsc2.AutoSize = true;
            // 
            // lsc3
            // 
            this.lsc3.Location = new System.Drawing.Point(170, 64);
            this.lsc3.Name = "lsc3";
            this.lsc3.Text = "";
            this.lsc3.AutoSize = true;
            // 
            // lsc4
            // 
            this.lsc4.Location = new System.Drawing.Point(210, 64);
            this.lsc4.Name = "lsc4";
            this.lsc4.Text = "";
            this.lsc4.AutoSize = true;
            // 
            // lsc5
            // 
            this.lsc5.Location = new System.Drawing.Point(250, 64);
            this.lsc5.Name = "lsc5";
            this.lsc5.Text = "";
            this.lsc5.AutoSize = true;
            // 
            // panelNewScann
            // 
            this.panelNewScann.Controls.Add(this.label7);
            this.panelNewScann.Location = new System.Drawing.Point(300, 60);
            this.panelNewScann.Name = "panelNewScann";
            this.panelNewScann.Size = new System.Drawing.Size(150, 24);
            this.panelNewScann.Visible = false;
            // 
            // label7
            // 
            this.label7.Location = new System.Drawing.Point(3, 5);
            this.label7.Name = "label7";
            this.label7.Text = "Neue Scans vorhanden";
            this.label7.AutoSize = true;
            // 
            // gbStartRf
            // 
            this.gbStartRf.Controls.Add(this.richTextBox3);
            this.gbStartRf.Controls.Add(this.cbAutoScan);
            this.gbStartRf.Controls.Add(this.btnStartRf);
            this.gbStartRf.Location = new System.Drawing.Point(8, 86);
            this.gbStartRf.Name = "gbStartRf";
            this.gbStartRf.Size = new System.Drawing.Size(450, 60);
            this.gbStartRf.Text = "Startreihenfolge";
            this.gbStartRf.Visible = false;
            // 
            // btnStartRf
            // 
            this.btnStartRf.Location = new System.Drawing.Point(6, 20);
            this.btnStartRf.Name = "btnStartRf";
            this.btnStartRf.Size = new System.Drawing.Size(120, 28);
            this.btnStartRf.Text = "Übernehmen";
            this.btnStartRf.Enabled = false;
            this.btnStartRf.Click += new System.EventHandler(this.btnStartRf_Click);
            // 
            // cbAutoScan
            // 
            this.cbAutoScan.Location = new System.Drawing.Point(135, 25);
            this.cbAutoScan.Name = "cbAutoScan";
            this.cbAutoScan.Text = "automatisch";
            this.cbAutoScan.AutoSize = true;
            this.cbAutoScan.CheckedChanged += new System.EventHandler(this.cbAutoScan_CheckedChanged);
            // 
            // richTextBox3
            // 
            this.richTextBox3.Location = new System.Drawing.Point(240, 14);
            this.richTextBox3.Name = "richTextBox3";
            this.richTextBox3.Size = new System.Drawing.Size(200, 40);
            this.richTextBox3.Text = "Startreihenfolge aus den gescannten Start-Nummern";
            this.richTextBox3.ReadOnly = true;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.btnRunning);
            this.groupBox1.Controls.Add(this.btnDis);
            this.groupBox1.Controls.Add(this.btnVerwMinus);
            this.groupBox1.Controls.Add(this.btnVerwPlus);
            this.groupBox1.Controls.Add(this.btnFehlerMinus);
            this.groupBox1.Controls.Add(this.btnFehlerPlus);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(320, 115);
            this.groupBox1.Text = "Bewertung";
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Bottom;
            // 
            // btnFehlerPlus
            // 
            this.btnFehlerPlus.Location = new System.Drawing.Point(8, 20);
            this.btnFehlerPlus.Name = "btnFehlerPlus";
            this.btnFehlerPlus.Size = new System.Drawing.Size(80, 40);
            this.btnFehlerPlus.Text = "Fehler +";
            this.btnFehlerPlus.Click += new System.EventHandler(this.btnFehler_Click);
            // 
            // btnFehlerMinus
            // 
            this.btnFehlerMinus.Location = new System.Drawing.Point(92, 20);
            this.btnFehlerMinus.Name = "btnFehlerMinus";
            this.btnFehlerMinus.Size = new System.Drawing.Size(80, 40);
            this.btnFehlerMinus.Text = "Fehler -";
            this.btnFehlerMinus.Click += new System.EventHandler(this.btnFehler_Click);
            // 
            // btnVerwPlus
            // 
            this.btnVerwPlus.Location = new System.Drawing.Point(180, 20);
            this.btnVerwPlus.Name = "btnVerwPlus";
            this.btnVerwPlus.Size = new System.Drawing.Size(80, 40);
            this.btnVerwPlus.Text = "Verw. +";
            this.btnVerwPlus.Click += new System.EventHandler(this.btnVerweigerungen_Click);
            // 
            // btnVerwMinus
            // 
            this.btnVerwMinus.Location = new System.Drawing.Point(264, 20);
            this.btnVerwMinus.Name = "btnVerwMinus";
            this.btnVerwMinus.Size = new System.Drawing.Size(80, 40);
            this.btnVerwMinus.Text = "Verw. -";
            this.btnVerwMinus.Click += new System.EventHandler(this.btnVerweigerungen_Click);
            // 
            // btnDis
            // 
            this.btnDis.Location = new System.Drawing.Point(8, 65);
            this.btnDis.Name = "btnDis";
            this.btnDis.Size = new System.Drawing.Size(80, 40);
            this.btnDis.Text = "Dis";
            this.btnDis.Click += new System.EventHandler(this.btnDis_Click);
            // 
            // btnRunning
            // 
            this.btnRunning.Location = new System.Drawing.Point(92, 65);
            this.btnRunning.Name = "btnRunning";
            this.btnRunning.Size = new System.Drawing.Size(252, 40);
            this.btnRunning.Text = "Start freigeben";
            this.btnRunning.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnRunning_MouseDown);
            this.btnRunning.TextChanged += new System.EventHandler(this.btnRunning_TextChanged);
            // 
            // groupBox4
            // 
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(320, 10);
            this.groupBox4.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.groupBox4.Visible = false;
            // 
            // gbTeilnehmerliste
            // 
            this.gbTeilnehmerliste.Controls.Add(this.dgvTeilnehmer);
            this.gbTeilnehmerliste.Controls.Add(this.navBarWkListe);
            this.gbTeilnehmerliste.Controls.Add(this.label23);
            this.gbTeilnehmerliste.Name = "gbTeilnehmerliste";
            this.gbTeilnehmerliste.Size = new System.Drawing.Size(334, 330);
            this.gbTeilnehmerliste.Text = "Startliste";
            this.gbTeilnehmerliste.Dock = System.Windows.Forms.DockStyle.Fill;
            // 
            // dgvTeilnehmer
            // 
            this.dgvTeilnehmer.Name = "dgvTeilnehmer";
            this.dgvTeilnehmer.Size = new System.Drawing.Size(328, 280);
            this.dgvTeilnehmer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvTeilnehmer.AllowUserToAddRows = false;
            this.dgvTeilnehmer.AllowUserToDeleteRows = false;
            this.dgvTeilnehmer.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvTeilnehmer.MultiSelect = false;
            this.dgvTeilnehmer.ContextMenuStrip = this.ctxMenu;
            this.dgvTeilnehmer.CellMouseDown += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgvTeilnehmer_CellMouseDown);
            this.dgvTeilnehmer.RowEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvTeilnehmer_RowEnter);
            this.dgvTeilnehmer.SelectionChanged += new System.EventHandler(this.dgvTeilnehmer_SelectionChanged);
            this.dgvTeilnehmer.RowLeave += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvTeilnehmer_RowLeave);
            this.dgvTeilnehmer.Resize += new System.EventHandler(this.dgvTeilnehmer_Resize);
            this.dgvTeilnehmer.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.dgvTeilnehmer_PreviewKeyDown);
            this.dgvTeilnehmer.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(this.dgvTeilnehmer_EditingControlShowing);
            this.dgvTeilnehmer.CellEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvTeilnehmer_CellEnter);
            this.dgvTeilnehmer.DataBindingComplete += new System.Windows.Forms.DataGridViewBindingCompleteEventHandler(this.dgv_DataBindingComplete);
            // 
            // label23
            // 
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(320, 4);
            this.label23.Text = "";
            this.label23.Dock = System.Windows.Forms.DockStyle.Bottom;
            // 
            // navBarWkListe
            // 
            this.navBarWkListe.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.navBarWkPosFirst,
            this.navBarWkMovePreviousItem,
            this.navBarWkPositionItem,
            this.navBarWkMoveNextItem,
            this.navBarWkPosLast,
            this.toolStripSeparator1,
            this.toolStripLabel3,
            this.tsBtnPrt,
            this.toolStripLabel6,
            this.tsBtnExcel,
            this.toolStripLabel7,
            this.tsBtnBarcode,
            this.toolStripLabel8,
            this.toolStripButton1});
            this.navBarWkListe.Name = "navBarWkListe";
            this.navBarWkListe.AddNewItem = null;
            this.navBarWkListe.CountItem = null;
            this.navBarWkListe.DeleteItem = null;
            this.navBarWkListe.MoveFirstItem = this.navBarWkPosFirst;
            this.navBarWkListe.MoveLastItem = this.navBarWkPosLast;
            this.navBarWkListe.MoveNextItem = this.navBarWkMoveNextItem;
            this.navBarWkListe.MovePreviousItem = this.navBarWkMovePreviousItem;
            this.navBarWkListe.PositionItem = this.navBarWkPositionItem;
            // 
            // navBarWkPosFirst
            // 
            this.navBarWkPosFirst.Name = "navBarWkPosFirst";
            this.navBarWkPosFirst.Text = "|<";
            // 
            // navBarWkMovePreviousItem
            // 
            this.navBarWkMovePreviousItem.Name = "navBarWkMovePreviousItem";
            this.navBarWkMovePreviousItem.Text = "<";
            // 
            // navBarWkPositionItem
            // 
            this.navBarWkPositionItem.Name = "navBarWkPositionItem";
            this.navBarWkPositionItem.Text = "0";
            // 
            // navBarWkMoveNextItem
            // 
            this.navBarWkMoveNextItem.Name = "navBarWkMoveNextItem";
            this.navBarWkMoveNextItem.Text = ">";
            // 
            // navBarWkPosLast
            // 
            this.navBarWkPosLast.Name = "navBarWkPosLast";
            this.navBarWkPosLast.Text = ">|";
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            // 
            // toolStripLabel3
            // 
            this.toolStripLabel3.Name = "toolStripLabel3";
            this.toolStripLabel3.Text = "Liste:";
            // 
            // tsBtnPrt
            // 
            this.tsBtnPrt.Name = "tsBtnPrt";
            this.tsBtnPrt.Text = "Drucken";
            this.tsBtnPrt.Click += new System.EventHandler(this.tsBtnPrt_Click);
            // 
            // toolStripLabel6
            // 
            this.toolStripLabel6.Name = "toolStripLabel6";
            this.toolStripLabel6.Text = "|";
            // 
            // tsBtnExcel
            // 
            this.tsBtnExcel.Name = "tsBtnExcel";
            this.tsBtnExcel.Text = "Excel";
            this.tsBtnExcel.Click += new System.EventHandler(this.tsBtnExcel_Click);
            // 
            // toolStripLabel7
            // 
            this.toolStripLabel7.Name = "toolStripLabel7";
            this.toolStripLabel7.Text = "|";
            // 
            // tsBtnBarcode
            // 
            this.tsBtnBarcode.Name = "tsBtnBarcode";
            this.tsBtnBarcode.Text = "Barcode-Scanner";
            this.tsBtnBarcode.Click += new System.EventHandler(this.tsBtnBarcode_Click);
            // 
            // toolStripLabel8
            // 
            this.toolStripLabel8.Name = "toolStripLabel8";
            this.toolStripLabel8.Text = "";
            // 
            // toolStripButton1
            // 
            this.toolStripButton1.Name = "toolStripButton1";
            this.toolStripButton1.Text = "";
            this.toolStripButton1.Visible = false;
            // 
            // ctxMenu
            // 
            this.ctxMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ermittelteWerteLöschenToolStripMenuItem,
            this.tsmiScanListClear});
            this.ctxMenu.Name = "ctxMenu";
            // 
            // ermittelteWerteLöschenToolStripMenuItem
            // 
            this.ermittelteWerteLöschenToolStripMenuItem.Name = "ermittelteWerteLöschenToolStripMenuItem";
            this.ermittelteWerteLöschenToolStripMenuItem.Text = "Ermittelte Werte löschen";
            this.ermittelteWerteLöschenToolStripMenuItem.Click += new System.EventHandler(this.ermittelteWerteLöschenToolStripMenuItem_Click);
            // 
            // tsmiScanListClear
            // 
            this.tsmiScanListClear.Name = "tsmiScanListClear";
            this.tsmiScanListClear.Text = "Scan-Liste löschen";
            this.tsmiScanListClear.Click += new System.EventHandler(this.tsmiScanListClear_Click);
            // 
            // ctxEditMenu
            // 
            this.ctxEditMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsMenuItem1,
            this.tscbMenu});
            this.ctxEditMenu.Name = "ctxEditMenu";
            // 
            // tsMenuItem1
            // 
            this.tsMenuItem1.Name = "tsMenuItem1";
            this.tsMenuItem1.Text = "Wert übernehmen bis Start-Nr.";
            this.tsMenuItem1.Click += new System.EventHandler(this.tsMenuItem1_Click);
            // 
            // tscbMenu
            // 
            this.tscbMenu.Name = "tscbMenu";
            this.tscbMenu.Text = "";
            // 
            // timer1
            // 
            this.timer1.Interval = 10;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // timer2
            // 
            this.timer2.Interval = 2000;
            this.timer2.Tick += new System.EventHandler(this.timer2_Tick);
            // 
            // imageList1
            // 
            this.imageList1.ImageSize = new System.Drawing.Size(16, 16);
            this.imageList1.Images.Add(new System.Drawing.Bitmap(16, 16));
            this.imageList1.Images.Add(new System.Drawing.Bitmap(16, 16));
            this.imageList1.Images.Add(new System.Drawing.Bitmap(16, 16));
            this.imageList1.Images.Add(new System.Drawing.Bitmap(16, 16));
            // 
            // imageList2
            // 
            // 
            // toolTip1
            // 
            // 
            // sFileDlg
            // 
            this.sFileDlg.Filter = "Text (*.txt)|*.txt|Rich Text (*.rtf)|*.rtf";
            // 
            // folderDlg
            // 
            // 
            // prtDoc
            // 
            this.prtDoc.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(this.prtDoc_PrintPage);
            // 
            // prtDlg
            // 
            this.prtDlg.Document = this.prtDoc;
            this.prtDlg.UseEXDialog = true;
            // 
            // serialPort1
            // 
            this.serialPort1.BaudRate = 57600;
            this.serialPort1.PortName = "COM7";
            this.serialPort1.DataReceived += new System.IO.Ports.SerialDataReceivedEventHandler(this.serialPort1_DataReceived);
            // 
            // serialBt
            // 
            this.serialBt.DataReceived += new System.IO.Ports.SerialDataReceivedEventHandler(this.serialBt_DataReceived);
            // 
            // label26
            // 
            this.label26.Location = new System.Drawing.Point(470, 12);
            this.label26.Name = "label26";
            this.label26.Text = "Start-Nr.";
            this.label26.AutoSize = true;
            this.label26.ForeColor = System.Drawing.Color.White;
            // 
            // label27
            // 
            this.label27.Location = new System.Drawing.Point(470, 54);
            this.label27.Name = "label27";
            this.label27.Text = "Team";
            this.label27.AutoSize = true;
            this.label27.ForeColor = System.Drawing.Color.White;
            // 
            // label28
            // 
            this.label28.Location = new System.Drawing.Point(470, 96);
            this.label28.Name = "label28";
            this.label28.Text = "Start-Pos.";
            this.label28.AutoSize = true;
            this.label28.ForeColor = System.Drawing.Color.White;
            // 
            // richTextBox2
            // 
            this.richTextBox2.Location = new System.Drawing.Point(10, 80);
            this.richTextBox2.Name = "richTextBox2";
            this.richTextBox2.Size = new System.Drawing.Size(270, 40);
            this.richTextBox2.Text = "";
            this.richTextBox2.ReadOnly = true;
            this.richTextBox2.Visible = false;
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1200, 760);
            this.Controls.Add(this.panelMainTitle);
            this.Controls.Add(this.panelMainBasis);
            this.Controls.Add(this.panelNavigation);
            this.Controls.Add(this.statusBar);
            this.Controls.Add(this.menuStrip);
            this.KeyPreview = true;
            this.MainMenuStrip = this.menuStrip;
            this.Name = "Form1";
            this.Text = "TT-Display";
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.Form1_KeyPress);
            this.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.Form1_PreviewKeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.navBarWkListe)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvTeilnehmer)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bNavTeamlistenEditor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvEditTeamlist)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudFirstStartNo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudTeamsCnt)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvData)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvResult)).EndInit();
            this.ctxEditMenu.ResumeLayout(false);
            this.ctxMenu.ResumeLayout(false);
            this.navBarWkListe.ResumeLayout(false);
            this.navBarWkListe.PerformLayout();
            this.gbTeilnehmerliste.ResumeLayout(false);
            this.gbTeilnehmerliste.PerformLayout();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.gbStartRf.ResumeLayout(false);
            this.gbStartRf.PerformLayout();
            this.panelNewScann.ResumeLayout(false);
            this.panelNewScann.PerformLayout();
            this.panelInfo.ResumeLayout(false);
            this.panelInfo.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.gbRunThsHistorie.ResumeLayout(false);
            this.gbRunThsHistorie.PerformLayout();
            this.panelNotConnected.ResumeLayout(false);
            this.panelNotConnected.PerformLayout();
            this.pKeyboard.ResumeLayout(false);
            this.pKeyboard.PerformLayout();
            this.panelKeyboard.ResumeLayout(false);
            this.panelKeyboard.PerformLayout();
            this.pAkkuLS2.ResumeLayout(false);
            this.pAkkuLS2.PerformLayout();
            this.pAkkuLS1.ResumeLayout(false);
            this.pAkkuLS1.PerformLayout();
            this.pAkkuBasis.ResumeLayout(false);
            this.pAkkuBasis.PerformLayout();
            this.scnLED.ResumeLayout(false);
            this.scnLED.PerformLayout();
            this.ls2LED.ResumeLayout(false);
            this.ls2LED.PerformLayout();
            this.ls1LED.ResumeLayout(false);
            this.ls1LED.PerformLayout();
            this.panelTime.ResumeLayout(false);
            this.panelTime.PerformLayout();
            this.panelVorschau.ResumeLayout(false);
            this.panelVorschau.PerformLayout();
            this.panelDisplay.ResumeLayout(false);
            this.panelDisplay.PerformLayout();
            this.bNavTeamlistenEditor.ResumeLayout(false);
            this.bNavTeamlistenEditor.PerformLayout();
            this.gbEditTeamlist.ResumeLayout(false);
            this.gbEditTeamlist.PerformLayout();
            this.panelImportTT.ResumeLayout(false);
            this.panelImportTT.PerformLayout();
            this.gbTeamlistEmptyDesc.ResumeLayout(false);
            this.gbTeamlistEmptyDesc.PerformLayout();
            this.gbTeamlistEmpty.ResumeLayout(false);
            this.gbTeamlistEmpty.PerformLayout();
            this.gbTeamlistImportDesc.ResumeLayout(false);
            this.gbTeamlistImportDesc.PerformLayout();
            this.gbTeamlistImport.ResumeLayout(false);
            this.gbTeamlistImport.PerformLayout();
            this.gbTeamlistLoadDesc.ResumeLayout(false);
            this.gbTeamlistLoadDesc.PerformLayout();
            this.gbTeamlistLoad.ResumeLayout(false);
            this.gbTeamlistLoad.PerformLayout();
            this.gbTeamlistAuswahl.ResumeLayout(false);
            this.gbTeamlistAuswahl.PerformLayout();
            this.panelTeamlistAuswahl.ResumeLayout(false);
            this.panelTeamlistAuswahl.PerformLayout();
            this.panelDisplayHg.ResumeLayout(false);
            this.panelDisplayHg.PerformLayout();
            this.panelEditTeamliste.ResumeLayout(false);
            this.panelEditTeamliste.PerformLayout();
            this.panelErgebnisse.ResumeLayout(false);
            this.panelErgebnisse.PerformLayout();
            this.panelMainBasis.ResumeLayout(false);
            this.panelMainBasis.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.panelMainTitle.ResumeLayout(false);
            this.panelMainTitle.PerformLayout();
            this.panelNavigation.ResumeLayout(false);
            this.panelNavigation.PerformLayout();
            this.statusBar.ResumeLayout(false);
            this.statusBar.PerformLayout();
            this.menuStrip.ResumeLayout(false);
            this.menuStrip.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        delegate void writeHistorieEventHandler(string line);
        delegate void getDgvColValueEventHandler(int colVorschau);
        delegate void setBtnRunningTextEventHandler(string text);
        delegate void getDisziplinEventHandler();
        delegate void getLaengeEventHandler();
        delegate void getStdZeitEventHandler();
        delegate void getMaxZeitEventHandler();
        delegate void getMultiplyEventHandler();
        delegate void setLaengeTextEventHandler(string text);
        delegate void setStdZeitTextEventHandler(string text);
        delegate void setMaxZeitTextEventHandler(string text);
        delegate void setMultiplyTextEventHandler(string text);
        delegate void setLMulTextEventHandler(string text);
        delegate void setPanelVisibilityEventHandler();
        delegate void getGruppeEventHandler();
        delegate void button_ClickEventHandler(object sender, EventArgs e);
        delegate void timer2_TickEventHandler(object sender, EventArgs e);
    }
}
