/*
 * Shows a dialog for four storage folders (database, backup, report, export) kept as string values
 * under HKEY_USERS\.DEFAULT\Software\TT-Display. The constructor creates that key and any missing
 * or empty value with defaults, then loads the four paths into the text boxes. The browse buttons
 * share one handler that edits the matching text box through a folder dialog. OK writes the text
 * boxes back to the registry, creates the folders and copies the bundled database and report files
 * into them when absent. Both OK and cancel close the form.
 */
using System;
using System.IO;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.Data.SQLite;

using System.Net.NetworkInformation;


using Microsoft.Win32;
using System.Text.RegularExpressions;


using JALSAVAN.TT_Display.Errors;

namespace TT_Display {
	public class FormPathConfig : Form {

		/// <summary>
		/// Erforderliche Designervariable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Each path row is a label, a text box and a browse button. Between loading and saving,
		/// the text boxes hold the only working copy of the paths.
		/// </summary>
		private Label label1;
		private TextBox tbConfigDBPath;
		private Button btnConfigDBSearch;
		private Button btnConfigBackupSearch;
		private TextBox tbConfigBackupPath;
		private Label label2;
		private Button btnConfigExportSearch;
		private TextBox tbConfigExportPath;
		private Label label3;
		private Button btnConfigPathSave;
		private Button btnConfigPathCancel;
		private Label label4;
		/// <summary>
		/// One dialog instance serves all four browse buttons, so its description and start folder
		/// are set again on every click.
		/// </summary>
		private FolderBrowserDialog folderBrowserDlg;
		private Button btnConfigReportSearch;
		private TextBox tbConfigReportPath;
		private Label label5;

		public FormPathConfig () {
			try {
				
				InitializeComponent();

				// The key is opened writable because missing values are filled in below. It lives
				// under the default user profile in HKEY_USERS, so opening it this way needs write
				// access there.
				RegistryKey registryUser = Microsoft.Win32.Registry.Users.OpenSubKey(@".DEFAULT\Software\TT-Display", true);
	
				if(registryUser == null) {
					registryUser = Microsoft.Win32.Registry.Users.CreateSubKey(@".DEFAULT\Software\TT-Display");
	
					//Vorbelegen!
					this.tbConfigDBPath.Text			= System.Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData) + @"\TT-Display";
					this.tbConfigBackupPath.Text	= System.Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData) + @"\TT-Display";
					this.tbConfigExportPath.Text	= Path.GetTempPath();
					this.tbConfigReportPath.Text	= System.Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData) + @"\TT-Display";
				}
	
