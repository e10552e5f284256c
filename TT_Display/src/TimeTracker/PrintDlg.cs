/*
 * Builds a modal print dialog where the user picks which tournament forms to print, namely two
 * card kinds with six events each, and sets the printer, page range, cards per page and copies.
 * All controls are public fields, and the Print and Cancel buttons close the form with OK or
 * Cancel. The handlers keep the choices consistent: ticking a card kind enables its event panel,
 * the team range pins cards per page to 1, and typing a page number selects the page range.
 */
namespace TimeTracker
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Drawing.Printing;
    using System.Windows.Forms;

    public class PrintDlg : Form
    {
        private Label lPrt;
        public GroupBox gbTurnier;
        public GroupBox gbPrinterSettings;
        public ComboBox cbPrinter;
        public GroupBox gbPrtRange;
        public TextBox tbToPage;
        public Label label3;
        public TextBox tbFromPage;
        public Label label2;
        public RadioButton rbRangePages;
        public RadioButton rbRangeAll;
        public NumericUpDown nupdCopies;
        public ComboBox cbCardsPerPage;
        public Label label5;
        public Label label1;
        public Button btnCancel;
        public CheckBox cbBewertung;
        public CheckBox cbAnmerkung;
        public Panel pBewPrtDlg;
        public CheckBox cbBewQsc;
        public CheckBox cbBewCsc;
        public CheckBox cbBewVk3;
        public CheckBox cbBewVk2;
        public CheckBox cbBewVk1;
        public CheckBox cbBewGl;
        public Panel pAnmPrtDlg;
        public CheckBox cbAnmQsc;
        public CheckBox cbAnmCsc;
        public CheckBox cbAnmVk3;
        public CheckBox cbAnmVk2;
        public CheckBox cbAnmVk1;
        public CheckBox cbAnmGl;
        public Button btnPrint;
        public PrintDocument prtDoc;
        public RadioButton rbRangeTeam;

        private Container components = null;

        public PrintDlg()
        {
            this.InitializeComponent();
            // Runs the handler once so each event panel matches its checkbox. Neither checkbox is
            // checked at start, so both panels open disabled.
            this.cbAnmBew_CheckedChanged(this, EventArgs.Empty);
        }

        protected override void Dispose(bool A_0)
        {
            // The designer container is disposed only on explicit disposal, and the finally block
            // makes sure base disposal still runs if that throws.
            if (A_0)
            {
                try
                {
                        Container container = this.components;
                        if (container != null) container.Dispose();                    
                }
                finally
                {
                    base.Dispose(true);
                }
            }
            else
            {
                base.Dispose(false);
            }
        }

        private void InitializeComponent()
        {
            this.lPrt = new Label();
            this.gbTurnier = new GroupBox();
            this.pBewPrtDlg = new Panel();
            this.cbBewQsc = new CheckBox();
            this.cbBewCsc = new CheckBox();
            this.cbBewVk3 = new CheckBox();
            this.cbBewVk2 = new CheckBox();
            this.cbBewVk1 = new CheckBox();
            this.cbBewGl = new CheckBox();
            this.pAnmPrtDlg = new Panel();
            this.cbAnmQsc = new CheckBox();
            this.cbAnmCsc = new CheckBox();
            this.cbAnmVk3 = new CheckBox();
            this.cbAnmVk2 = new CheckBox();
            this.cbAnmVk1 = new CheckBox();
            this.cbAnmGl = new CheckBox();
            this.cbBewertung = new CheckBox();
            this.cbAnmerkung = new CheckBox();
            this.gbPrinterSettings = new GroupBox();
            this.gbPrtRange = new GroupBox();
            this.rbRangeTeam = new RadioButton();
            this.tbToPage = new TextBox();
            this.label3 = new Label();
            this.tbFromPage = new TextBox();
            this.label2 = new Label();
            this.rbRangePages = new RadioButton();
            this.rbRangeAll = new RadioButton();
            this.nupdCopies = new NumericUpDown();
            this.cbCardsPerPage = new ComboBox();
            this.label5 = new Label();
            this.label1 = new Label();
            this.cbPrinter = new ComboBox();
            this.btnCancel = new Button();
            this.btnPrint = new Button();
            this.prtDoc = new PrintDocument();
            this.gbTurnier.SuspendLayout();
            this.pBewPrtDlg.SuspendLayout();
            this.pAnmPrtDlg.SuspendLayout();
            this.gbPrinterSettings.SuspendLayout();
            this.gbPrtRange.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nupdCopies)).BeginInit();
            this.SuspendLayout();
            // 
            // lPrt
            // 
            this.lPrt.AutoSize = true;
            this.lPrt.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lPrt.Location = new System.Drawing.Point(9, 12);
            this.lPrt.Name = "lPrt";
            this.lPrt.Size = new System.Drawing.Size(291, 13);
            this.lPrt.TabIndex = 1;
            this.lPrt.Text = "Bitte wählen Sie die zu druckenden Formulare aus";
            // 
            // gbTurnier
            // 
            this.gbTurnier.Controls.Add(this.pBewPrtDlg);
            this.gbTurnier.Controls.Add(this.pAnmPrtDlg);
            this.gbTurnier.Controls.Add(this.cbBewertung);
            this.gbTurnier.Controls.Add(this.cbAnmerkung);
            this.gbTurnier.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gbTurnier.Location = new System.Drawing.Point(12, 39);
            this.gbTurnier.Name = "gbTurnier";
            this.gbTurnier.Size = new System.Drawing.Size(304, 197);
            this.gbTurnier.TabIndex = 2;
            this.gbTurnier.TabStop = false;
            this.gbTurnier.Text = "Turnier - Formulare";
            // 
            // pBewPrtDlg
            // 
            this.pBewPrtDlg.Controls.Add(this.cbBewQsc);
            this.pBewPrtDlg.Controls.Add(this.cbBewCsc);
            this.pBewPrtDlg.Controls.Add(this.cbBewVk3);
            this.pBewPrtDlg.Controls.Add(this.cbBewVk2);
            this.pBewPrtDlg.Controls.Add(this.cbBewVk1);
            this.pBewPrtDlg.Controls.Add(this.cbBewGl);
            this.pBewPrtDlg.Location = new System.Drawing.Point(177, 45);
            this.pBewPrtDlg.Name = "pBewPrtDlg";
            this.pBewPrtDlg.Size = new System.Drawing.Size(121, 138);
            this.pBewPrtDlg.TabIndex = 18;
            // 
            // cbBewQsc
            // 
            this.cbBewQsc.AutoSize = true;
            this.cbBewQsc.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cbBewQsc.Location = new System.Drawing.Point(0, 118);
            this.cbBewQsc.Name = "cbBewQsc";
            this.cbBewQsc.Size = new System.Drawing.Size(120, 17);
            this.cbBewQsc.TabIndex = 20;
            this.cbBewQsc.Text = "QSC / Hindernislauf";
            this.cbBewQsc.UseVisualStyleBackColor = true;
            // 
            // cbBewCsc
            // 
            this.cbBewCsc.AutoSize = true;
            this.cbBewCsc.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cbBewCsc.Location = new System.Drawing.Point(0, 95);
            this.cbBewCsc.Name = "cbBewCsc";
            this.cbBewCsc.Size = new System.Drawing.Size(88, 17);
            this.cbBewCsc.TabIndex = 19;
            this.cbBewCsc.Text = "CSC / Shorty";
            this.cbBewCsc.UseVisualStyleBackColor = true;
            // 
            // cbBewVk3
            // 
            this.cbBewVk3.AutoSize = true;
            this.cbBewVk3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cbBewVk3.Location = new System.Drawing.Point(0, 72);
            this.cbBewVk3.Name = "cbBewVk3";
            this.cbBewVk3.Size = new System.Drawing.Size(82, 17);
            this.cbBewVk3.TabIndex = 18;
            this.cbBewVk3.Text = "Vierkampf 3";
            this.cbBewVk3.UseVisualStyleBackColor = true;
            // 
            // cbBewVk2
            // 
            this.cbBewVk2.AutoSize = true;
            this.cbBewVk2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cbBewVk2.Location = new System.Drawing.Point(0, 49);
            this.cbBewVk2.Name = "cbBewVk2";
            this.cbBewVk2.Size = new System.Drawing.Size(82, 17);
            this.cbBewVk2.TabIndex = 17;
            this.cbBewVk2.Text = "Vierkampf 2";
            this.cbBewVk2.UseVisualStyleBackColor = true;
            // 
            // cbBewVk1
            // 
            this.cbBewVk1.AutoSize = true;
            this.cbBewVk1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cbBewVk1.Location = new System.Drawing.Point(0, 26);
            this.cbBewVk1.Name = "cbBewVk1";
            this.cbBewVk1.Size = new System.Drawing.Size(82, 17);
            this.cbBewVk1.TabIndex = 16;
            this.cbBewVk1.Text = "Vierkampf 1";
            this.cbBewVk1.UseVisualStyleBackColor = true;
            // 
            // cbBewGl
            // 
            this.cbBewGl.AutoSize = true;
            this.cbBewGl.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cbBewGl.Location = new System.Drawing.Point(0, 3);
            this.cbBewGl.Name = "cbBewGl";
            this.cbBewGl.Size = new System.Drawing.Size(83, 17);
            this.cbBewGl.TabIndex = 15;
            this.cbBewGl.Text = "Geländelauf";
            this.cbBewGl.UseVisualStyleBackColor = true;
            // 
            // pAnmPrtDlg
            // 
            this.pAnmPrtDlg.Controls.Add(this.cbAnmQsc);
            this.pAnmPrtDlg.Controls.Add(this.cbAnmCsc);
            this.pAnmPrtDlg.Controls.Add(this.cbAnmVk3);
            this.pAnmPrtDlg.Controls.Add(this.cbAnmVk2);
            this.pAnmPrtDlg.Controls.Add(this.cbAnmVk1);
            this.pAnmPrtDlg.Controls.Add(this.cbAnmGl);
            this.pAnmPrtDlg.Location = new System.Drawing.Point(27, 45);
            this.pAnmPrtDlg.Name = "pAnmPrtDlg";
            this.pAnmPrtDlg.Size = new System.Drawing.Size(130, 138);
            this.pAnmPrtDlg.TabIndex = 17;
            // 
            // cbAnmQsc
            // 
            this.cbAnmQsc.AutoSize = true;
            this.cbAnmQsc.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cbAnmQsc.Location = new System.Drawing.Point(3, 118);
            this.cbAnmQsc.Name = "cbAnmQsc";
            this.cbAnmQsc.Size = new System.Drawing.Size(120, 17);
            this.cbAnmQsc.TabIndex = 13;
            this.cbAnmQsc.Text = "QSC / Hindernislauf";
            this.cbAnmQsc.UseVisualStyleBackColor = true;
            // 
            // cbAnmCsc
            // 
            this.cbAnmCsc.AutoSize = true;
            this.cbAnmCsc.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cbAnmCsc.Location = new System.Drawing.Point(3, 95);
            this.cbAnmCsc.Name = "cbAnmCsc";
            this.cbAnmCsc.Size = new System.Drawing.Size(88, 17);
            this.cbAnmCsc.TabIndex = 12;
            this.cbAnmCsc.Text = "CSC / Shorty";
            this.cbAnmCsc.UseVisualStyleBackColor = true;
            // 
            // cbAnmVk3
            // 
            this.cbAnmVk3.AutoSize = true;
            this.cbAnmVk3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cbAnmVk3.Location = new System.Drawing.Point(3, 72);
            this.cbAnmVk3.Name = "cbAnmVk3";
            this.cbAnmVk3.Size = new System.Drawing.Size(82, 17);
            this.cbAnmVk3.TabIndex = 11;
            this.cbAnmVk3.Text = "Vierkampf 3";
            this.cbAnmVk3.UseVisualStyleBackColor = true;
            // 
            // cbAnmVk2
            // 
            this.cbAnmVk2.AutoSize = true;
            this.cbAnmVk2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cbAnmVk2.Location = new System.Drawing.Point(3, 49);
            this.cbAnmVk2.Name = "cbAnmVk2";
            this.cbAnmVk2.Size = new System.Drawing.Size(82, 17);
            this.cbAnmVk2.TabIndex = 10;
            this.cbAnmVk2.Text = "Vierkampf 2";
            this.cbAnmVk2.UseVisualStyleBackColor = true;
            // 
            // cbAnmVk1
            // 
            this.cbAnmVk1.AutoSize = true;
            this.cbAnmVk1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cbAnmVk1.Location = new System.Drawing.Point(3, 26);
            this.cbAnmVk1.Name = "cbAnmVk1";
            this.cbAnmVk1.Size = new System.Drawing.Size(82, 17);
            this.cbAnmVk1.TabIndex = 9;
            this.cbAnmVk1.Text = "Vierkampf 1";
            this.cbAnmVk1.UseVisualStyleBackColor = true;
            // 
            // cbAnmGl
            // 
            this.cbAnmGl.AutoSize = true;
            this.cbAnmGl.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cbAnmGl.Location = new System.Drawing.Point(3, 3);
            this.cbAnmGl.Name = "cbAnmGl";
            this.cbAnmGl.Size = new System.Drawing.Size(83, 17);
            this.cbAnmGl.TabIndex = 8;
            this.cbAnmGl.Text = "Geländelauf";
            this.cbAnmGl.UseVisualStyleBackColor = true;
            // 
            // cbBewertung
            // 
            this.cbBewertung.AutoSize = true;
            this.cbBewertung.Location = new System.Drawing.Point(158, 24);
            this.cbBewertung.Name = "cbBewertung";
            this.cbBewertung.Size = new System.Drawing.Size(128, 17);
            this.cbBewertung.TabIndex = 16;
            this.cbBewertung.Text = "Bewertungskarten";
            this.cbBewertung.UseVisualStyleBackColor = true;
            this.cbBewertung.CheckedChanged += new System.EventHandler(this.cbAnmBew_CheckedChanged);
            // 
            // cbAnmerkung
            // 
            this.cbAnmerkung.AutoSize = true;
            this.cbAnmerkung.Location = new System.Drawing.Point(11, 24);
            this.cbAnmerkung.Name = "cbAnmerkung";
            this.cbAnmerkung.Size = new System.Drawing.Size(110, 17);
            this.cbAnmerkung.TabIndex = 15;
            this.cbAnmerkung.Text = "Anmeldekarten";
            this.cbAnmerkung.UseVisualStyleBackColor = true;
            this.cbAnmerkung.CheckedChanged += new System.EventHandler(this.cbAnmBew_CheckedChanged);
            // 
            // gbPrinterSettings
            // 
            this.gbPrinterSettings.Controls.Add(this.gbPrtRange);
            this.gbPrinterSettings.Controls.Add(this.nupdCopies);
            this.gbPrinterSettings.Controls.Add(this.cbCardsPerPage);
            this.gbPrinterSettings.Controls.Add(this.label5);
            this.gbPrinterSettings.Controls.Add(this.label1);
            this.gbPrinterSettings.Controls.Add(this.cbPrinter);
            this.gbPrinterSettings.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gbPrinterSettings.Location = new System.Drawing.Point(322, 39);
            this.gbPrinterSettings.Name = "gbPrinterSettings";
            this.gbPrinterSettings.Size = new System.Drawing.Size(201, 169);
            this.gbPrinterSettings.TabIndex = 5;
            this.gbPrinterSettings.TabStop = false;
            this.gbPrinterSettings.Text = "Drucker Einstellungen";
            // 
            // gbPrtRange
            // 
            this.gbPrtRange.Controls.Add(this.rbRangeTeam);
            this.gbPrtRange.Controls.Add(this.tbToPage);
            this.gbPrtRange.Controls.Add(this.label3);
            this.gbPrtRange.Controls.Add(this.tbFromPage);
            this.gbPrtRange.Controls.Add(this.label2);
            this.gbPrtRange.Controls.Add(this.rbRangePages);
            this.gbPrtRange.Controls.Add(this.rbRangeAll);
            this.gbPrtRange.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gbPrtRange.Location = new System.Drawing.Point(6, 45);
            this.gbPrtRange.Name = "gbPrtRange";
            this.gbPrtRange.Size = new System.Drawing.Size(186, 86);
            this.gbPrtRange.TabIndex = 14;
            this.gbPrtRange.TabStop = false;
            this.gbPrtRange.Text = "Druckbereich";
            // 
            // rbRangeTeam
            // 
            this.rbRangeTeam.AutoSize = true;
            this.rbRangeTeam.Location = new System.Drawing.Point(7, 62);
            this.rbRangeTeam.Name = "rbRangeTeam";
            this.rbRangeTeam.Size = new System.Drawing.Size(128, 17);
            this.rbRangeTeam.TabIndex = 14;
            this.rbRangeTeam.Text = "nur Selektiertes Team";
            this.rbRangeTeam.UseVisualStyleBackColor = true;
            this.rbRangeTeam.CheckedChanged += new System.EventHandler(this.rbRange_CheckedChanged);
            // 
            // tbToPage
            // 
            this.tbToPage.Location = new System.Drawing.Point(147, 40);
            this.tbToPage.Name = "tbToPage";
            this.tbToPage.Size = new System.Drawing.Size(30, 20);
            this.tbToPage.TabIndex = 13;
            this.tbToPage.Text = "1";
            this.tbToPage.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.tbToPage.TextChanged += new System.EventHandler(this.tbPage_TextChanged);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new System.Drawing.Point(122, 43);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(20, 13);
            this.label3.TabIndex = 12;
            this.label3.Text = "bis";
            // 
            // tbFromPage
            // 
            this.tbFromPage.Location = new System.Drawing.Point(86, 40);
            this.tbFromPage.Name = "tbFromPage";
            this.tbFromPage.Size = new System.Drawing.Size(30, 20);
            this.tbFromPage.TabIndex = 1;
            this.tbFromPage.Text = "1";
            this.tbFromPage.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.tbFromPage.TextChanged += new System.EventHandler(this.tbPage_TextChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(58, 43);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(25, 13);
            this.label2.TabIndex = 10;
            this.label2.Text = "von";
            // 
            // rbRangePages
            // 
            this.rbRangePages.AutoSize = true;
            this.rbRangePages.Location = new System.Drawing.Point(7, 41);
            this.rbRangePages.Name = "rbRangePages";
            this.rbRangePages.Size = new System.Drawing.Size(58, 17);
            this.rbRangePages.TabIndex = 1;
            this.rbRangePages.Text = "Seiten ";
            this.rbRangePages.UseVisualStyleBackColor = true;
            this.rbRangePages.CheckedChanged += new System.EventHandler(this.rbRange_CheckedChanged);
            // 
            // rbRangeAll
            // 
            this.rbRangeAll.AutoSize = true;
            this.rbRangeAll.Checked = true;
            this.rbRangeAll.Location = new System.Drawing.Point(7, 20);
            this.rbRangeAll.Name = "rbRangeAll";
            this.rbRangeAll.Size = new System.Drawing.Size(47, 17);
            this.rbRangeAll.TabIndex = 0;
            this.rbRangeAll.TabStop = true;
            this.rbRangeAll.Text = "Alles";
            this.rbRangeAll.UseVisualStyleBackColor = true;
            this.rbRangeAll.CheckedChanged += new System.EventHandler(this.rbRange_CheckedChanged);
            // 
            // nupdCopies
            // 
            this.nupdCopies.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.nupdCopies.Location = new System.Drawing.Point(157, 140);
            this.nupdCopies.Maximum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.nupdCopies.Name = "nupdCopies";
            this.nupdCopies.Size = new System.Drawing.Size(35, 20);
            this.nupdCopies.TabIndex = 11;
            this.nupdCopies.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.nupdCopies.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // cbCardsPerPage
            // 
            this.cbCardsPerPage.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cbCardsPerPage.FormattingEnabled = true;
            this.cbCardsPerPage.Items.AddRange(new object[] {
            "1",
            "2"});
            this.cbCardsPerPage.Location = new System.Drawing.Point(77, 139);
            this.cbCardsPerPage.MaxDropDownItems = 2;
            this.cbCardsPerPage.Name = "cbCardsPerPage";
            this.cbCardsPerPage.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.cbCardsPerPage.Size = new System.Drawing.Size(31, 21);
            this.cbCardsPerPage.TabIndex = 10;
            this.cbCardsPerPage.Text = "1";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label5.Location = new System.Drawing.Point(114, 142);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(43, 13);
            this.label5.TabIndex = 9;
            this.label5.Text = "Kopien:";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(6, 142);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(70, 13);
            this.label1.TabIndex = 6;
            this.label1.Text = "Karten/Seite:";
            // 
            // cbPrinter
            // 
            this.cbPrinter.FormattingEnabled = true;
            this.cbPrinter.Location = new System.Drawing.Point(6, 20);
            this.cbPrinter.Name = "cbPrinter";
            this.cbPrinter.Size = new System.Drawing.Size(186, 21);
            this.cbPrinter.TabIndex = 4;
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(322, 214);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 6;
            this.btnCancel.Text = "Abbrechen";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // btnPrint
            // 
            this.btnPrint.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnPrint.Location = new System.Drawing.Point(448, 214);
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.Size = new System.Drawing.Size(75, 23);
            this.btnPrint.TabIndex = 7;
            this.btnPrint.Text = "Drucken";
            this.btnPrint.UseVisualStyleBackColor = true;
            // 
            // PrintDlg
            // 
            this.AcceptButton = this.btnPrint;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(534, 244);
            this.Controls.Add(this.btnPrint);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.gbPrinterSettings);
            this.Controls.Add(this.gbTurnier);
            this.Controls.Add(this.lPrt);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "PrintDlg";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Formulardruck";
            this.gbTurnier.ResumeLayout(false);
            this.gbTurnier.PerformLayout();
            this.pBewPrtDlg.ResumeLayout(false);
            this.pBewPrtDlg.PerformLayout();
            this.pAnmPrtDlg.ResumeLayout(false);
            this.pAnmPrtDlg.PerformLayout();
            this.gbPrinterSettings.ResumeLayout(false);
            this.gbPrinterSettings.PerformLayout();
            this.gbPrtRange.ResumeLayout(false);
            this.gbPrtRange.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nupdCopies)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private void cbAnmBew_CheckedChanged(object sender, EventArgs e)
        {
            // Both checkboxes share this handler, so a change to either one re-syncs both panels.
            this.pAnmPrtDlg.Enabled = this.cbAnmerkung.Checked ? true : false;
            this.pBewPrtDlg.Enabled = this.cbBewertung.Checked ? true : false;
        }

        private void rbRange_CheckedChanged(object sender, EventArgs e)
        {
            // Focus is not moved when the upper page box has it, because typing there checks this
            // button through tbPage_TextChanged and would otherwise push the cursor away.
            if (sender.Equals(this.rbRangePages) && this.rbRangePages.Checked && !this.tbToPage.Focused)
            {
                this.tbFromPage.Focus();
            }
            // Switching away from the team range raises an unchecked event for rbRangeTeam, which
            // takes the else branch and re-enables the cards-per-page box.
            if (sender.Equals(this.rbRangeTeam) && this.rbRangeTeam.Checked)
            {
                this.cbCardsPerPage.Text = "1";
                this.cbCardsPerPage.Enabled = false;
            }
            else
            {
                this.cbCardsPerPage.Enabled = true;
            }
        }

        /// <summary>
        /// Editing either page box selects the page range. That raises rbRange_CheckedChanged,
        /// which moves focus to the first page box unless the upper one is being edited.
        /// </summary>
        private void tbPage_TextChanged(object sender, EventArgs e)
        {
            this.rbRangePages.Checked = true;
        }
    }
}
