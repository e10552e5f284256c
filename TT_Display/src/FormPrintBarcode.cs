/*
 * Prints start-number labels onto sheets of adhesive labels, using a text template file and the
 * label geometry entered in the form. initializeVorlagen opens the database connection and loads
 * the stored label layouts. btnPrint_Click reads the template and selects the start numbers
 * through checkForPrintingNumbers. It then repeats the template once per label, shifting each
 * copy's coordinates with setPositionsInReport. Whenever a sheet is full, and once more at the
 * end, it puts the text into the static report field and calls Print, whose prtDoc_PrintPage
 * handler draws the report's elements and removes them one by one.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using System.IO;
using System.Text.RegularExpressions;

using DBFramework;
using AgilityDbBib;

namespace TT_Display
{
    public class FormPrintBarcode : Form
    {
        /// <summary>
        /// The geometry text boxes hold millimetre values with a comma as decimal separator; their
        /// key handlers let only digits, comma and backspace through.
        /// </summary>
        private TextBox mTbBetween;

        private TextBox mTbHeight;

        private TextBox mTbTop;

        private TextBox mTbLeft;

        private TextBox mTbWidth;

        private TextBox mTbMiddle;

        private TextBox mTbCol;

        private TextBox mTbLine;

        /// <summary>
        /// Created by initializeVorlagen, so that method must run before printing, cancelling or
        /// changing the layout, which all use this connection.
        /// </summary>
        public DBConnect dbCon;
        /// <summary>
        /// Shared between btnPrint_Click, which fills it with one sheet's elements, and
        /// prtDoc_PrintPage, which consumes it while drawing.
        /// </summary>
        public static String report = "";
        /// <summary>
        /// Holds the template text and, during printing, the accumulated labels of the current
        /// sheet.
        /// </summary>
        public static String bufReport = "";
		/// <summary>
		/// Folder of the database file opened in initializeVorlagen; it must be set before that
		/// call.
		/// </summary>
		public static String DBPath = "";
		/// <summary>
		/// Folder that must contain barcodes.rpc, or the print button does nothing.
		/// </summary>
		public static string ReportPath = "";
        /// <summary>
        /// Millimetres divided by this give hundredths of an inch, the unit of printer margins;
        /// 25,4 mm / 0.254 = 100.
        /// </summary>
        public static float inch = 0.254f;
        /// <summary>
        /// Passed to TeilnehmerDisplay.getAllTeilnehmerByWkId to choose whose start numbers are
        /// loaded.
        /// </summary>
        public static Int32 wkId = 0;
        /// <summary>
        /// Rows with a StartNr column, one per label to print, in print order.
        /// </summary>
        public static DataTable dt = new DataTable();



		/// <summary>
		/// Shown by btnPrint_Click; its printer settings and copy count are used for the print job.
		/// </summary>
		private PrintDialog prtDlg;
		private Panel panel1;
		private ComboBox cbVorlagen;
		private Label label1;
		private GroupBox groupBox1;
		private Label label4;
		private Label label3;
		private Label label2;
		private GroupBox groupBox2;
		private CheckBox cbBarcode;
		private CheckBox cbStartNo;
		private CheckBox cbRahmen;
		private Button btnPrint;
		private GroupBox groupBox3;
		public TextBox tbFromTo;
		private Label label5;
		private Label label6;
		/// <summary>
		/// Its PrintPage event is handled by prtDoc_PrintPage; each Print call draws one page from
		/// the current report.
		/// </summary>
		private PrintDocument prtDoc;
		private Button btnCancel;

		/// <summary>
		/// Stays null unless components are added to it; dispose checks for that.
		/// </summary>
		private System.ComponentModel.Container components = null;
        
		public FormPrintBarcode()
		{
			InitializeComponent();
		}
		

		/// <summary>
		/// Releases the component container; called only from Dispose when disposing managed
		/// resources.
		/// </summary>
		private void dispose()
		{
			if (components != null) 
			{
				components.Dispose();
			}
		}

		/// <summary>
		/// The finally block makes sure the base form is disposed even if disposing the components
		/// throws.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				try
				{
					dispose();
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

		#region Windows Form Designer generated code

		/// <summary>
		/// Builds the controls, sets their defaults in millimetres and wires the key, focus and
		/// click handlers used further down.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormPrintBarcode));
            this.panel1 = new System.Windows.Forms.Panel();
            this.mTbBetween = new System.Windows.Forms.TextBox();
            this.mTbHeight = new System.Windows.Forms.TextBox();
            this.mTbTop = new System.Windows.Forms.TextBox();
            this.mTbLeft = new System.Windows.Forms.TextBox();
            this.mTbWidth = new System.Windows.Forms.TextBox();
            this.mTbMiddle = new System.Windows.Forms.TextBox();
            this.cbVorlagen = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.mTbCol = new System.Windows.Forms.TextBox();
            this.mTbLine = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.cbBarcode = new System.Windows.Forms.CheckBox();
            this.cbStartNo = new System.Windows.Forms.CheckBox();
            this.cbRahmen = new System.Windows.Forms.CheckBox();
            this.btnPrint = new System.Windows.Forms.Button();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.tbFromTo = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.prtDoc = new System.Drawing.Printing.PrintDocument();
            this.btnCancel = new System.Windows.Forms.Button();
            this.prtDlg = new System.Windows.Forms.PrintDialog();
            this.panel1.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panel1.BackgroundImage")));
            this.panel1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.panel1.Controls.Add(this.mTbBetween);
            this.panel1.Controls.Add(this.mTbHeight);
            this.panel1.Controls.Add(this.mTbTop);
            this.panel1.Controls.Add(this.mTbLeft);
            this.panel1.Controls.Add(this.mTbWidth);
            this.panel1.Controls.Add(this.mTbMiddle);
            this.panel1.Location = new System.Drawing.Point(12, 7);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(451, 372);
            this.panel1.TabIndex = 0;
            // 
            // mTbBetween
            // 
            this.mTbBetween.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mTbBetween.Location = new System.Drawing.Point(4, 205);
            this.mTbBetween.Name = "mTbBetween";
            this.mTbBetween.Size = new System.Drawing.Size(32, 20);
            this.mTbBetween.TabIndex = 6;
            this.mTbBetween.Text = "9,0";
            this.mTbBetween.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.mTbBetween.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.mTb_KeyPress);
            this.mTbBetween.KeyUp += new System.Windows.Forms.KeyEventHandler(this.mTbMiddle_KeyUp);
            // 
            // mTbHeight
            // 
            this.mTbHeight.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mTbHeight.Location = new System.Drawing.Point(4, 138);
            this.mTbHeight.Name = "mTbHeight";
            this.mTbHeight.Size = new System.Drawing.Size(32, 20);
            this.mTbHeight.TabIndex = 5;
            this.mTbHeight.Text = "22,0";
            this.mTbHeight.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.mTbHeight.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.mTb_KeyPress);
            this.mTbHeight.KeyUp += new System.Windows.Forms.KeyEventHandler(this.mTbMiddle_KeyUp);
            this.mTbHeight.Leave += new System.EventHandler(this.mTbWidth_Leave);
            // 
            // mTbTop
            // 
            this.mTbTop.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mTbTop.Location = new System.Drawing.Point(4, 68);
            this.mTbTop.Name = "mTbTop";
            this.mTbTop.Size = new System.Drawing.Size(32, 20);
            this.mTbTop.TabIndex = 4;
            this.mTbTop.Text = "10,0";
            this.mTbTop.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.mTbTop.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.mTb_KeyPress);
            this.mTbTop.KeyUp += new System.Windows.Forms.KeyEventHandler(this.mTbMiddle_KeyUp);
            // 
            // mTbLeft
            // 
            this.mTbLeft.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mTbLeft.Location = new System.Drawing.Point(49, 18);
            this.mTbLeft.Name = "mTbLeft";
            this.mTbLeft.Size = new System.Drawing.Size(32, 20);
            this.mTbLeft.TabIndex = 1;
            this.mTbLeft.Text = "10,0";
            this.mTbLeft.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.mTbLeft.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.mTb_KeyPress);
            this.mTbLeft.KeyUp += new System.Windows.Forms.KeyEventHandler(this.mTbMiddle_KeyUp);
            // 
            // mTbWidth
            // 
            this.mTbWidth.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mTbWidth.Location = new System.Drawing.Point(149, 18);
            this.mTbWidth.Name = "mTbWidth";
            this.mTbWidth.Size = new System.Drawing.Size(32, 20);
            this.mTbWidth.TabIndex = 2;
            this.mTbWidth.Text = "35,0";
            this.mTbWidth.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.mTbWidth.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.mTb_KeyPress);
            this.mTbWidth.KeyUp += new System.Windows.Forms.KeyEventHandler(this.mTbMiddle_KeyUp);
            this.mTbWidth.Leave += new System.EventHandler(this.mTbWidth_Leave);
            // 
            // mTbMiddle
            // 
            this.mTbMiddle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mTbMiddle.Location = new System.Drawing.Point(257, 18);
            this.mTbMiddle.Name = "mTbMiddle";
            this.mTbMiddle.Size = new System.Drawing.Size(32, 20);
            this.mTbMiddle.TabIndex = 3;
            this.mTbMiddle.Text = "9,0";
            this.mTbMiddle.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.mTbMiddle.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.mTb_KeyPress);
            this.mTbMiddle.KeyUp += new System.Windows.Forms.KeyEventHandler(this.mTbMiddle_KeyUp);
            // 
            // cbVorlagen
            // 
            this.cbVorlagen.Font = new System.Drawing.Font("Courier New", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cbVorlagen.FormattingEnabled = true;
            this.cbVorlagen.Items.AddRange(new object[] {
            "L7551-25      38,1 x 21,2",
            "L6145-20      45,7 x 25,4",
            "L6146-20      63,5 x 33,9",
            "L7782-25      63,5 x 38,1",
            "L7161-100    63,5 x 46,6",
            "L7250-300    85,0 x 40,0",
            "LR7162-100  99,1 x 33,9",
            "LR7163-100  99,1 x 38,1",
            "Benutzerdefiniert"});
            this.cbVorlagen.Location = new System.Drawing.Point(472, 25);
            this.cbVorlagen.Name = "cbVorlagen";
            this.cbVorlagen.Size = new System.Drawing.Size(140, 22);
            this.cbVorlagen.TabIndex = 7;
            this.cbVorlagen.Text = "Benutzerdefiniert";
            this.cbVorlagen.SelectedIndexChanged += new System.EventHandler(this.cbVorlagen_SelectedIndexChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(469, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(120, 13);
            this.label1.TabIndex = 2;
            this.label1.Text = "Etiketten - Vorlagen";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.mTbCol);
            this.groupBox1.Controls.Add(this.mTbLine);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox1.Location = new System.Drawing.Point(472, 57);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(140, 76);
            this.groupBox1.TabIndex = 14;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Druckbereich";
            // 
            // mTbCol
            // 
            this.mTbCol.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mTbCol.Location = new System.Drawing.Point(77, 47);
            this.mTbCol.Name = "mTbCol";
            this.mTbCol.Size = new System.Drawing.Size(29, 20);
            this.mTbCol.TabIndex = 9;
            this.mTbCol.Text = "1";
            this.mTbCol.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.mTbCol.Click += new System.EventHandler(this.mTbPos_Enter);
            this.mTbCol.Enter += new System.EventHandler(this.mTbPos_Enter);
            this.mTbCol.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.mTbPos_KeyPress);
            // 
            // mTbLine
            // 
            this.mTbLine.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mTbLine.Location = new System.Drawing.Point(9, 47);
            this.mTbLine.Name = "mTbLine";
            this.mTbLine.Size = new System.Drawing.Size(29, 20);
            this.mTbLine.TabIndex = 8;
            this.mTbLine.Text = "1";
            this.mTbLine.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.mTbLine.Click += new System.EventHandler(this.mTbPos_Enter);
            this.mTbLine.Enter += new System.EventHandler(this.mTbPos_Enter);
            this.mTbLine.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.mTbPos_KeyPress);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.Location = new System.Drawing.Point(74, 31);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(37, 13);
            this.label4.TabIndex = 17;
            this.label4.Text = "Spalte";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new System.Drawing.Point(6, 31);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(30, 13);
            this.label3.TabIndex = 16;
            this.label3.Text = "Zeile";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(6, 18);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(83, 13);
            this.label2.TabIndex = 15;
            this.label2.Text = "Erstes Etikett";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.cbBarcode);
            this.groupBox2.Controls.Add(this.cbStartNo);
            this.groupBox2.Controls.Add(this.cbRahmen);
            this.groupBox2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox2.Location = new System.Drawing.Point(472, 145);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(140, 87);
            this.groupBox2.TabIndex = 15;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Optionen";
            // 
            // cbBarcode
            // 
            this.cbBarcode.AutoSize = true;
            this.cbBarcode.Checked = true;
            this.cbBarcode.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbBarcode.Enabled = false;
            this.cbBarcode.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cbBarcode.Location = new System.Drawing.Point(14, 64);
            this.cbBarcode.Name = "cbBarcode";
            this.cbBarcode.Size = new System.Drawing.Size(108, 17);
            this.cbBarcode.TabIndex = 12;
            this.cbBarcode.Text = "Barcode drucken";
            this.cbBarcode.UseVisualStyleBackColor = true;
            // 
            // cbStartNo
            // 
            this.cbStartNo.AutoSize = true;
            this.cbStartNo.Checked = true;
            this.cbStartNo.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbStartNo.Enabled = false;
            this.cbStartNo.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cbStartNo.Location = new System.Drawing.Point(14, 44);
            this.cbStartNo.Name = "cbStartNo";
            this.cbStartNo.Size = new System.Drawing.Size(102, 17);
            this.cbStartNo.TabIndex = 11;
            this.cbStartNo.Text = "Startnr. drucken";
            this.cbStartNo.UseVisualStyleBackColor = true;
            // 
            // cbRahmen
            // 
            this.cbRahmen.AutoSize = true;
            this.cbRahmen.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cbRahmen.Location = new System.Drawing.Point(14, 24);
            this.cbRahmen.Name = "cbRahmen";
            this.cbRahmen.Size = new System.Drawing.Size(91, 17);
            this.cbRahmen.TabIndex = 10;
            this.cbRahmen.Text = "Schnittmarker";
            this.cbRahmen.UseVisualStyleBackColor = true;
            // 
            // btnPrint
            // 
            this.btnPrint.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnPrint.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnPrint.Location = new System.Drawing.Point(472, 352);
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.Size = new System.Drawing.Size(140, 23);
            this.btnPrint.TabIndex = 15;
            this.btnPrint.Text = "Barcodes drucken";
            this.btnPrint.UseVisualStyleBackColor = true;
            this.btnPrint.Click += new System.EventHandler(this.btnPrint_Click);
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.tbFromTo);
            this.groupBox3.Controls.Add(this.label5);
            this.groupBox3.Controls.Add(this.label6);
            this.groupBox3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox3.Location = new System.Drawing.Point(472, 238);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(140, 79);
            this.groupBox3.TabIndex = 23;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Drucken der";
            // 
            // tbFromTo
            // 
            this.tbFromTo.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbFromTo.Location = new System.Drawing.Point(9, 37);
            this.tbFromTo.Name = "tbFromTo";
            this.tbFromTo.Size = new System.Drawing.Size(125, 20);
            this.tbFromTo.TabIndex = 13;
            this.tbFromTo.Text = "1 - 1";
            this.tbFromTo.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbFromTo_KeyPress);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label5.Location = new System.Drawing.Point(5, 60);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(128, 13);
            this.label5.TabIndex = 21;
            this.label5.Text = "(Einzelnr. durch ; trennen)";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label6.Location = new System.Drawing.Point(5, 21);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(92, 13);
            this.label6.TabIndex = 20;
            this.label6.Text = "Startnummer(n)";
            // 
            // prtDoc
            // 
            this.prtDoc.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(this.prtDoc_PrintPage);
            // 
            // btnCancel
            // 
            this.btnCancel.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnCancel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnCancel.Location = new System.Drawing.Point(472, 323);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(140, 23);
            this.btnCancel.TabIndex = 14;
            this.btnCancel.Text = "Abbrechen";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // prtDlg
            // 
            this.prtDlg.UseEXDialog = true;
            // 
            // FormPrintBarcode
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.ClientSize = new System.Drawing.Size(621, 391);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.btnPrint);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.cbVorlagen);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.Name = "FormPrintBarcode";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Barcode Printer";
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

		}

		#endregion
        /// <summary>
        /// Opens the database, fills the layout list and copies the values of the layout marked as
        /// last used into the text boxes.
        /// </summary>
        public void initializeVorlagen()
        {
            this.dbCon = new DBFramework.DBConnect(DBPath + @"\tt-display-agility.db");
            // Each row carries a name, the geometry columns and a lastused flag of "Y" or
            // something else.
            DataTable dtLabels = Labels.getLabels(this.dbCon);
            this.cbVorlagen.Items.Clear();
            foreach (DataRow Row in dtLabels.Rows)
            {
                // The user-defined layout always goes to the top of the list; the others keep
                // their database order.
                if (Row["bezeichnung"].ToString().Equals("Benutzerdefiniert"))
                    this.cbVorlagen.Items.Insert(0, Row["bezeichnung"].ToString());
                else
                    this.cbVorlagen.Items.Add(Row["bezeichnung"].ToString());
                // If several rows are marked "Y", the last one read wins, because each overwrites
                // the boxes.
                if (Row["lastused"].ToString().Equals("Y"))
                {
                    this.mTbTop.Text = Row["top"].ToString();
                    this.mTbLeft.Text = Row["left"].ToString();
                    this.mTbHeight.Text = Row["height"].ToString();
                    this.mTbWidth.Text = Row["width"].ToString();
                    this.mTbMiddle.Text = Row["disth"].ToString();
                    this.mTbBetween.Text = Row["distv"].ToString();
                    this.mTbLine.Text = Row["row"].ToString();
                    this.mTbCol.Text = Row["column"].ToString();
                    this.cbVorlagen.Text = Row["bezeichnung"].ToString();
                }
            }
        }


        /// <summary>
        /// Draws one page by repeatedly reading the first tag left in report, drawing that element
        /// and removing it from report. Each recognised element removes itself, which is what moves
        /// the loop forward. Positions are in millimetres in the template, are divided by inch and
        /// are added to the margin origin.
        /// </summary>
        private void prtDoc_PrintPage(object sender, PrintPageEventArgs e)
        {
			// Constant true, so the comparisons below only test whether the page is landscape.
			bool wasLandscape = true;

			float xPosBuf	= 0;
			float yPosBuf	= 0;
			int c_xPosBuf	= 0;
			int c_yPosBuf	= 0;

			// The lookups below use patterns without single-line mode; they work because report
			// holds no line breaks, the template lines having been joined without them.
			if(!report.Trim().Equals(""))
			{
				do
				{
                    // Yields the name inside the first angle brackets, e.g. "text" for
                    // "<text><content>..." .
                    string firstTag = Regex.Replace(report, ".*?<(.*?)>.*$", "$1"); 
					if(firstTag.Equals("card"))
					{
						// A card marked as second on the page is shifted by 149 template units,
						// downward in portrait and to the right in landscape, for all following
						// elements.
						string cardInPage = Regex.Replace(report, ".*?<cardinpage>(\\d)</cardinpage>.*$", "$1");
						if(cardInPage.Equals("2"))
						{
							if(!this.prtDoc.DefaultPageSettings.Landscape)
								c_yPosBuf = 149;
						}
                        if (cardInPage.Equals("2"))
                        {
							if(this.prtDoc.DefaultPageSettings.Landscape == wasLandscape)
								c_xPosBuf = 149;
						}
						// Removes the card's opening part up to </cardinpage> and then its closing
						// tag, so that its inner elements become the next tags to read.
						report = Regex.Replace(report, ".*?<card>.*?</cardinpage>(.*$)", "$1");
						report = Regex.Replace(report, "(.*?)</card>(.*$)", "$1$2");
					}
					if(firstTag.Equals("text"))
					{
						
                        // Default font: the form's family at 10 points, replaced only when the
                        // text element contains a <font> block.
                        System.Drawing.Font textFont			= new Font(this.Font.FontFamily.ToString(), 10, FontStyle.Regular);
						string text								= Regex.Replace(report, ".*?<text>(.*?)</text>.*$", "$1");
						// Font tags are looked up in the whole remaining report, so the first
						// occurrence found is expected to belong to this element; any style other
						// than Regular or empty becomes bold.
						if(text.IndexOf("<font>") > -1)
						{
							string fontFamily = "";
							if(text.IndexOf("<font-family>") > -1)
								fontFamily = Regex.Replace(report, ".*?<font-family>(.*?)</font-family>.*$", "$1");
							else
								fontFamily = this.Font.FontFamily.ToString();
							string fontName			= fontFamily.Equals("")?this.Font.FontFamily.ToString():fontFamily;
							string fontStyle			= Regex.Replace(report, ".*?<font-style>(.*?)</font-style>.*$", "$1");
							float fontSize				= System.Convert.ToSingle(Regex.Replace(report, ".*?<font-size>(.*?)</font-size>.*$", "$1"));
							FontStyle fsty				= (fontStyle.Equals("Regular") || fontStyle.Equals(""))?FontStyle.Regular:FontStyle.Bold;
							textFont			= new Font(fontName, fontSize, fsty);
						}

						// A value of zero here means no explicit box width or height, so the
						// default box further down reaches to the page extent.
						xPosBuf									= 0; 
						yPosBuf									= 0;
						// Example: txtpos-x 20 with no card offset gives 20 / 0.254 = 78.7
						// hundredths of an inch, added to MarginBounds.X.
						double xpos								= System.Convert.ToSingle(Regex.Replace(report, ".*?<txtpos-x>(.*?)</txtpos-x>.*$", "$1")) + c_xPosBuf;
						double xPosVal							= xpos / inch;
						float xPos								= (float)(e.MarginBounds.X + xPosVal);
						double ypos								= System.Convert.ToSingle(Regex.Replace(report, ".*?<txtpos-y>(.*?)</txtpos-y>.*$", "$1")) + c_yPosBuf;
						double yPosVal							= ypos / inch;
						float yPos								= (float)(e.MarginBounds.Y + yPosVal);
						String printing							= "";
						StringFormat sf							= new StringFormat();
						sf.Alignment							= StringAlignment.Near;
						// The form "center:x:y" replaces the left edge with x and sets the box
						// width to y, both measured from the page origin without the margin; any
						// other align value gives right alignment within the width read from its
						// digits.
						if(text.IndexOf("align") > -1)
						{
							string alignSpecificationTempl		= Regex.Replace(report, ".*?<align>(.*?)</align>.*$", "$1").Trim();
							if(alignSpecificationTempl.IndexOf("center") > -1)
							{
								sf.Alignment					= StringAlignment.Center;
								// Example: "center: 10 : 35" gives xPos = 10 / 0.254 = 39.4 and a
								// box width of 35 / 0.254 = 137.8, with the text centred.
								if(Regex.IsMatch(alignSpecificationTempl, "center:.*?:.*?"))
								{
									string xPosTempl			= Regex.Replace(alignSpecificationTempl, "center:.*?([0-9,]+).*?:.*?([0-9,]+).*$", "$1").Trim();
									string yPosTempl			= Regex.Replace(alignSpecificationTempl, "center:.*?([0-9,]+).*?:.*?([0-9,]+).*$", "$2").Trim();
									double xPosValTempl			= System.Convert.ToSingle(xPosTempl);
									xPos						= (float)(xPosValTempl / inch);
									double yPosValTempl			= System.Convert.ToSingle(yPosTempl);
									xPosBuf						= (float)(yPosValTempl / inch);
								}
							}
							else
							{
								// The pattern skips the first character after <align> and reads
								// the digits after it as the box width.
								double xPosValTempl				= System.Convert.ToSingle(Regex.Replace(report, ".*?<align>.(\\d+)</align>.*$", "$1"));
								xPosBuf							= (float)(xPosValTempl / inch);
								sf.Alignment					= StringAlignment.Far;
							}
						}
						// "<area>w;h</area>" sets both box width and box height and centres the
						// text; it overrides an earlier align width.
						if(text.IndexOf("area") > -1)
						{
							sf.Alignment						= StringAlignment.Center;
							xPosBuf  							= System.Convert.ToSingle(Regex.Replace(text, ".*?<area>([^;]+);(.*?)</area>.*$", "$1").Trim()); 
							xPosBuf								= (float)((double)xPosBuf / (double)inch);
							yPosBuf                             = System.Convert.ToSingle(Regex.Replace(text, ".*?<area>([^;]+);(.*?)</area>.*$", "$2").Trim()); 
							yPosBuf								= (float)((double)yPosBuf / (double)inch);
						}
						// Without a given width or height, the box runs from the text position to
						// the fixed extents 210 and 296 (in millimetres, converted) in portrait,
						// with the two extents swapped in landscape.
						float xWidth;
						if(xPosBuf > 0)
						{
							xWidth								= xPosBuf;
						}
						else
						{
							xWidth								= (float)((210d / inch) - xPos);
						}
						float xHeight							= xWidth;
						float yWidth;
                        if (yPosBuf > 0)
                        {
							yWidth								= yPosBuf;
						}
						else
						{
							yWidth								= (float)((296d / inch) - yPos);
						}
						float yHeight							= yWidth;
                        if (this.prtDoc.DefaultPageSettings.Landscape == wasLandscape)
                        {
							if(xPosBuf > 0)
							{
								xWidth							= xPosBuf;
							}
							else
							{
								xWidth							= (float)((296d / inch) - xPos);
							}
							xHeight								= xWidth;
							if(yPosBuf > 0)
							{
								yWidth							= yPosBuf;
							}
							else
							{
								yWidth							= (float)((210d / inch) - yPos);
							}
							yHeight								= yWidth;
						}

						// Runs of two or more whitespace characters are removed entirely, not
						// shortened: "A   B" prints as "AB".
						printing								= Regex.Replace(report, ".*?<content>(.*?)</content>.*$", "$1").Trim();
                        printing = Regex.Replace(printing, @"\s\s+", ""); // remove multiple whitespace in the printing string
                        printing = Regex.Replace(printing, "<CRLF>", "\r\n"); // insert a linebreak when printing => <CRLF>
                        // Drops this text element and everything before it, so the next loop pass
                        // sees the following element.
                        report = Regex.Replace(report, "<text>.*?</text>(.*$)", "$1");

						RectangleF rectF1 = new RectangleF(xPos, yPos, xHeight, yHeight);
						e.Graphics.DrawString(printing, textFont, Brushes.Black, rectF1, sf);
					}
					else if(firstTag.Equals("rectangle"))
					{
						Pen blackPen							= new Pen(System.Drawing.Color.Black, 1);
						// The pen width is read as an integer and defaults to 1; the offset of a
						// second card applies to the corner, but not to the width and height.
						string line                             = Regex.Replace(report, ".*?<rectangle>(.*?)</rectangle>.*$", "$1");
						int penwidth;
						if(line.IndexOf("<penwidth>") > -1)
							penwidth                            = Convert.ToInt32(Regex.Replace(report, ".*?<penwidth>(.*?)</penwidth>.*$", "$1"));
						else
							penwidth                            = 1;
						blackPen								= new Pen(System.Drawing.Color.Black, penwidth);
                        // The corner is converted, truncated to whole hundredths of an inch, and
                        // only then added to the margin origin.
                        double xpos                             = (double)System.Convert.ToSingle(Regex.Replace(report, ".*?<rtpos-x>(.*?)</rtpos-x>.*$", "$1")) + c_xPosBuf;
						double xPosVal							= xpos / inch;
						float xPos								= (float)xPosVal;
						double ypos                             = (double)System.Convert.ToSingle(Regex.Replace(report, ".*?<rtpos-y>(.*?)</rtpos-y>.*$", "$1")) + c_yPosBuf;
						double yPosVal							= ypos / inch;
						float yPos								= (float)yPosVal;
                        double width                            = System.Convert.ToSingle(Regex.Replace(report, ".*?<rtwidth>(.*?)</rtwidth>.*$", "$1"));
						double widthVal							= width / inch;
						float xWidth							= (float)widthVal;
                        double height                           = System.Convert.ToSingle(Regex.Replace(report, ".*?<rtheight>(.*?)</rtheight>.*$", "$1"));
						double heightVal						= height / inch;
						float yWidth							= (float)heightVal;
						int xPosition							= e.MarginBounds.X + (int)xPos;
						int yPosition							= e.MarginBounds.Y + (int)yPos;
                        // Drops this rectangle element and everything before it from report.
                        report                                  = Regex.Replace(report, "<rectangle>.*?</rectangle>(.*$)", "$1");
						e.Graphics.DrawRectangle(blackPen, xPosition, yPosition, (int)xWidth, (int)yWidth);
					}
					else if(firstTag.Equals("line"))
					{
						Pen blackPen							= new Pen(System.Drawing.Color.Black, 1);
                        string line                             = Regex.Replace(report, ".*?<line>(.*?)</line>.*$", "$1");
						// A pen width is used only when the line element contains a <pen> block;
						// otherwise the line is drawn 1 wide.
						if(line.IndexOf("<pen>") > -1)
						{
							float penwidth;
							if(line.IndexOf("<penwidth>") > -1)
                                penwidth                        = (float)System.Convert.ToSingle(Regex.Replace(report, ".*?<penwidth>(.*?)</penwidth>.*$", "$1"));
							else
								penwidth                        = 1;
							blackPen							= new Pen(System.Drawing.Color.Black, penwidth);
						}
						// The card offset is added to both the start point and the end point, so a
						// line on a second card is moved, not stretched.
						float xOffset                           = (float)c_xPosBuf;
                        double xStartBuf                        = System.Convert.ToSingle(Regex.Replace(report, ".*?<poss-x>(.*?)</poss-x>.*$", "$1")) + (double)xOffset;
						double xPosVal							= xStartBuf / inch;
						float FromPointX                        = (float)(e.MarginBounds.X + xPosVal);
						float yOffset							= (float)c_yPosBuf;
                        double yStartBuf                        = System.Convert.ToSingle(Regex.Replace(report, ".*?<poss-y>(.*?)</poss-y>.*$", "$1")) + (double)yOffset;
						double yPosVal							= yStartBuf / inch;
						float FromPointY                        = (float)(e.MarginBounds.Y + yPosVal);
                        double xEndBuf                          = System.Convert.ToSingle(Regex.Replace(report, ".*?<pose-x>(.*?)</pose-x>.*$", "$1")) + (double)xOffset;
						double xEndVal							= xEndBuf / inch;
						float toPointX                          = (float)(e.MarginBounds.X + xEndVal);
                        double yEndBuf                          = System.Convert.ToSingle(Regex.Replace(report, ".*?<pose-y>(.*?)</pose-y>.*$", "$1")) + (double)yOffset;
						double yEndVal							= yEndBuf / inch;
						float toPointY                          = (float)(e.MarginBounds.Y + yEndVal);

						// Both end points are truncated to integers before drawing.
						Point p1								= new Point((int)FromPointX, (int)FromPointY);
						Point p2								= new Point((int)toPointX, (int)toPointY);
                        report                                  = Regex.Replace(report, "<line>.*?</line>(.*$)", "$1");
						e.Graphics.DrawLine(blackPen, p1, p2);
					}
					else if(firstTag.Equals("img"))
					{
						// Image elements are removed without drawing anything.
						report									= Regex.Replace(report, "<img>.*?</img>(.*$)", "$1");
					}
				}while(!report.Trim().Equals(""));
			}
        }

		/// <summary>
		/// Replaces every "number+y1", "number+y2", "number+x1" and "number+x2" token with the
		/// number plus the label's offset, truncated to an integer. Example: "12,5+y1" with y_val
		/// 47 becomes " 59 " (59,5 truncated). Each pass removes one marker, so every loop ends.
		/// The last step strips the padding, turning "&gt; 59 &lt;" into "&gt;59&lt;".
		/// </summary>
		private string setPositionsInReport(string bufReport, float x_val, float y_val)
		{
			int x_Value;
			int y_Value;
            if (Regex.Match(bufReport, @"^.*?([0-9,]+)\+y1.*$").Length > 0)
			{
				do
				{
                    // Convert.ToSingle reads "12,5" with the current culture, so a comma only
                    // counts as the decimal separator where that culture uses one.
                    int ynpos                           = (int)(float)((double)System.Convert.ToSingle(Regex.Replace(bufReport, "^.*?([0-9,]+)\\+y1.*$", "$1")) + (double)y_val);
                    bufReport                           = Regex.Replace(bufReport, @"(^.*?)[0-9,]+\+y1(.*$)", "$1 " + ynpos + " $2");
                } while (Regex.Match(bufReport, @"^.*?([0-9,]+)\+y1.*$").Length > 0);
			}
            if (Regex.Match(bufReport, @"^.*?([0-9,]+)\+y2.*$").Length > 0)
			{
				do
				{
                    y_Value                             = (int)(float)((double)System.Convert.ToSingle(Regex.Replace(bufReport, ".*?([0-9,]+)\\+y2.*$", "$1")) + (double)y_val);
                    bufReport                           = Regex.Replace(bufReport, @"^(.*?)[0-9,]+\+y2(.*$)", "$1 " + y_Value + " $2");
                } while (Regex.Match(bufReport, @"^.*?([0-9,]+)\+y2.*$").Length > 0);
			}
            if (Regex.Match(bufReport, @"^.*?([0-9,]+)\+x1.*$").Length > 0)
			{
				do
				{
                    x_Value								= (int)(float)((double)System.Convert.ToSingle(Regex.Replace(bufReport, "^.*?([0-9,]+)\\+x1.*$", "$1")) + (double)x_val);
                    bufReport							= Regex.Replace(bufReport, @"(^.*?)[0-9,]+\+x1(.*$)", "$1 " + x_Value + " $2");
                } while (Regex.Match(bufReport, @"^.*?([0-9,]+)\+x1.*$").Length > 0);
			}
            if (Regex.Match(bufReport, @"^.*?([0-9,]+)\+x2.*$").Length > 0)
			{
				do
				{
                    x_Value								= (int)(float)((double)System.Convert.ToSingle(Regex.Replace(bufReport, ".*?([0-9,]+)\\+x2.*$", "$1")) + (double)x_val);
                    bufReport							= Regex.Replace(bufReport, @"^(.*?)[0-9,]+\+x2(.*$)", "$1 " + x_Value + " $2");
                } while (Regex.Match(bufReport, @"^.*?([0-9,]+)\+x2.*$").Length > 0);
			}
			// The pattern needs at least one character after the digits, which the trailing
			// padding space supplies.
			return Regex.Replace(bufReport, ">\\s+(\\d+)[^<]+<", ">$1<");
		}


		/// <summary>
		/// Splits the start-number text at semicolons only. Parts count only if they are plain digits
		/// or "digits-digits" once the spaces are removed; others are skipped. With more than one
		/// part, or a single number, the list is rebuilt from the parts alone.
		/// </summary>
		private void checkForPrintingNumbers()
		{
			// Example: "3; 7-9" becomes "3;7-9" and splits into "3" and "7-9".
			string tbStr						= Regex.Replace(this.tbFromTo.Text, " ", "");
            char[] delimiters                   = new char[] {';'};
            string[] tbList                     = tbStr.Split(delimiters);
            DataRow dtRow;
            // dt normally holds the participants just loaded; when it is empty, a StartNr column
            // is added so that rows can be inserted.
            if (dt != null && dt.Rows.Count > 0)
            {
                dtRow                           = dt.Rows[0];
            }
			else
			{
				DataColumn newCol				= new DataColumn();
				newCol.DataType					= System.Type.GetType("System.Int32");
				newCol.ColumnName				= "StartNr";
				dt.Columns.Add(newCol);
			}

			int i;
			int from;
			int to;
			bool foundFrom;
			bool foundTo;
			int insertPoint;
			Int32 iVal;
            iVal = tbList.Length;


			if(iVal > 0)
			{
				// A single range such as "5-10" keeps the loaded rows and filters them; a list or
				// a single number replaces them completely.
				if(iVal > 1 || Regex.IsMatch(tbList[0], @"^\d+$"))
					dt.Clear();
				for(i=0; i < tbList.Length; i++)
				{
                    if (Regex.IsMatch(tbList[i], @"^\d+$"))
					{
						DataRow drIns			= dt.NewRow();
                        drIns["StartNr"]        = System.Convert.ToInt16(tbList[i]);
						dt.Rows.Add(drIns);
                    }
                    else if (Regex.IsMatch(tbList[i], @"^\d+-\d+$"))
					{
                        // Convert.ToInt16 throws for numbers outside the Int16 range.
                        from                    = Convert.ToInt16(Regex.Replace(tbList[i], @"^(\d+)-(\d+)$", "$1"));
                        to                      = Convert.ToInt16(Regex.Replace(tbList[i], @"^(\d+)-(\d+)$", "$2"));
						foundFrom				= false;
						foundTo					= false;
						// Marks whether either end of the range already exists among the current
						// rows, before any rows are removed.
						foreach(DataRow dr in dt.Rows)
						{
                            foundFrom           = (Convert.ToInt16(dr["StartNr"]) == from) ? true : foundFrom;
                            foundTo             = (Convert.ToInt16(dr["StartNr"]) == to) ? true : foundTo;
						}
                        // Only a range in the first part filters: rows below from or above to are
                        // removed. With rows 1 to 50 and "5-10", rows 5 to 10 remain.
                        if (i == 0)
						{
							int pos				= 0;
							if(pos < dt.Rows.Count)
							{
								do{
									DataRow drCurr			= dt.Rows[pos];
									bool findFrom			= false;
                                    findFrom = (Convert.ToInt16(drCurr["StartNr"]) < from) ? true : findFrom;
                                    if (Convert.ToInt16(drCurr["StartNr"]) > to || findFrom)
									{
										dt.Rows.Remove(drCurr);
										// Stepping back after a removal keeps the row that moved
										// into this index from being skipped.
										pos						= pos - 1;
									}
									pos++;
								}while(pos < dt.Rows.Count);
							}
						}
						// The range is filled in only if neither end was present. With rows 1 to
						// 50 and "60-65", all rows are removed and 60 to 65 are added; with
						// "3;7-9", 3 is added and then 7, 8 and 9.
						if(!foundFrom && !foundTo)
						{
							insertPoint			= from;
							if(from <= to)
							{
								do
								{
									DataRow drIns			= dt.NewRow();
									drIns["StartNr"]		= insertPoint;
									dt.Rows.Add(drIns);
									insertPoint++;
								}while(insertPoint <= to);
							}
						}
						
					}
				}
			}
		}

        /// <summary>
        /// Reads the template, asks for a printer, builds the list of start numbers, lays out one
        /// template copy per label and prints one page each time a sheet is full, plus one page for
        /// any rest. It finally closes the connection and the form.
        /// </summary>
        private void btnPrint_Click(object sender, EventArgs e)
        {
			int cnt;
			int pageCnt		= 0;
			int colsPerPage	= 0;
			int linesPerPage = 0;
			float iWidth	= 0;
			float iHeight	= 0;
			float xStep		= 0;
			float yStep		= 0;
			float xVal, yVal;
			cnt				= 0;
			yVal			= 0;
			xVal			= 0;

			// Without the template file, nothing happens at all.
			if(System.IO.File.Exists(ReportPath +  @"\barcodes.rpc"))
			{
                FileStream rpcFile          = new FileStream(ReportPath + @"\barcodes.rpc", FileMode.Open);
                StreamReader sr             = new StreamReader(rpcFile);
                bufReport                   = "";
                if(sr.Peek() != -1)
                {
                    do
                    {
                        // ReadLine drops the line breaks, so the whole template ends up as one
                        // line, which the single-line regex lookups depend on.
                        bufReport = bufReport + sr.ReadLine();
                    } while (sr.Peek() != -1);
                }
                sr.Close();
                rpcFile.Close();

                // Page settings are reset to portrait before each print run.
                this.prtDoc.PrinterSettings.PrintRange = PrintRange.SomePages;
				this.prtDoc.DefaultPageSettings.Landscape=false;
				this.prtDoc.PrinterSettings.MinimumPage=1;
                this.prtDoc.PrinterSettings.MaximumPage = 20;

				prtDlg.Document = this.prtDoc;

				if(prtDlg.ShowDialog()==DialogResult.OK)
				{
					string staticReportPart	= "";
					// With the cut-marker box cleared, this stays empty, and the marker blocks in
					// each label are removed.
					if(cbRahmen.Checked)
						staticReportPart	= Regex.Replace(bufReport, ".*?<marker>(.*?)</marker>.*$", "$1");
					// Replaces dt with all start numbers of wkId before the user's selection
					// filters it.
					dt						= TeilnehmerDisplay.getAllTeilnehmerByWkId(dbCon, "StartNr", wkId);
					this.checkForPrintingNumbers();

					// Only the part between <repeat...> and </repeat> is copied per label.
					string wrapReport		= Regex.Replace(bufReport, ".*?<repeat.*?>(.*?)</repeat>.*$", "$1");
					if(!wrapReport.Equals(""))
					{
						float iLeft					= System.Convert.ToSingle(this.mTbLeft.Text);
						float iTop					= System.Convert.ToSingle(this.mTbTop.Text);
						iWidth						= System.Convert.ToSingle(this.mTbWidth.Text);
						iHeight						= System.Convert.ToSingle(this.mTbHeight.Text);
						float iDist_h				= System.Convert.ToSingle(this.mTbMiddle.Text);
						float iDist_v				= System.Convert.ToSingle(this.mTbBetween.Text);	
						// Example with the defaults: width 35 and gap 9 give a step of 44, so (210
						// − 10) / 44 gives 4 columns; height 22 and gap 9 give a step of 31, so
						// (296 − 10) / 31 gives 9 lines, which makes 36 labels per sheet.
						double xOffset				= (double)iDist_h + (double)iWidth;
						xStep						= (float)xOffset;
						double yOffset				= (double)iDist_v + (double)iHeight;
						yStep						= (float)yOffset;
                        // If one label plus its gap is wider than the space left, colsPerPage is 0
                        // and the modulo below throws DivideByZeroException.
                        colsPerPage					= (int)Math.Abs((210d - iLeft) / xOffset);
                        linesPerPage				= (int)Math.Abs((296d - iTop) / yOffset);
                        // A partly used sheet: the labels before the first line and column are skipped.
                        cnt							= (Convert.ToInt32(this.mTbLine.Text) - 1) * colsPerPage + Convert.ToInt32(this.mTbCol.Text) - 1;
                        xVal						= (float)((Convert.ToInt32(this.mTbCol.Text) - 1) * xOffset);
                        yVal						= (float)((Convert.ToInt32(this.mTbLine.Text) - 1) * yOffset);

                        // Example: a top of 10 mm becomes 10 / 0.254 = 39.4, stored as 39
                        // hundredths of an inch for the margin.
                        iTop						= Convert.ToInt16((float)((double)iTop / (double)inch));
						iLeft						= Convert.ToInt16((float)((double)iLeft / (double)inch));
						this.prtDoc.DefaultPageSettings.Margins=new Margins((int)iLeft, 0, (int)iTop, 0);
						bufReport					= "";
					}

					foreach(DataRow dtRow in dt.Rows)
					{
						bufReport					= bufReport + wrapReport;
						// Every marker block is replaced by the first one from the template, or by
						// nothing when the option is off.
						bufReport					= Regex.Replace(bufReport, "<marker>.*?</marker>", staticReportPart);
						// "$rtwidth-1" must be replaced before "$rtwidth", which would otherwise
						// consume its prefix; the value is formatted with the current culture,
						// e.g. 35 gives "34,0".
						bufReport					= Regex.Replace(bufReport, @"\$rtwidth-1", string.Format("{0:0.0}", iWidth - 1f));
						bufReport					= Regex.Replace(bufReport, @"\$rtwidth", this.mTbWidth.Text);
						bufReport					= Regex.Replace(bufReport, @"\$rtheight-1", string.Format("{0:0.0}", iHeight - 1f));
						bufReport					= Regex.Replace(bufReport, @"\$rtheight", this.mTbHeight.Text);
						// Pads to three digits between asterisks: 7 gives "*007*" and 123 gives
						// "*123*"; four digits give no leading asterisk, and five make Substring
						// throw.
						string startnrCode			= "*000";
						startnrCode					= startnrCode.Substring(0, 4 - dtRow["StartNr"].ToString().Length) + dtRow["StartNr"].ToString() + "*";
						// "$startnrcode" goes first because "$startnr" is its prefix.
						bufReport					= Regex.Replace(bufReport, @"\$startnrcode", startnrCode);
						bufReport					= Regex.Replace(bufReport, @"\$startnr", dtRow["StartNr"].ToString());
						// Only the copy just appended still contains unreplaced +x/+y markers, so
						// earlier labels keep their positions.
						bufReport					= this.setPositionsInReport(bufReport, xVal, yVal);
						cnt++;
                        // After each full row the next label returns to column 0, one label step
                        // lower.
                        if (cnt % colsPerPage == 0)
						{
							xVal					= 0;
							yVal					= (float)((double)yStep + (double)yVal);
						}
						else
						{
							xVal					= (float)((double)xStep + (double)xVal);
						}
                        // A full sheet is printed at once; because the row change happened at the
                        // same count, xVal is already 0 and the next sheet starts top left.
                        if (cnt % (linesPerPage * colsPerPage) == 0)
						{
							report										= bufReport;
							this.prtDoc.DocumentName						= "BarCodes_" + (pageCnt + 1).ToString();
							// Print runs prtDoc_PrintPage, which empties report before the loop
							// continues.
							this.prtDoc.Print();
							bufReport					= "";	
							pageCnt++;
							yVal						= 0;
							cnt							= 0;
						}
					}
					this.prtDoc.DocumentName					= "BarCodes_" + (pageCnt + 1).ToString();

					report										= bufReport;
					prtDoc.DefaultPageSettings.PrinterSettings.Copies = this.prtDlg.PrinterSettings.Copies;
					// A last full page was already printed in the loop.
					if(!bufReport.Equals(""))
						this.prtDoc.Print();
					// Reached only after the dialog was confirmed; cancelling the printer dialog
					// leaves the form open.
					this.dbCon.close();
					Close();
				}
			}
		}


		/// <summary>
		/// Closes the connection opened by initializeVorlagen, then the form.
		/// </summary>
		private void btnCancel_Click(object sender, EventArgs e)
		{
			this.dbCon.close();
			Close();
		}

		/// <summary>
		/// Lets digits 0 to 9, the comma and backspace (code 8) through; all other keys are
		/// swallowed.
		/// </summary>
		private void mTb_KeyPress(object sender, KeyPressEventArgs e)
		{
			Int16 key = Convert.ToInt16(e.KeyChar);

            if ((e.KeyChar < 48 || e.KeyChar > 57) && e.KeyChar != ',' && key != 8)
				e.Handled = true;
		}

		/// <summary>
		/// Accepts only digits and backspace; a rejected key also clears the selection and moves
		/// the caret to the end.
		/// </summary>
		private void mTbPos_KeyPress(object sender, KeyPressEventArgs e)
		{
			Int16 key = Convert.ToInt16(e.KeyChar);

			if((e.KeyChar < 48 || e.KeyChar > 57) && key != 8)
			{
				e.Handled = true;
				TextBox mTb  = (TextBox)sender;
				mTb.SelectionLength = 				0;
				mTb.SelectionStart	=				mTb.Text.Length;	
			}
		}

		/// <summary>
		/// Wired to both Click and Enter so that typing replaces the whole line or column number.
		/// </summary>
		private void mTbPos_Enter(object sender, EventArgs e)
		{
			TextBox mTb  = (TextBox)sender;
			mTb.SelectAll();
		}

		/// <summary>
		/// Allows digits, comma, semicolon, hyphen, space and backspace, the characters that
		/// checkForPrintingNumbers parses.
		/// </summary>
		private void tbFromTo_KeyPress(object sender, KeyPressEventArgs e)
		{
			Int16 key = Convert.ToInt16(e.KeyChar);
            if ((e.KeyChar < 48 || e.KeyChar > 57) && e.KeyChar != ',' && e.KeyChar != ';' && e.KeyChar != '-' && e.KeyChar != ' ' && key != 8)
				e.Handled = true;
		}

		/// <summary>
		/// Wired to leaving both the width and the height box, so both minimums are checked either
		/// way; an empty box makes Convert.ToSingle throw.
		/// </summary>
		private void mTbWidth_Leave(object sender, EventArgs e)
		{
			float iMinWidth				= System.Convert.ToSingle(this.mTbWidth.Text);
			float iMinHeight			= System.Convert.ToSingle(this.mTbHeight.Text);
			if(iMinWidth < 30)
			{
                MessageBox.Show("Die Mindestbreite von 30mm wurde unterschritten. Das Etikett kann nicht gedruckt werden.");
				this.mTbWidth.Text		= "30,0";
            }
			if(iMinHeight < 22)
			{
                MessageBox.Show("Die Mindesthöhe von 22mm wurde unterschritten. Das Etikett kann nicht gedruckt werden.");
				this.mTbHeight.Text					= "22,0";
            }
		}

		/// <summary>
		/// Marks the chosen layout as last used, clears that mark on the others, copies the chosen
		/// layout's values into the boxes and saves each label. It then allows editing only for the
		/// user-defined layout.
		/// </summary>
		private void cbVorlagen_SelectedIndexChanged(object sender, EventArgs e)
		{
			DataTable Labels			= AgilityDbBib.Labels.getLabels(dbCon);
			// The database update runs only when the list holds exactly one entry per stored
			// layout, i.e. after initializeVorlagen has replaced the entries.
			if(this.cbVorlagen.Items.Count == Labels.Rows.Count)
			{
				foreach(DataRow Row in Labels.Rows)
				{
					int iLabelId		= Convert.ToInt16(Row["labelId"].ToString());
					AgilityDbBib.Labels label = AgilityDbBib.Labels.getLabelById(this.dbCon, iLabelId);
					AgilityDbBib.Labels label2 = AgilityDbBib.Labels.getLabelByBezeichnung(this.dbCon, this.cbVorlagen.Text);
					// The chosen label is found by the displayed name and compared by id.
					if(iLabelId != label2.getLabelIdAttr().intValue())
					{
						if(label.getLastUsedAttr().toString().Equals("Y"))
							label.getLastUsedAttr().setValue("N");
					}
					else
					{
							this.mTbTop.Text							= Row["top"].ToString();
							this.mTbLeft.Text							= Row["left"].ToString();
							this.mTbHeight.Text							= Row["height"].ToString();
							this.mTbWidth.Text							= Row["width"].ToString();
							this.mTbMiddle.Text							= Row["disth"].ToString();
							this.mTbBetween.Text						= Row["distv"].ToString();
							this.mTbLine.Text							= Row["row"].ToString();
							this.mTbCol.Text							= Row["column"].ToString();
							label.getLastUsedAttr().setValue("Y");
					}
					// Each label is written back in turn, whether it changed or not.
					label.syncMitDB(this.dbCon);
				}
			}
            // The line and column boxes stay editable for every layout; only the geometry boxes
            // are locked.
            if (this.cbVorlagen.Text.Equals("Benutzerdefiniert"))
            {
                this.mTbTop.ReadOnly	     = false;
                this.mTbLeft.ReadOnly	     = false;
                this.mTbHeight.ReadOnly	     = false;
                this.mTbWidth.ReadOnly	     = false;
                this.mTbMiddle.ReadOnly	     = false;
                this.mTbBetween.ReadOnly	 = false;
            }
            else
            {
                this.mTbTop.ReadOnly	     = true;
                this.mTbLeft.ReadOnly	     = true;
                this.mTbHeight.ReadOnly	     = true;
                this.mTbWidth.ReadOnly	     = true;
                this.mTbMiddle.ReadOnly	     = true;
                this.mTbBetween.ReadOnly	 = true;
            }
		}

		private void mTbMiddle_KeyUp(object sender, KeyEventArgs e)
		{
		}
	}
}