				// Each of the seven values is written only when it is absent or an empty string,
				// so paths already saved are kept. DB, backup and report default to subfolders of
				// the common application data folder, and export defaults to the user's temp
				// folder.
				if(registryUser.GetValue("DB-Path") == null || registryUser.GetValue("DB-Path").ToString().Equals("")) {
					registryUser.SetValue("DB-Path", System.Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData) + @"\TT-Display\Datenbank");
				}
	
				if(registryUser.GetValue("Backup-Path") == null || registryUser.GetValue("Backup-Path").ToString().Equals("")) {
					registryUser.SetValue("Backup-Path", System.Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData) + @"\TT-Display\Backup");
				}

				if(registryUser.GetValue("Report-Path") == null || registryUser.GetValue("Report-Path").ToString().Equals("")) {
					registryUser.SetValue("Report-Path", System.Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData) + @"\TT-Display\Report");
				}
	
				if(registryUser.GetValue("Export-Path") == null || registryUser.GetValue("Export-Path").ToString().Equals("")) {
					registryUser.SetValue("Export-Path", Path.GetTempPath());
				}
				if(registryUser.GetValue("Contact") == null || registryUser.GetValue("Contact").ToString().Equals("")) {
					registryUser.SetValue("Contact", "info@timing.example");
				}
				if(registryUser.GetValue("UrlInfoAbout") == null || registryUser.GetValue("UrlInfoAbout").ToString().Equals("")) {
					registryUser.SetValue("UrlInfoAbout", "http://www.timing.example");
				}
				if(registryUser.GetValue("DisplayName") == null || registryUser.GetValue("DisplayName").ToString().Equals("")) {
					registryUser.SetValue("DisplayName", "Agility-JALSAVAN-TimeTracker Display");
				}

				// The text boxes are read back after the defaults are written, so they show the
				// stored values, also when the key was just created.
				this.tbConfigDBPath.Text = registryUser.GetValue("DB-Path").ToString();
				this.tbConfigBackupPath.Text = registryUser.GetValue("Backup-Path").ToString();
				this.tbConfigExportPath.Text = registryUser.GetValue("Export-Path").ToString();
				this.tbConfigReportPath.Text = registryUser.GetValue("Report-Path").ToString();
	
				registryUser.Close();
	
			} catch(Exception ex) {
				// Any failure, such as missing registry rights, is reported and the form still
				// opens. Text boxes not filled by then stay empty.
				clErrMsg.errMessageBox(ex, "Konstruktor: FormPathConfig");
			}
		}

		#region Windows Form-Designer-generierter Code
		private void InitializeComponent() {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormPathConfig));
			this.label1 = new Label();
			this.tbConfigDBPath = new TextBox();
			this.btnConfigDBSearch = new Button();
			this.btnConfigBackupSearch = new Button();
			this.tbConfigBackupPath = new TextBox();
			this.label2 = new Label();
			this.btnConfigExportSearch = new Button();
			this.tbConfigExportPath = new TextBox();
			this.label3 = new Label();
			this.btnConfigPathSave = new Button();
			this.btnConfigPathCancel = new Button();
			this.label4 = new Label();
			this.folderBrowserDlg = new FolderBrowserDialog();
			this.btnConfigReportSearch = new Button();
			this.tbConfigReportPath = new TextBox();
			this.label5 = new Label();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.label1.Location = new Point(12, 40);
			this.label1.Name = "label1";
			this.label1.Size = new Size(87, 13);
			this.label1.TabIndex = 0;
			this.label1.Text = "SQL-Datenbank:";
			// 
			// tbConfigDBPath
			// 
			this.tbConfigDBPath.Location = new Point(100, 39);
			this.tbConfigDBPath.Name = "tbConfigDBPath";
			this.tbConfigDBPath.Size = new Size(303, 20);
			this.tbConfigDBPath.TabIndex = 1;
			// 
			// btnConfigDBSearch
			// 
			this.btnConfigDBSearch.Location = new Point(417, 37);
			this.btnConfigDBSearch.Name = "btnConfigDBSearch";
			this.btnConfigDBSearch.Size = new Size(88, 23);
			this.btnConfigDBSearch.TabIndex = 2;
			this.btnConfigDBSearch.Text = "Durchsuchen...";
			this.btnConfigDBSearch.UseVisualStyleBackColor = true;
			this.btnConfigDBSearch.Click += this.btnConfigPathSearch_Click;
			// 
			// btnConfigBackupSearch
			// 
			this.btnConfigBackupSearch.Location = new Point(417, 68);
			this.btnConfigBackupSearch.Name = "btnConfigBackupSearch";
			this.btnConfigBackupSearch.Size = new Size(88, 23);
			this.btnConfigBackupSearch.TabIndex = 5;
			this.btnConfigBackupSearch.Text = "Durchsuchen...";
			this.btnConfigBackupSearch.UseVisualStyleBackColor = true;
			this.btnConfigBackupSearch.Click += this.btnConfigPathSearch_Click;
			// 
			// tbConfigBackupPath
			// 
			this.tbConfigBackupPath.Location = new Point(100, 70);
			this.tbConfigBackupPath.Name = "tbConfigBackupPath";
			this.tbConfigBackupPath.Size = new Size(303, 20);
			this.tbConfigBackupPath.TabIndex = 4;
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.label2.Location = new Point(12, 71);
			this.label2.Name = "label2";
			this.label2.Size = new Size(74, 13);
			this.label2.TabIndex = 3;
			this.label2.Text = "Backup Verz.:";
			// 
			// btnConfigExportSearch
			// 
			this.btnConfigExportSearch.Location = new Point(417, 130);
			this.btnConfigExportSearch.Name = "btnConfigExportSearch";
			this.btnConfigExportSearch.Size = new Size(88, 23);
			this.btnConfigExportSearch.TabIndex = 8;
			this.btnConfigExportSearch.Text = "Durchsuchen...";
			this.btnConfigExportSearch.UseVisualStyleBackColor = true;
			this.btnConfigExportSearch.Click += this.btnConfigPathSearch_Click;
			// 
			// tbConfigExportPath
			// 
			this.tbConfigExportPath.Location = new Point(100, 133);
			this.tbConfigExportPath.Name = "tbConfigExportPath";
			this.tbConfigExportPath.Size = new Size(303, 20);
			this.tbConfigExportPath.TabIndex = 7;
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.label3.Location = new Point(12, 134);
			this.label3.Name = "label3";
			this.label3.Size = new Size(72, 13);
			this.label3.TabIndex = 6;
			this.label3.Text = "Daten-Export:";
			// 
			// btnConfigPathSave
			// 
			this.btnConfigPathSave.Location = new Point(417, 180);
			this.btnConfigPathSave.Name = "btnConfigPathSave";
			this.btnConfigPathSave.Size = new Size(88, 23);
			this.btnConfigPathSave.TabIndex = 9;
			this.btnConfigPathSave.Text = "OK";
			this.btnConfigPathSave.UseVisualStyleBackColor = true;
			this.btnConfigPathSave.Click += this.btnConfigPathSave_Click;
			// 
			// btnConfigPathCancel
			// 
			this.btnConfigPathCancel.Location = new Point(315, 180);
			this.btnConfigPathCancel.Name = "btnConfigPathCancel";
			this.btnConfigPathCancel.Size = new Size(88, 23);
			this.btnConfigPathCancel.TabIndex = 10;
			this.btnConfigPathCancel.Text = "Abbrechen";
			this.btnConfigPathCancel.UseVisualStyleBackColor = true;
			this.btnConfigPathCancel.Click += this.btnConfigPathSave_Click;
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
			this.label4.Location = new Point(12, 8);
			this.label4.Name = "label4";
			this.label4.Size = new Size(253, 13);
			this.label4.TabIndex = 11;
			this.label4.Text = "Legen Sie hier die Datei - Speicherorte fest";
			// 
			// btnConfigReportSearch
			// 
			this.btnConfigReportSearch.Location = new Point(417, 100);
			this.btnConfigReportSearch.Name = "btnConfigReportSearch";
			this.btnConfigReportSearch.Size = new Size(88, 23);
			this.btnConfigReportSearch.TabIndex = 14;
			this.btnConfigReportSearch.Text = "Durchsuchen...";
			this.btnConfigReportSearch.UseVisualStyleBackColor = true;
			this.btnConfigReportSearch.Click += this.btnConfigPathSearch_Click;
			// 
			// tbConfigReportPath
			// 
			this.tbConfigReportPath.Location = new Point(100, 102);
			this.tbConfigReportPath.Name = "tbConfigReportPath";
			this.tbConfigReportPath.Size = new Size(303, 20);
			this.tbConfigReportPath.TabIndex = 13;
			// 
			// label5
			// 
			this.label5.AutoSize = true;
			this.label5.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.label5.Location = new Point(12, 103);
			this.label5.Name = "label5";
			this.label5.Size = new Size(47, 13);
			this.label5.TabIndex = 12;
			this.label5.Text = "Reports:";
			// 
			// FormPathConfig
			// 
			this.AutoScaleDimensions = new SizeF(6F, 13F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.ClientSize = new Size(513, 219);
			this.Controls.Add(this.btnConfigReportSearch);
			this.Controls.Add(this.tbConfigReportPath);
			this.Controls.Add(this.label5);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.btnConfigPathCancel);
			this.Controls.Add(this.btnConfigPathSave);
			this.Controls.Add(this.btnConfigExportSearch);
			this.Controls.Add(this.tbConfigExportPath);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.btnConfigBackupSearch);
			this.Controls.Add(this.tbConfigBackupPath);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.btnConfigDBSearch);
			this.Controls.Add(this.tbConfigDBPath);
			this.Controls.Add(this.label1);
			this.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
			this.Name = "FormPathConfig";
			this.StartPosition = FormStartPosition.CenterScreen;
			this.Text = "Datei - Pfade";
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion

		/// <summary>
		/// Shared Click handler of the four browse buttons. The sender decides which text box seeds
		/// the dialog and which one receives the chosen folder. If the dialog is not closed with
		/// OK, the text box keeps its value.
		/// </summary>
		private void btnConfigPathSearch_Click(object sender, EventArgs e) {
			// MyComputer as root lets the user reach any drive.
			this.folderBrowserDlg.RootFolder = System.Environment.SpecialFolder.MyComputer;
	
			if(sender.Equals(this.btnConfigDBSearch)) {
				folderBrowserDlg.Description = "Speicherort der Datenbank";
				folderBrowserDlg.SelectedPath = this.tbConfigDBPath.Text;
			}
			if(sender.Equals(this.btnConfigBackupSearch)) {
				folderBrowserDlg.Description = "Speicherort des Backup Verzeichnisses";
				folderBrowserDlg.SelectedPath = this.tbConfigBackupPath.Text;
			}
			if(sender.Equals(this.btnConfigExportSearch)) {
				folderBrowserDlg.Description = "Speicherort für Exports";
				folderBrowserDlg.SelectedPath = this.tbConfigExportPath.Text;
			}
			if(sender.Equals(this.btnConfigReportSearch)) {
				folderBrowserDlg.Description = "Speicherort für Reportvorlagen";
				folderBrowserDlg.SelectedPath = this.tbConfigReportPath.Text;
			}
			
			if(folderBrowserDlg.ShowDialog() == DialogResult.OK) {
				if(sender.Equals(this.btnConfigDBSearch)) {
					this.tbConfigDBPath.Text = folderBrowserDlg.SelectedPath;
				}
				if(sender.Equals(this.btnConfigBackupSearch)) {
					this.tbConfigBackupPath.Text = folderBrowserDlg.SelectedPath;
				}
				if(sender.Equals(this.btnConfigExportSearch)) {
					this.tbConfigExportPath.Text = folderBrowserDlg.SelectedPath;
				}
				if(sender.Equals(this.btnConfigReportSearch)) {
					this.tbConfigReportPath.Text = folderBrowserDlg.SelectedPath;
				}
			}
		}

		/// <summary>
		/// Shared Click handler of OK and Abbrechen. Only OK saves, while the finally block closes
		/// the form for both buttons and also after an error.
		/// </summary>
		private void btnConfigPathSave_Click(object sender, EventArgs e) {
			RegistryKey registryUser = null;
			String startUpPath = null;
			try {
				if(sender.Equals(this.btnConfigPathSave)) {
		
					registryUser = Microsoft.Win32.Registry.Users.OpenSubKey(@".DEFAULT\Software\TT-Display", true);

					if (registryUser == null) {
						registryUser = Microsoft.Win32.Registry.Users.CreateSubKey(@".DEFAULT\Software\TT-Display");
					}
		
					// The paths are stored before any folder is created, so if a later step
					// throws, the registry already holds the new paths.
					registryUser.SetValue("DB-Path"			, this.tbConfigDBPath.Text);
					registryUser.SetValue("Backup-Path"	, this.tbConfigBackupPath.Text);
					registryUser.SetValue("Export-Path"	, this.tbConfigExportPath.Text);
					registryUser.SetValue("Report-Path"	, this.tbConfigReportPath.Text);
		
					registryUser.Close();
		
					// A trailing "\Debug" folder is dropped, so "C:\App\bin\Debug" becomes
					// "C:\App\bin".
					startUpPath = Regex.Replace(Application.StartupPath, @"\\Debug$", "");
					// The database folder must exist before the two database files are copied into
					// it.
					if (!System.IO.Directory.Exists(this.tbConfigDBPath.Text)) {
						System.IO.Directory.CreateDirectory(this.tbConfigDBPath.Text);
					}
	
					// Files are copied only when missing, so an existing database with its data is
					// never replaced. The overwrite flag false would make Copy throw anyway if the
					// target existed.
					if(!System.IO.File.Exists(tbConfigDBPath.Text + @"\tt-display-agility.db")) {
						// The source comes from the datenbank folder next to the program, e.g.
						// C:\App\bin\datenbank\tt-display-agility.db once a trailing Debug folder
						// is stripped.
						System.IO.File.Copy(startUpPath + @"\datenbank\tt-display-agility.db", tbConfigDBPath.Text + @"\tt-display-agility.db", false);
					}
	
					if(!System.IO.File.Exists(tbConfigDBPath.Text + @"\TimeTracker.sqlite")) {
						System.IO.File.Copy(startUpPath + @"\datenbank\TimeTracker.sqlite", tbConfigDBPath.Text + @"\TimeTracker.sqlite", false);
					}

					if (!System.IO.Directory.Exists(this.tbConfigBackupPath.Text)) {
						System.IO.Directory.CreateDirectory(this.tbConfigBackupPath.Text);
					}

					if(!Directory.Exists(this.tbConfigExportPath.Text)) {
						Directory.CreateDirectory(this.tbConfigExportPath.Text);
					}
					if(!Directory.Exists(this.tbConfigReportPath.Text)) {
						Directory.CreateDirectory(this.tbConfigReportPath.Text);
					}

					// The report templates are copied the same way, only when missing.
					if(!System.IO.File.Exists(tbConfigReportPath.Text + @"\startliste.rpc")) {
						System.IO.File.Copy(startUpPath + @"\report\startliste.rpc", tbConfigReportPath.Text + @"\startliste.rpc", false);
					}

					if(!System.IO.File.Exists(tbConfigReportPath.Text + @"\barcodes.rpc")) {
						System.IO.File.Copy(startUpPath + @"\report\barcodes.rpc", tbConfigReportPath.Text + @"\barcodes.rpc", false);
					}
				}
			} catch(Exception ex) {
				// A missing source file, a bad path or denied access ends up here. Folders made
				// before the failure remain.
				MessageBox.Show("Verzeichnisse konnten nicht angelegt werden!\r\n" + ex.Message, "Fehler");
			} finally {
				this.Close();
			}
		}
		
		/// <summary>
		/// With disposing true, the designer container is released before the base form. The
		/// finally block makes base.Dispose run even if that step throws.
		/// </summary>
		protected override void Dispose(bool disposing) {
			if (disposing) {
				try {
				  this.DisposeComponents();
				}
				finally {
					base.Dispose(true);
				}
			}
			else {
				base.Dispose(false);
			}
		}

		/// <summary>
		/// components starts as null, and the check skips disposal while it is unset.
		/// </summary>
		private void DisposeComponents() {
			Container container = this.components;
			if (container != null) {
				container.Dispose();
			}
		}
	} //*** FormPathConfig ***
}
