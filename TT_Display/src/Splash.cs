/*
 * Fixed-size about dialog whose version and license labels start empty. The caller fills the
 * public lVersionNo and lDemo before showing it, and OK, or Enter through AcceptButton, closes it
 * with DialogResult.OK.
 */
using System;
using System.Windows.Forms;

namespace TT_Display
{
    /// <summary>
    /// Info-Fenster "Über TT-Display": Programmname, Version und Lizenztyp (Demo/Vollversion).
    /// </summary>
    public class Splash : Form
    {
        private Label lTitel;
        private Label lVersion;
        public Label lVersionNo;
        public Label lDemo;
        private Button btnOk;

        public Splash()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.lTitel = new System.Windows.Forms.Label();
            this.lVersion = new System.Windows.Forms.Label();
            this.lVersionNo = new System.Windows.Forms.Label();
            this.lDemo = new System.Windows.Forms.Label();
            this.btnOk = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lTitel
            // 
            this.lTitel.AutoSize = true;
            this.lTitel.Font = new System.Drawing.Font("Microsoft Sans Serif", 20F, System.Drawing.FontStyle.Bold);
            this.lTitel.Location = new System.Drawing.Point(20, 20);
            this.lTitel.Name = "lTitel";
            this.lTitel.Text = "TT-Display";
            // 
            // lVersion
            // 
            this.lVersion.AutoSize = true;
            this.lVersion.Location = new System.Drawing.Point(24, 70);
            this.lVersion.Name = "lVersion";
            this.lVersion.Text = "Version:";
            // 
            // lVersionNo
            // 
            this.lVersionNo.AutoSize = true;
            this.lVersionNo.Location = new System.Drawing.Point(90, 70);
            this.lVersionNo.Name = "lVersionNo";
            this.lVersionNo.Text = "";
            // 
            // lDemo
            // 
            this.lDemo.AutoSize = true;
            this.lDemo.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold);
            this.lDemo.Location = new System.Drawing.Point(24, 95);
            this.lDemo.Name = "lDemo";
            this.lDemo.Text = "";
            // 
            // btnOk
            // 
            this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOk.Location = new System.Drawing.Point(200, 130);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(80, 25);
            this.btnOk.Text = "OK";
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // Splash
            // 
            this.AcceptButton = this.btnOk;
            this.ClientSize = new System.Drawing.Size(300, 170);
            this.Controls.Add(this.lTitel);
            this.Controls.Add(this.lVersion);
            this.Controls.Add(this.lVersionNo);
            this.Controls.Add(this.lDemo);
            this.Controls.Add(this.btnOk);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Splash";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Über TT-Display";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
