/*
 * Shows a modal form that collects a customer number, a digits-only verify key and optional proxy
 * settings, and hands them back through read-only properties once the caller has checked
 * DialogResult. The constructor builds the controls first and then replaces their captions with
 * localized resource strings. Ticking the proxy box shows the proxy panel and makes the form
 * taller. The port and verify-key boxes filter their input through key and text-change handlers.
 * OK and Cancel set DialogResult and close the form.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using System.Text.RegularExpressions;

namespace PrinoVo.ContinuousLicenseCheck.Forms
{
	public class RequestDlg : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label lblCustomerNr;
		private System.Windows.Forms.CheckBox chkUseProxy;
		private System.Windows.Forms.TextBox tbCustomerNr;
		public System.Windows.Forms.Panel pnlProxy;
		private System.Windows.Forms.TextBox tbPort;
		private System.Windows.Forms.Label lblAdr;
		private System.Windows.Forms.Label lblPort;
		private System.Windows.Forms.TextBox tbProxy;
		private System.Windows.Forms.TextBox tbPw;
		private System.Windows.Forms.TextBox tbUser;
		private System.Windows.Forms.Label lblPassw;
		private System.Windows.Forms.Label lblUser;
		private System.Windows.Forms.Label lblProxyInfo;
		private System.Windows.Forms.Label lblWelcomeText;
		private Button bdnOk;
		private Button bdnCancel;
		private TextBox txtVerifyKey;
		private Label lblVerifyKey;
		/// <summary>
		/// Set by tbPort_KeyDown and read by tbPort_KeyPress for the same keystroke, so it relies
		/// on KeyDown firing before KeyPress.
		/// </summary>
		private bool nonNumberEntered;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;

		#region public Methoden		

		public RequestDlg()
		{			
			InitializeComponent();
			// Must follow InitializeComponent, because it writes into the controls created there
			// and overwrites their built-in captions.
			Init();			
		}
		
		public string CustomerNr
		{
			get
			{
				return this.tbCustomerNr.Text;
			}
			set
			{
				this.tbCustomerNr.Text = value;
			}
		}
		/// <summary>
		/// Gets and sets the VerifyKey
		/// </summary>
		public string VerifyKey
		{
			get
			{
				return this.txtVerifyKey.Text;
			}
			set
			{
				this.txtVerifyKey.Text = value;
			}
		}

		public bool UseProxy
		{
			get
			{
				return this.chkUseProxy.Checked;
			}
		}

		public string ProxyAddress
		{
			get
			{
				return this.tbProxy.Text;
			}
		}

		public int ProxyPort
		{
			get
			{
				int port = 0;
				// Empty, non-numeric or out-of-range text (not 0 to 65535) leaves the port at 0.
				if (!int.TryParse(tbPort.Text, out port) || port < System.Net.IPEndPoint.MinPort || port > System.Net.IPEndPoint.MaxPort)
					port = 0;
				return port;
			}
		}

		public string ProxyUser
		{
			get
			{
				return this.tbUser.Text;
			}
		}

		public string ProxyPwd
		{
			get
			{
				return tbPw.Text;
			}
		}

		#endregion public Methoden

		#region private Methoden
		private void Init()
		{
            this.Text = Properties.Resources.CaptionContinuousLicense;

            lblWelcomeText.Text = Properties.Resources.ContinuousLicenseCheckWelcomeMsg;
            lblCustomerNr.Text = Properties.Resources.MAINPANEL_CUSTNUM;
            lblVerifyKey.Text = Properties.Resources.MAINPANEL_VERIFYKEY;
            chkUseProxy.Text = Properties.Resources.INETPANEL_USEPROXY;
            lblProxyInfo.Text = Properties.Resources.PROXYPANEL_INFO1;
            lblAdr.Text = Properties.Resources.PROXYPANEL_ADRESS;
            lblPort.Text = Properties.Resources.PROXYPANEL_PORT;
            lblUser.Text = Properties.Resources.PROXYPANEL_USER;
            lblPassw.Text = Properties.Resources.PROXYPANEL_PASSW;
            bdnOk.Text = Properties.Resources.ContinuousLicenseCheckOk;
            bdnCancel.Text = Properties.Resources.ContinuousLicenseCheckCancel;
			// Collapsed height used while the proxy panel is hidden; it has to match the unchecked
			// value in chkUseProxy_CheckedChanged.
			this.Height = 180;
		}

		private void chkUseProxy_CheckedChanged(object sender, System.EventArgs e)
		{
			pnlProxy.Visible = this.chkUseProxy.Checked;
            // 336 leaves room for the proxy panel and the buttons below it; 180 returns to the
            // collapsed size set in Init.
            this.Height = chkUseProxy.Checked ? 336 : 180;
		}

		private void bdnOk_Click(object sender, System.EventArgs e)
		{
			// Setting DialogResult before Close makes ShowDialog return OK to the caller.
			DialogResult = System.Windows.Forms.DialogResult.OK;
			Close();
		}

		private void bdnCancel_Click(object sender, System.EventArgs e)
		{
			DialogResult = System.Windows.Forms.DialogResult.Cancel;
			Close();
		}
		#endregion private Methoden

		private void tbPort_KeyDown(object sender, KeyEventArgs e)
		{
			// Cleared on every key, so a rejected key does not also block the next one.
			nonNumberEntered = false;

			//Allow '0' - '9'
			if ((e.KeyCode < Keys.NumPad0) || (e.KeyCode > Keys.NumPad9))
			{
				// Both the numeric keypad and the top-row digit keys count as digits, and
				// Backspace is allowed too; any other key marks the press as non-numeric.
				if ((e.KeyCode < Keys.D0) || (e.KeyCode > Keys.D9))
				{
					//allow Back
					if (e.KeyCode != Keys.Back)
					{
						nonNumberEntered = true;
					}
				}
			}
		}

		private void tbPort_KeyPress(object sender, KeyPressEventArgs e)
		{
			if (nonNumberEntered && !Char.IsControl(e.KeyChar))
			{
				// Stop the character from being entered into the control since it is not a digit.
				// Control characters (Enter, Ctrl+C, Ctrl+V, Ctrl+A) go on to the box.
				MessageBox.Show(Properties.Resources.INVALID_NUMBERTEXT);
				e.Handled = true;
			}
		}

		private void txtVerifyKey_TextChanged(object sender, EventArgs e)
		{
  
			// Any non-digit anywhere matches, but only the last character is removed. Assigning
			// Text raises this handler again, so trimming repeats until no non-digit is left:
			// pasted "12a3" becomes "12a" and then "12", while "a12" ends up empty.
			if (Regex.IsMatch(txtVerifyKey.Text, @"[^0-9]"))
			{
				//Delete the last char if it isn't numeric
				txtVerifyKey.Text = txtVerifyKey.Text.Remove(txtVerifyKey.Text.Length - 1);
				// Moves the caret back to the end after Text has been replaced.
				txtVerifyKey.SelectionStart = txtVerifyKey.Text.Length;
			}
		}

		#region Vom Windows Form-Designer generierter Code
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Owned components are released only on an explicit Dispose call, not from a
			// finalizer.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
        {
            this.lblCustomerNr = new System.Windows.Forms.Label();
            this.chkUseProxy = new System.Windows.Forms.CheckBox();
            this.tbCustomerNr = new System.Windows.Forms.TextBox();
            this.pnlProxy = new System.Windows.Forms.Panel();
            this.tbPort = new System.Windows.Forms.TextBox();
            this.lblAdr = new System.Windows.Forms.Label();
            this.lblPort = new System.Windows.Forms.Label();
            this.tbProxy = new System.Windows.Forms.TextBox();
            this.tbPw = new System.Windows.Forms.TextBox();
            this.tbUser = new System.Windows.Forms.TextBox();
            this.lblPassw = new System.Windows.Forms.Label();
            this.lblUser = new System.Windows.Forms.Label();
            this.lblProxyInfo = new System.Windows.Forms.Label();
            this.lblWelcomeText = new System.Windows.Forms.Label();
            this.bdnOk = new System.Windows.Forms.Button();
            this.bdnCancel = new System.Windows.Forms.Button();
            this.txtVerifyKey = new System.Windows.Forms.TextBox();
            this.lblVerifyKey = new System.Windows.Forms.Label();
            this.pnlProxy.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblCustomerNr
            // 
            this.lblCustomerNr.AutoSize = true;
            this.lblCustomerNr.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCustomerNr.Location = new System.Drawing.Point(12, 75);
            this.lblCustomerNr.Name = "lblCustomerNr";
            this.lblCustomerNr.Size = new System.Drawing.Size(104, 16);
            this.lblCustomerNr.TabIndex = 0;
            this.lblCustomerNr.Text = "Kundennummer:";
            // 
            // chkUseProxy
            // 
            this.chkUseProxy.AutoSize = true;
            this.chkUseProxy.Location = new System.Drawing.Point(183, 126);
            this.chkUseProxy.Name = "chkUseProxy";
            this.chkUseProxy.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.chkUseProxy.Size = new System.Drawing.Size(145, 17);
            this.chkUseProxy.TabIndex = 4;
            this.chkUseProxy.Text = "Proxy Server verwenden:";
            this.chkUseProxy.UseVisualStyleBackColor = true;
            this.chkUseProxy.CheckedChanged += new System.EventHandler(this.chkUseProxy_CheckedChanged);
            // 
            // tbCustomerNr
            // 
            this.tbCustomerNr.Location = new System.Drawing.Point(183, 71);
            this.tbCustomerNr.Name = "tbCustomerNr";
            this.tbCustomerNr.Size = new System.Drawing.Size(100, 20);
            this.tbCustomerNr.TabIndex = 3;
            // 
            // pnlProxy
            // 
            this.pnlProxy.Controls.Add(this.tbPort);
            this.pnlProxy.Controls.Add(this.lblAdr);
            this.pnlProxy.Controls.Add(this.lblPort);
            this.pnlProxy.Controls.Add(this.tbProxy);
            this.pnlProxy.Controls.Add(this.tbPw);
            this.pnlProxy.Controls.Add(this.tbUser);
            this.pnlProxy.Controls.Add(this.lblPassw);
            this.pnlProxy.Controls.Add(this.lblUser);
            this.pnlProxy.Controls.Add(this.lblProxyInfo);
            this.pnlProxy.Location = new System.Drawing.Point(142, 161);
            this.pnlProxy.Name = "pnlProxy";
            this.pnlProxy.Size = new System.Drawing.Size(450, 137);
            this.pnlProxy.TabIndex = 5;
            this.pnlProxy.Visible = false;
            // 
            // tbPort
            // 
            this.tbPort.Location = new System.Drawing.Point(358, 57);
            this.tbPort.Name = "tbPort";
            this.tbPort.Size = new System.Drawing.Size(56, 20);
            this.tbPort.TabIndex = 7;
            this.tbPort.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tbPort_KeyDown);
            this.tbPort.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbPort_KeyPress);
            // 
            // lblAdr
            // 
            this.lblAdr.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblAdr.Location = new System.Drawing.Point(38, 57);
            this.lblAdr.Name = "lblAdr";
            this.lblAdr.Size = new System.Drawing.Size(88, 16);
            this.lblAdr.TabIndex = 10;
            this.lblAdr.Text = "Adresse:";
            // 
            // lblPort
            // 
            this.lblPort.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblPort.Location = new System.Drawing.Point(326, 57);
            this.lblPort.Name = "lblPort";
            this.lblPort.Size = new System.Drawing.Size(32, 16);
            this.lblPort.TabIndex = 12;
            this.lblPort.Text = "Port:";
            // 
            // tbProxy
            // 
            this.tbProxy.Location = new System.Drawing.Point(142, 57);
            this.tbProxy.Name = "tbProxy";
            this.tbProxy.Size = new System.Drawing.Size(176, 20);
            this.tbProxy.TabIndex = 6;
            // 
            // tbPw
            // 
            this.tbPw.Location = new System.Drawing.Point(142, 105);
            this.tbPw.Name = "tbPw";
            this.tbPw.PasswordChar = '*';
            this.tbPw.Size = new System.Drawing.Size(272, 20);
            this.tbPw.TabIndex = 9;
            // 
            // tbUser
            // 
            this.tbUser.Location = new System.Drawing.Point(142, 81);
            this.tbUser.Name = "tbUser";
            this.tbUser.Size = new System.Drawing.Size(272, 20);
            this.tbUser.TabIndex = 8;
            // 
            // lblPassw
            // 
            this.lblPassw.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblPassw.Location = new System.Drawing.Point(38, 105);
            this.lblPassw.Name = "lblPassw";
            this.lblPassw.Size = new System.Drawing.Size(100, 16);
            this.lblPassw.TabIndex = 16;
            this.lblPassw.Text = "Passwort:";
            // 
            // lblUser
            // 
            this.lblUser.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblUser.Location = new System.Drawing.Point(38, 81);
            this.lblUser.Name = "lblUser";
            this.lblUser.Size = new System.Drawing.Size(100, 16);
            this.lblUser.TabIndex = 14;
            this.lblUser.Text = "Benutzername:";
            // 
            // lblProxyInfo
            // 
            this.lblProxyInfo.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblProxyInfo.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lblProxyInfo.Location = new System.Drawing.Point(38, 13);
            this.lblProxyInfo.Name = "lblProxyInfo";
            this.lblProxyInfo.Size = new System.Drawing.Size(376, 44);
            this.lblProxyInfo.TabIndex = 0;
            this.lblProxyInfo.Text = "Geben Sie bitte den Proxyserver, den dazu gehörigen Benutzername und das Passwort" +
                " an:";
            // 
            // lblWelcomeText
            // 
            this.lblWelcomeText.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblWelcomeText.Location = new System.Drawing.Point(12, 9);
            this.lblWelcomeText.Name = "lblWelcomeText";
            this.lblWelcomeText.Size = new System.Drawing.Size(568, 61);
            this.lblWelcomeText.TabIndex = 13;
            this.lblWelcomeText.Text = "Willkommen im Internetanschaltungsdialog an das TORDEREL Rechenzentrum. Bitte ergänz" +
                "en Sie die unausgefüllten Felder und folgen dem Dialog weiter.";
            // 
            // bdnOk
            // 
            this.bdnOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.bdnOk.Location = new System.Drawing.Point(413, 314);
            this.bdnOk.Name = "bdnOk";
            this.bdnOk.Size = new System.Drawing.Size(75, 23);
            this.bdnOk.TabIndex = 10;
            this.bdnOk.Text = "Ok";
            this.bdnOk.UseVisualStyleBackColor = true;
            this.bdnOk.Click += new System.EventHandler(this.bdnOk_Click);
            // 
            // bdnCancel
            // 
            this.bdnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.bdnCancel.Location = new System.Drawing.Point(494, 314);
            this.bdnCancel.Name = "bdnCancel";
            this.bdnCancel.Size = new System.Drawing.Size(75, 23);
            this.bdnCancel.TabIndex = 11;
            this.bdnCancel.Text = "Abbruch";
            this.bdnCancel.UseVisualStyleBackColor = true;
            this.bdnCancel.Click += new System.EventHandler(this.bdnCancel_Click);
            // 
            // txtVerifyKey
            // 
            this.txtVerifyKey.Location = new System.Drawing.Point(182, 96);
            this.txtVerifyKey.Name = "txtVerifyKey";
            this.txtVerifyKey.Size = new System.Drawing.Size(100, 20);
            this.txtVerifyKey.TabIndex = 15;
            this.txtVerifyKey.TextChanged += new System.EventHandler(this.txtVerifyKey_TextChanged);
            // 
            // lblVerifyKey
            // 
            this.lblVerifyKey.AutoSize = true;
            this.lblVerifyKey.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblVerifyKey.Location = new System.Drawing.Point(11, 100);
            this.lblVerifyKey.Name = "lblVerifyKey";
            this.lblVerifyKey.Size = new System.Drawing.Size(68, 16);
            this.lblVerifyKey.TabIndex = 14;
            this.lblVerifyKey.Text = "VerifyKey:";
            // 
            // RequestDlg
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(592, 343);
            this.Controls.Add(this.txtVerifyKey);
            this.Controls.Add(this.lblVerifyKey);
            this.Controls.Add(this.bdnCancel);
            this.Controls.Add(this.bdnOk);
            this.Controls.Add(this.lblWelcomeText);
            this.Controls.Add(this.pnlProxy);
            this.Controls.Add(this.tbCustomerNr);
            this.Controls.Add(this.chkUseProxy);
            this.Controls.Add(this.lblCustomerNr);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "RequestDlg";
            this.Text = "Internetanschaltung an TORDEREL-Rechenzentrum";
            this.pnlProxy.ResumeLayout(false);
            this.pnlProxy.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion Vom Windows Form-Designer generierter Code
        
	}
}
