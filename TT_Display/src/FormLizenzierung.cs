/*
 * Runs a dialog that activates a full-version license bound to this computer and the customer's
 * e-mail address. A machine code comes from XOR-encoding the computer name with a fixed key into
 * dash-separated hex groups. A license key is hex text XOR-encoded with the e-mail address,
 * followed by a dash and six hex check characters taken from an MD5 hash. Fields are stored under
 * HKEY_USERS\.DEFAULT\Software\TT-Display. Call initializeFields before showing the form so stored
 * values and the release mode are applied. The activate button asks the license server over HTTP,
 * or checks a typed key offline once the offline panel is shown; chkActivation repeats the
 * stored-license test without any UI.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Microsoft.Win32;

namespace TT_Display
{
	public partial class FormLizenzierung : Form
	{
		private TextBox tbBestNr;

		private Label label1;

		/// <summary>
		/// Explanatory text shown beside the input fields in activation mode.
		/// </summary>
		private RichTextBox rtbGetLic;

		private Label label5;

		private TextBox tbEmail;

		private Button btnGetBestNr;

		private TextBox tbLicense;

		/// <summary>
		/// Holds the license and activation code boxes; it stays hidden until the server cannot be
		/// reached or a valid license is already stored.
		/// </summary>
		private Panel panelOffline;

		private Label label3;

		/// <summary>
		/// Read-only machine code produced by encodeString; it is sent to the server and stored as
		/// HardwareId.
		/// </summary>
		private TextBox tbActivation;

		/// <summary>
		/// Shown instead of rtbGetLic when initializeFields finds a valid stored license.
		/// </summary>
		public RichTextBox rtbRemoveLic;

		public Button btnGetLicense;

		private IContainer components;

		/// <summary>
		/// Base address for the ordering query, the purchase page opened in the browser, and the
		/// offline instructions.
		/// </summary>
		public static string server = "https://www.vendor-portal.example";

		public FormLizenzierung()
		{
			bool initialized = false;
			try
			{
				InitializeComponent();
				initialized = true;
			}
			finally
			{
				// If InitializeComponent throws, the partly built form is disposed before the
				// exception leaves the constructor.
				if (!initialized)
				{
					base.Dispose(true);
				}
			}
		}

		[DebuggerNonUserCode]
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Both buttons share btnLicensing_Click, and tbBestNr and tbEmail share one TextChanged
		/// handler; the offline panel starts hidden and tbLicense starts disabled.
		/// </summary>
		[DebuggerStepThrough]
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager componentResourceManager = new System.ComponentModel.ComponentResourceManager(typeof(FormLizenzierung));
			tbBestNr = new System.Windows.Forms.TextBox();
			label1 = new System.Windows.Forms.Label();
			rtbGetLic = new System.Windows.Forms.RichTextBox();
			btnGetLicense = new System.Windows.Forms.Button();
			label5 = new System.Windows.Forms.Label();
			tbEmail = new System.Windows.Forms.TextBox();
			btnGetBestNr = new System.Windows.Forms.Button();
			tbLicense = new System.Windows.Forms.TextBox();
			panelOffline = new System.Windows.Forms.Panel();
			label3 = new System.Windows.Forms.Label();
			tbActivation = new System.Windows.Forms.TextBox();
			rtbRemoveLic = new System.Windows.Forms.RichTextBox();
			panelOffline.SuspendLayout();
			SuspendLayout();
			System.Windows.Forms.Control control = tbBestNr;
			System.Drawing.Point location = new System.Drawing.Point(11, 77);
			control.Location = location;
			tbBestNr.Name = "tbBestNr";
			System.Windows.Forms.Control control2 = tbBestNr;
			System.Drawing.Size size = new System.Drawing.Size(101, 20);
			control2.Size = size;
			tbBestNr.TabIndex = 0;
			tbBestNr.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			tbBestNr.TextChanged += new System.EventHandler(tbEmail_TextChanged);
			tbBestNr.KeyUp += new System.Windows.Forms.KeyEventHandler(tbBestNr_KeyUp);
			label1.AutoSize = true;
			label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, (byte)0);
			System.Windows.Forms.Control control3 = label1;
			location = new System.Drawing.Point(9, 62);
			control3.Location = location;
			label1.Name = "label1";
			System.Windows.Forms.Control control4 = label1;
			size = new System.Drawing.Size(88, 13);
			control4.Size = size;
			label1.TabIndex = 1;
			label1.Text = "Bestellnummer";
			System.Drawing.Color backColor = SystemColors.Control;
			rtbGetLic.BackColor = backColor;
			rtbGetLic.BorderStyle = System.Windows.Forms.BorderStyle.None;
			System.Windows.Forms.Control control5 = rtbGetLic;
			location = new System.Drawing.Point(289, 32);
			control5.Location = location;
			rtbGetLic.Name = "rtbGetLic";
			System.Windows.Forms.Control control6 = rtbGetLic;
			size = new System.Drawing.Size(273, 162);
			control6.Size = size;
			rtbGetLic.TabIndex = 6;
			rtbGetLic.Text = componentResourceManager.GetString("rtbGetLic.Text");
			btnGetLicense.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			btnGetLicense.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
			btnGetLicense.Enabled = false;
			System.Windows.Forms.Control control7 = btnGetLicense;
			location = new System.Drawing.Point(12, 153);
			control7.Location = location;
			btnGetLicense.Name = "btnGetLicense";
			System.Windows.Forms.Control control8 = btnGetLicense;
			size = new System.Drawing.Size(260, 23);
			control8.Size = size;
			btnGetLicense.TabIndex = 8;
			btnGetLicense.Text = "Vollversion jetzt aktivieren";
			btnGetLicense.UseVisualStyleBackColor = true;
			btnGetLicense.Click += new System.EventHandler(btnLicensing_Click);
			label5.AutoSize = true;
			label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, (byte)0);
			System.Windows.Forms.Control control9 = label5;
			location = new System.Drawing.Point(9, 16);
			control9.Location = location;
			label5.Name = "label5";
			System.Windows.Forms.Control control10 = label5;
			size = new System.Drawing.Size(91, 13);
			control10.Size = size;
			label5.TabIndex = 11;
			label5.Text = "E-Mail-Adresse";
			System.Windows.Forms.Control control11 = tbEmail;
			location = new System.Drawing.Point(11, 31);
			control11.Location = location;
			tbEmail.Name = "tbEmail";
			System.Windows.Forms.Control control12 = tbEmail;
			size = new System.Drawing.Size(260, 20);
			control12.Size = size;
			tbEmail.TabIndex = 10;
			tbEmail.TextChanged += new System.EventHandler(tbEmail_TextChanged);
			System.Windows.Forms.Control control13 = btnGetBestNr;
			location = new System.Drawing.Point(128, 75);
			control13.Location = location;
			btnGetBestNr.Name = "btnGetBestNr";
			System.Windows.Forms.Control control14 = btnGetBestNr;
			size = new System.Drawing.Size(143, 23);
			control14.Size = size;
			btnGetBestNr.TabIndex = 12;
			btnGetBestNr.Text = "Bestellnr. anfordern";
			btnGetBestNr.UseVisualStyleBackColor = true;
			btnGetBestNr.Click += new System.EventHandler(btnLicensing_Click);
			tbLicense.Enabled = false;
			System.Windows.Forms.Control control15 = tbLicense;
			location = new System.Drawing.Point(12, 20);
			control15.Location = location;
			tbLicense.Name = "tbLicense";
			System.Windows.Forms.Control control16 = tbLicense;
			size = new System.Drawing.Size(260, 20);
			control16.Size = size;
			tbLicense.TabIndex = 6;
			tbLicense.UseWaitCursor = true;
			tbLicense.TextChanged += new System.EventHandler(tbLicense_TextChanged);
			panelOffline.Controls.Add(tbLicense);
			panelOffline.Controls.Add(label3);
			panelOffline.Controls.Add(tbActivation);
			System.Windows.Forms.Control control17 = panelOffline;
			location = new System.Drawing.Point(0, 98);
			control17.Location = location;
			panelOffline.Name = "panelOffline";
			System.Windows.Forms.Control control18 = panelOffline;
			size = new System.Drawing.Size(281, 50);
			control18.Size = size;
			panelOffline.TabIndex = 14;
			panelOffline.UseWaitCursor = true;
			panelOffline.Visible = false;
			label3.AutoSize = true;
			label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, (byte)0);
			System.Windows.Forms.Control control19 = label3;
			location = new System.Drawing.Point(9, 5);
			control19.Location = location;
			label3.Name = "label3";
			System.Windows.Forms.Control control20 = label3;
			size = new System.Drawing.Size(95, 13);
			control20.Size = size;
			label3.TabIndex = 7;
			label3.Text = "Lizenzschlüssel";
			label3.UseWaitCursor = true;
			System.Windows.Forms.Control control21 = tbActivation;
			location = new System.Drawing.Point(11, 20);
			control21.Location = location;
			tbActivation.Name = "tbActivation";
			tbActivation.ReadOnly = true;
			System.Windows.Forms.Control control22 = tbActivation;
			size = new System.Drawing.Size(260, 20);
			control22.Size = size;
			tbActivation.TabIndex = 6;
			tbActivation.UseWaitCursor = true;
			backColor = SystemColors.Control;
			rtbRemoveLic.BackColor = backColor;
			rtbRemoveLic.BorderStyle = System.Windows.Forms.BorderStyle.None;
			System.Windows.Forms.Control control23 = rtbRemoveLic;
			location = new System.Drawing.Point(289, 29);
			control23.Location = location;
			rtbRemoveLic.Name = "rtbRemoveLic";
			System.Windows.Forms.Control control24 = rtbRemoveLic;
			size = new System.Drawing.Size(273, 147);
			control24.Size = size;
			rtbRemoveLic.TabIndex = 15;
			rtbRemoveLic.Text = componentResourceManager.GetString("rtbRemoveLic.Text");
			rtbRemoveLic.Visible = false;
			rtbRemoveLic.TextChanged += new System.EventHandler(rtbRemoveLic_TextChanged);
			System.Drawing.SizeF autoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
			AutoScaleDimensions = autoScaleDimensions;
			AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			size = new System.Drawing.Size(571, 193);
			ClientSize = size;
			Controls.Add(btnGetBestNr);
			Controls.Add(label5);
			Controls.Add(tbEmail);
			Controls.Add(btnGetLicense);
			Controls.Add(label1);
			Controls.Add(tbBestNr);
			Controls.Add(panelOffline);
			Controls.Add(rtbRemoveLic);
			Controls.Add(rtbGetLic);
			base.Icon = (System.Drawing.Icon)componentResourceManager.GetObject("$this.Icon");
			Name = "FormLizenzierung";
			StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			Text = "Programm aktivieren";
			panelOffline.ResumeLayout(false);
			panelOffline.PerformLayout();
			ResumeLayout(false);
			PerformLayout();
		}

		public string encodeString(string text, string key)
		{
			// Throws if the input is shorter than 18 characters; callers append a long fixed
			// suffix to the computer name, so their input is always long enough.
			text = text.Substring(0, 18);
			int num = 0;
			StringBuilder stringBuilder = new StringBuilder(100);
			// Builds the format "{0:X2}", which writes each XOR result as uppercase hex with at
			// least two digits.
			string format = string.Format("{{0:X{0}}}", 2);
			if (0 < text.Length)
			{
				while (num < 19)
				{
					// Puts a dash before characters 3, 6, 9, 12 and 15, so 18 characters become
					// six groups of six hex digits (41 characters). This matches the six-digit
					// grouping in tbLicense_TextChanged.
					if (num > 0 && num == num / 3 * 3)
					{
						stringBuilder.Append("-");
					}
					// The key repeats cyclically; for example, a character 0x41 XOR a key
					// character 0x20 gives 0x61 and is written as "61".
					int num3 = key[num % key.Length];
					stringBuilder.Append(string.Format(format, text[num] ^ num3));
					num++;
					if (num >= text.Length)
					{
						break;
					}
				}
			}
			return stringBuilder.ToString();
		}

		public string decodeString(string text, string key)
		{
			// Dashes are only grouping, so they are removed before reading digit pairs.
			text = Regex.Replace(text, "-", "");
			StringBuilder stringBuilder = new StringBuilder(100);
			int num = 0;
			while (num < text.Length)
			{
				int result = 0;
				// Each pair of hex digits is one character, so pair index num/2 selects the key
				// character; this is the inverse of encodeString.
				int num2 = num / 2;
				// A non-hex pair becomes an ArgumentException; with an odd digit count, the final
				// Substring throws instead.
				if (!int.TryParse(text.Substring(num, 2), NumberStyles.HexNumber, null, out result))
				{
					throw new ArgumentException("Fehler beim encodieren", text);
				}
				try
				{
					stringBuilder.Append(char.ConvertFromUtf32(key[num2 % key.Length] ^ result));
				}
				catch (ArgumentOutOfRangeException)
				{
					throw new ArgumentException("Fehler beim encodieren", text);
				}
				num += 2;
			}
			return stringBuilder.ToString();
		}

		private void tbEmail_TextChanged(object sender, EventArgs e)
		{
			// Shared by both text boxes. The activate button is enabled only for an address ending
			// in @name.letters and an order number like "ABC123-9Z0K" (six non-dash characters, a
			// dash, and four uppercase letters or digits); otherwise only the order-number request
			// is offered.
			if (Regex.IsMatch(tbEmail.Text, ".*?@[^.]+[.][a-zA-Z]+$") && Regex.IsMatch(tbBestNr.Text, "^[^-]{6}-[0-9A-Z]{4}$"))
			{
				btnGetLicense.Enabled = true;
				btnGetBestNr.Enabled = false;
			}
			else
			{
				btnGetLicense.Enabled = false;
				btnGetBestNr.Enabled = true;
			}
		}

		private void tbBestNr_KeyUp(object sender, KeyEventArgs e)
		{
			tbBestNr.Text = tbBestNr.Text.ToUpper();
			// KeyValue 8 is Backspace: deleting the auto-inserted dash leaves six characters, so
			// the sixth is removed too and the dash is not re-added at once.
			if (e.KeyValue == 8 && tbBestNr.Text.Length == 6)
			{
				tbBestNr.Text = tbBestNr.Text.Substring(0, tbBestNr.Text.Length - 1);
			}
			if (tbBestNr.Text.Length == 6 && e.KeyValue != 8)
			{
				tbBestNr.Text += "-";
			}
			// Assigning Text moves the caret to the start, so it is put back at the end after each
			// change.
			tbBestNr.SelectionStart = tbBestNr.Text.Length;
		}

		private void tbLicense_TextChanged(object sender, EventArgs e)
		{
			tbLicense.Text = tbLicense.Text.ToUpper();
			// Setting Text raises this handler again; the second pass sees a trailing dash and
			// stops, so one dash follows every six hex digits while the text is shorter than 41
			// characters.
			if (Regex.IsMatch(tbLicense.Text, ".*?[0-9A-F]{6}$") && tbLicense.Text.Length < 41)
			{
				tbLicense.Text += "-";
			}
			tbLicense.SelectionStart = tbLicense.Text.Length;
			Regex.IsMatch(tbLicense.Text, "[0-9A-F-]{6}");
		}

		private void DownloadForm_Load()
		{
			string empty = "";
			// Sends the machine code, order number and e-mail as escaped query values; the reply
			// is XML-like text read with regular expressions.
			string text = string.Concat(new string[7]
			{
				server,
				"/extras/ordering.php?code=",
				Uri.EscapeDataString(tbActivation.Text),
				"&bestnr=",
				Uri.EscapeDataString(tbBestNr.Text),
				"&mail=",
				Uri.EscapeDataString(tbEmail.Text)
			});
			WebRequest webRequest = null;
			WebResponse response = null;
			StreamReader streamReader = null;
			string input = null;
			try
			{
				webRequest = WebRequest.Create(text);
				response = webRequest.GetResponse();
				streamReader = new StreamReader(response.GetResponseStream());
				input = streamReader.ReadToEnd();
				streamReader.Close();
				// If a tag is absent, Regex.Replace finds no match and returns the whole reply, so
				// that value then matches no expected text.
				string status = Regex.Replace(input, ".*?<status>(.*?)</status>.*$", "$1", RegexOptions.Singleline);
				string mail = Regex.Replace(input, ".*?<mail>(.*?)</mail>.*$", "$1", RegexOptions.Singleline);
				string hwid = Regex.Replace(input, ".*?<hwid>(.*?)</hwid>.*$", "$1", RegexOptions.Singleline);
				string orderNo = Regex.Replace(input, ".*?<best>(.*?)</best>.*$", "$1", RegexOptions.Singleline);
				string license = Regex.Replace(input, ".*?<lic>(.*?)</lic>.*$", "$1", RegexOptions.Singleline);
				string enteredOrderNo = Regex.Replace(input, ".*?<best>(.*?)</best>.*$", "$1", RegexOptions.Singleline);
				empty = "";
				// Branches are tried in this order: server error, new or unavailable order (opens
				// the purchase page in the browser), unconfirmed payment, hardware code held by
				// another machine, and then the purchased case for this machine.
				if (Regex.IsMatch(input, "<error>.*?</error>.*$", RegexOptions.Singleline))
				{
					MessageBox.Show("Ein Fehler ist aufgetreten:\r\n" + Regex.Replace(input, ".*?<error>(.*?)</error>.*$", "$1", RegexOptions.Singleline));
				}
				else
				{
					string text2;
					bool isNew = Regex.IsMatch(input, "<status>new</status>.*$", RegexOptions.Singleline) || Regex.IsMatch(input, "<status>unavailable</status>.*$", RegexOptions.Singleline);
					if (!status.Equals("purchased") && isNew)
					{
						Process.Start(server + "/tt-display.php?code=" + Uri.EscapeDataString(tbActivation.Text) + "&bestnr=" + Uri.EscapeDataString(tbBestNr.Text) + "&mail=" + Uri.EscapeDataString(tbEmail.Text));
					}
					else if (!status.Equals("purchased") && (status.Equals("pending") || status.Equals("unpurchased")))
					{
						text2 = "Die Transaktion zum Kauf der Lizenz wurde noch nicht bestätigt.\r\nDer Lizenzschlüssel kann Ihnen ";
						text2 += "erst nach bestätigten Zahlungseingang zugestellt werden.\r\nSollte dieser Umstand aus Ihrer Sicht ";
						text2 += "ungerechtfertigt sein, setzen Sie sich bitte umgehend mit uns in Verbindung.\r\n";
						MessageBox.Show(text2);
					}
					else if (!tbActivation.Text.Equals(hwid))
					{
						text2 = "Die Lizenz für dieses Programm wurde bereits auf einem anderen Rechner aktiviert.\r\n";
						text2 += "Bevor die Vollversion auf diesem Rechner aktiviert werden kann, muss die Lizenz auf dem anderen Rechner zuerst deinstalliert werden.\r\n";
						MessageBox.Show(text2);
					}
					else
					{
						// In the purchased case, the order number and e-mail are replaced by the
						// server's values. The e-mail must match because it is the decoding key
						// for the license.
						if (!tbBestNr.Text.Equals(enteredOrderNo))
						{
							if (!tbBestNr.Text.Equals(""))
							{
								empty = "Sie haben bereits eine Lizenz für diesen Rechner erworben, jedoch eine falsche Bestellnummer angegeben.\r\n";
								empty += "Ihre Eingabe wird jetzt durch die richtige Bestellnummer ersetz.\r\n";
								MessageBox.Show(empty);
							}
							tbBestNr.Text = enteredOrderNo;
						}
						if (!tbEmail.Text.Equals(mail))
						{
							if (!tbEmail.Text.Equals(""))
							{
								empty = "Das Programm wurde mit einer anderen E-Mail-Adresse wie oben angegeben lizenziert.\r\nDer Lizenzschlüssel ";
								empty = empty + "wird an die in der Datenbank hinterlegten Adresse " + mail + " geschickt.\r\nBitte tragen Sie ";
								empty += "diese E-Mail-Adresse auch im Aktivierungsassistenten ein, da die Freischaltung sonst nicht funktioniert.\r\n";
								MessageBox.Show(empty);
							}
							tbEmail.Text = mail;
						}
						if (!tbBestNr.Text.Equals(orderNo))
						{
							empty = "Das Programm wurde richtig lizenziert, jedoch unter einer anderen Bestellnummer.\r\n";
							empty = empty + "Die richtige Bestellnummer lautet: " + orderNo + "\r\n";
							empty += "Bitte notieren Sie sich diese Bestellnummer für diesen Rechner.\r\n";
							MessageBox.Show(empty);
							tbBestNr.Text = orderNo;
						}
						// When the server returns a key, it is activated at once through the same
						// check as offline entry.
						if (!license.Equals(""))
						{
							tbLicense.Text = license;
							btnActivation_Click(tbLicense, null);
						}
					}
				}
			}
			catch (Exception)
			{
				// Any exception in the try block leads here, including failures inside
				// btnActivation_Click. The offline panel is then shown so the key can be typed
				// after it is obtained from another computer.
				string text3 = "Dieser Rechner scheint nicht mit dem Internet verbunden zu sein. Für die Li- zenzierung ist eine Internetverbindung aber zwingend notwendig. ";
				text3 = text3 + "Notieren Sie sich daher den folgenden Aktivierungsschlüssel:\r\n\r\n" + tbActivation.Text + "\r\n\r\n";
				text3 = text3 + "Gehen Sie mit einem internetfähigen Rechner auf unsere Homepage\r\n\r\n" + server + "/Lizensierung/Lizenzaktivierung.php\r\n\r\nein. Geben Sie ";
				text3 += "dort Ihre E-Mail-Adresse und den notierten Aktivierungsschlüssel in die gleichnamigen Felder ein.\r\nNach Abschluss des Aktivierungsprozesses wird ";
				text3 += "Ihnen der Lizenzschlüssel per Mail zugeschickt. Tragen Sie den Lizenzschlüssel in das gleichnahmige Feld des Aktivierungsassistenten ein und schalten ";
				text3 += "Sie die Vollversion mit dem Button 'Vollversion jetzt aktivieren' frei.";
				MessageBox.Show(text3);
				panelOffline.Visible = true;
				tbLicense.Enabled = true;
			}
		}

		/// <summary>
		/// Ein im Offline-Feld eingetragener Lizenzschlüssel wird direkt geprüft; sonst wird der Lizenzserver gefragt.
		/// </summary>
		private void btnLicensing_Click(object sender, EventArgs e)
		{
			// Length above 7 means the field holds more than the dash and the six check
			// characters.
			if (sender.Equals(btnGetLicense) && panelOffline.Visible && tbLicense.Text.Length > 7)
			{
				btnActivation_Click(sender, e);
			}
			else
			{
				DownloadForm_Load();
			}
		}

		private void btnActivation_Click(object sender, EventArgs e)
		{
			string text = SystemInformation.ComputerName.ToString();
			// The last six characters are the check value; the seventh from the end is the
			// separating dash, and the rest is the encoded content.
			string confirm = tbLicense.Text.Substring(tbLicense.Text.Length - 6);
			string input = decodeString(tbLicense.Text.Substring(0, tbLicense.Text.Length - 7), tbEmail.Text);
			// For decoded text "12|PC1|x", input2 becomes "12|PC1" (the text that is hashed) and
			// text2 becomes "PC1" (the expected computer name).
			string input2 = Regex.Replace(input, "^(\\d+\\|)([^|]+).*$", "$1$2");
			string text2 = Regex.Replace(input, "\\d+\\|([^|]+).*$", "$1");
			// The local computer name is cut to the licensed name's length, so only that prefix
			// must match.
			if (text.Length > text2.Length)
			{
				text = text.Substring(0, text2.Length);
			}
			byte[] bytes = Encoding.ASCII.GetBytes(input2);
			string expected = BitConverter.ToString(new MD5CryptoServiceProvider().ComputeHash(bytes));
			// BitConverter gives uppercase hex pairs joined by dashes; removing the dashes and
			// keeping the first six characters gives the format of the check value.
			expected = Regex.Replace(expected, "-", "").Substring(0, 6);
			if (expected.Equals(confirm) && text.Equals(text2))
			{
				// OpenSubKey does not create the key, so values are saved only if the key already
				// exists; the form is closed either way.
				RegistryKey registryKey = Registry.Users.OpenSubKey(".DEFAULT\\Software\\TT-Display", writable: true);
				if (registryKey != null)
				{
					registryKey.SetValue("CustomerMail", tbEmail.Text);
					registryKey.SetValue("License", tbLicense.Text);
					registryKey.SetValue("HardwareId", tbActivation.Text);
					registryKey.SetValue("OrderNo", tbBestNr.Text);
					registryKey.Close();
				}
				MessageBox.Show("Vielen Dank für die Aktivierung von Agility-TimeTracker Display.\r\nMit der Aktivierung stehen Ihnen jetzt alle Funktionen uneingeschränkt zur Verfügung.");
				Close();
			}
			else
			{
				MessageBox.Show("Der Lizenzcode kann nicht verifiziert werden.\r\nDie Freischaltung der Vollversion wird abgebrochen.", "Lizenzierung fehlgeschlagen");
			}
		}

		public bool initializeFields()
		{
			RegistryKey registryKey = Registry.Users.OpenSubKey(".DEFAULT\\Software\\TT-Display", writable: true);
			if (registryKey != null)
			{
				tbEmail.Text = registryKey.GetValue("CustomerMail", "").ToString();
				tbLicense.Text = registryKey.GetValue("License", "").ToString();
				tbActivation.Text = registryKey.GetValue("HardwareId", "").ToString();
				tbBestNr.Text = registryKey.GetValue("OrderNo", "").ToString();
			}
			// The same key and suffix are used in chkActivation, so both compute the same machine
			// code.
			string key = "<ENCODING_KEY>";
			string input = SystemInformation.ComputerName.ToString() + "|Agility-JALSAVAN-TimeTracker";
			string text = encodeString(input, key);
			// On first run, the current machine code is shown and saved as HardwareId.
			if (tbActivation.Text.Equals(""))
			{
				tbActivation.Text = text;
				RegistryKey registryKey2 = Registry.Users.OpenSubKey(".DEFAULT\\Software\\TT-Display", writable: true);
				if (registryKey2 != null)
				{
					registryKey2.SetValue("HardwareId", text);
				}
			}
			if (registryKey != null)
			{
				registryKey.Close();
			}
			// A stored code that differs from this computer's means the settings came from another
			// machine. The form returns to activation mode, and the stored license and hardware
			// values are deleted.
			if (!tbActivation.Text.Equals("") && !text.Equals(tbActivation.Text))
			{
				rtbRemoveLic.Visible = false;
				btnGetLicense.Text = "Vollversion jetzt aktivieren";
				Text = "Programm aktivieren";
				tbLicense.Text = "";
				RegistryKey registryKey3 = Registry.Users.OpenSubKey(".DEFAULT\\Software\\TT-Display", writable: true);
				if (registryKey3 != null)
				{
					registryKey3.DeleteValue("License", throwOnMissingValue: false);
					registryKey3.DeleteValue("HardwareId", throwOnMissingValue: false);
					registryKey3.Close();
				}
			}
			else if (!tbBestNr.Text.Equals("") && !tbLicense.Text.Equals(""))
			{
				// The stored license is decoded with its check suffix included. Only the leading
				// characters are tested, and a "63" prefix switches the form to release mode.
				string input2 = decodeString(tbLicense.Text, tbEmail.Text);
				if (input2.StartsWith("63"))
				{
					rtbRemoveLic.Visible = true;
					panelOffline.Visible = true;
					btnGetLicense.Text = "Lizenz freigeben";
					Text = "Vollversion deaktivieren";
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Returns true only if any stored hardware code matches this computer and the stored
		/// license, decoded with the stored e-mail, begins with "63". A missing key or empty
		/// license gives false.
		/// </summary>
		public bool chkActivation()
		{
			RegistryKey registryKey = Registry.Users.OpenSubKey(".DEFAULT\\Software\\TT-Display", writable: true);
			string text = "";
			string mail = text;
			string hardwareId = text;
			string license = text;
			if (registryKey != null)
			{
				mail = registryKey.GetValue("CustomerMail", "").ToString();
				hardwareId = registryKey.GetValue("HardwareId", "").ToString();
				license = registryKey.GetValue("License", "").ToString();
				registryKey.GetValue("OrderNo", "").ToString();
				registryKey.Close();
			}
			string key = "<ENCODING_KEY>";
			string input = SystemInformation.ComputerName.ToString() + "|Agility-JALSAVAN-TimeTracker";
			string text2 = encodeString(input, key);
			if (!hardwareId.Equals("") && !hardwareId.Equals(text2))
			{
				return false;
			}
			if (!license.Equals("") && decodeString(license, mail).StartsWith("63"))
			{
				return true;
			}
			return false;
		}

		private void rtbRemoveLic_TextChanged(object sender, EventArgs e)
		{
		}
	}
}
