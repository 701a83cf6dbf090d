/*
 * Collects what the wizard needs before it (de)activates: the customer number, the VerifyKey, the
 * way chosen with the public radio buttons and a licence count. The constructor sets the texts for
 * the mode, fills the count box from the main form's LicencesCnt and records on the main form
 * whether this is a terminal server, which alone decides whether the count box is shown.
 * CheckInput validates the boxes and copies the three values to the main form only when every
 * check passes, so the caller reads the chosen way from the radio buttons and the values from the
 * main form.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using static PrinoVo.Constants;

namespace PrinoVo
{
	/// <summary>
	/// The wizard's first page: the customer number, the VerifyKey, the way of (de)activation and,
	/// on a terminal server, the count of licences.
	/// </summary>
	internal class frmPanelMain : System.Windows.Forms.Form
	{
		public System.Windows.Forms.Panel pnlMain;
		private System.Windows.Forms.Label lblMainInfo1;
		private System.Windows.Forms.Label lblMainCustNum;
		private System.Windows.Forms.TextBox txtMainCustNum;
		private System.Windows.Forms.Label lblMainVerifyKey;
		private System.Windows.Forms.TextBox txtMainVerifyKey;
		private System.Windows.Forms.Label lblMainInfo2;
		private System.Windows.Forms.GroupBox grpMain;
		public System.Windows.Forms.RadioButton rbInternet;
		public System.Windows.Forms.RadioButton rbPhone;
		public System.Windows.Forms.RadioButton rbMail;
		public System.Windows.Forms.RadioButton rbTest;
		private System.Windows.Forms.GroupBox grpWTS;
		private System.Windows.Forms.Label lblLicencesCnt;
		private System.Windows.Forms.TextBox txtLicencesCnt;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// The main form whose mode and product name set the texts and which receives the checked
		/// values.
		/// </summary>
		private frmMainForm m_mainForm;

		public frmPanelMain(frmMainForm mainForm)
		{
			InitializeComponent();

			m_mainForm = mainForm;

			if (m_mainForm.ActivationMode)
			{
				lblMainInfo1.Text = String.Format(GUI_TEXTs.MAINPANEL_INFO1, m_mainForm.m_ProductInfoName);
				lblMainInfo2.Text = GUI_TEXTs.MAINPANEL_INFO2;
			}
			else
			{
				lblMainInfo1.Text = String.Format(GUI_TEXTs.MAINPANEL_INFO1_DEA, m_mainForm.m_ProductInfoName);
				lblMainInfo2.Text = GUI_TEXTs.MAINPANEL_INFO2_DEA;
			}
			lblMainCustNum.Text = GUI_TEXTs.MAINPANEL_CUSTNUM;
			lblMainVerifyKey.Text = GUI_TEXTs.MAINPANEL_VERIFYKEY;
			grpMain.Text = GUI_TEXTs.MAINPANEL_GROUPBOX;
			rbInternet.Text = GUI_TEXTs.MAINPANEL_INET;
			rbPhone.Text = GUI_TEXTs.MAINPANEL_PHONE;
			rbMail.Text = GUI_TEXTs.MAINPANEL_MAIL;
			grpWTS.Text = GUI_TEXTs.MAINPANEL_WTS_GROUPBOX;
			lblLicencesCnt.Text = GUI_TEXTs.MAINPANEL_WTS_LICENCES_CNT;
			// On a machine that is not a terminal server the box stays hidden, but CheckInput
			// still parses it, so this prefilled value is what gets checked and stored.
			txtLicencesCnt.Text = m_mainForm.LicencesCnt.ToString();

			// The count of licences is asked for on a terminal server only.
			m_mainForm.m_bWTS = Utility.IsTerminalServer();
			// m_bWTS is set on the main form just above, so it is known once this panel has been
			// constructed.
			grpWTS.Visible = m_mainForm.m_bWTS;
		}

		/// <summary>
		/// Test mode asks for nothing. Otherwise the customer number, via internet a numeric
		/// VerifyKey, and a count of licences that a key can hold; on success they go to the main
		/// form.
		/// </summary>
		public bool CheckInput(bool bTestMode, bool bInet)
		{
			// Test mode leaves the main form's customer, VerifyKey and count untouched.
			if (bTestMode)
				return true;

			// Trimmed first, so a number made only of spaces counts as missing.
			string sCustomerId = txtMainCustNum.Text.Trim();
			if (sCustomerId.Length == 0)
			{
				Utility.ShowError(GUI_TEXTs.CUST_ID_MISSING, m_mainForm.ActivationMode);
				return false;
			}

			int nVerifyKey;
			// Only the internet way needs a number; by phone or mail a blank or non-numeric
			// VerifyKey passes, TryParse leaves nVerifyKey at 0, and that 0 is stored below.
			if (!Int32.TryParse(txtMainVerifyKey.Text.Trim(), out nVerifyKey) && bInet)
			{
				Utility.ShowError(GUI_TEXTs.VERIFY_KEY_MISSING, m_mainForm.ActivationMode);
				return false;
			}

			int nLicencesCnt;
			// A count of 0 or less fails, and the upper bound is exclusive: a count equal to
			// CKey.coLicNumOfs fails while one less passes.
			if (!Int32.TryParse(txtLicencesCnt.Text.Trim(), out nLicencesCnt) || nLicencesCnt < 1 || nLicencesCnt >= (int)CKey.coLicNumOfs)
			{
				// The message repeats the text as typed, spaces included.
				Utility.ShowError(GUI_TEXTs.INVALID_LICENCE_CNT + txtLicencesCnt.Text, m_mainForm.ActivationMode);
				return false;
			}

			// Written only after every check has passed, so a failed call keeps the earlier
			// values.
			m_mainForm.m_CustomerId = sCustomerId;
			m_mainForm.m_VerifyKey = nVerifyKey;
			m_mainForm.m_nLicencesCnt = nLicencesCnt;
			return true;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.pnlMain = new System.Windows.Forms.Panel();
			this.lblMainInfo1 = new System.Windows.Forms.Label();
			this.lblMainCustNum = new System.Windows.Forms.Label();
			this.txtMainCustNum = new System.Windows.Forms.TextBox();
			this.lblMainVerifyKey = new System.Windows.Forms.Label();
			this.txtMainVerifyKey = new System.Windows.Forms.TextBox();
			this.lblMainInfo2 = new System.Windows.Forms.Label();
			this.grpMain = new System.Windows.Forms.GroupBox();
			this.rbInternet = new System.Windows.Forms.RadioButton();
			this.rbPhone = new System.Windows.Forms.RadioButton();
			this.rbMail = new System.Windows.Forms.RadioButton();
			this.rbTest = new System.Windows.Forms.RadioButton();
			this.grpWTS = new System.Windows.Forms.GroupBox();
			this.lblLicencesCnt = new System.Windows.Forms.Label();
			this.txtLicencesCnt = new System.Windows.Forms.TextBox();
			this.pnlMain.SuspendLayout();
			this.grpMain.SuspendLayout();
			this.grpWTS.SuspendLayout();
			this.SuspendLayout();
			// 
			// pnlMain
			// 
			this.pnlMain.Controls.Add(this.grpWTS);
			this.pnlMain.Controls.Add(this.grpMain);
			this.pnlMain.Controls.Add(this.lblMainInfo2);
			this.pnlMain.Controls.Add(this.txtMainVerifyKey);
			this.pnlMain.Controls.Add(this.lblMainVerifyKey);
			this.pnlMain.Controls.Add(this.txtMainCustNum);
			this.pnlMain.Controls.Add(this.lblMainCustNum);
			this.pnlMain.Controls.Add(this.lblMainInfo1);
			this.pnlMain.Location = new System.Drawing.Point(48, 48);
			this.pnlMain.Name = "pnlMain";
			this.pnlMain.Size = new System.Drawing.Size(432, 264);
			this.pnlMain.TabIndex = 11;
			// 
			// lblMainInfo1
			// 
			this.lblMainInfo1.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
			this.lblMainInfo1.Location = new System.Drawing.Point(8, 8);
			this.lblMainInfo1.Name = "lblMainInfo1";
			this.lblMainInfo1.Size = new System.Drawing.Size(424, 40);
			this.lblMainInfo1.TabIndex = 0;
			// 
			// lblMainCustNum
			// 
			this.lblMainCustNum.Location = new System.Drawing.Point(8, 56);
			this.lblMainCustNum.Name = "lblMainCustNum";
			this.lblMainCustNum.Size = new System.Drawing.Size(120, 20);
			this.lblMainCustNum.TabIndex = 1;
			this.lblMainCustNum.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// txtMainCustNum
			// 
			this.txtMainCustNum.Location = new System.Drawing.Point(136, 56);
			this.txtMainCustNum.Name = "txtMainCustNum";
			this.txtMainCustNum.Size = new System.Drawing.Size(120, 20);
			this.txtMainCustNum.TabIndex = 2;
			// 
			// lblMainVerifyKey
			// 
			this.lblMainVerifyKey.Location = new System.Drawing.Point(8, 80);
			this.lblMainVerifyKey.Name = "lblMainVerifyKey";
			this.lblMainVerifyKey.Size = new System.Drawing.Size(120, 20);
			this.lblMainVerifyKey.TabIndex = 3;
			this.lblMainVerifyKey.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// txtMainVerifyKey
			// 
			this.txtMainVerifyKey.Location = new System.Drawing.Point(136, 80);
			this.txtMainVerifyKey.Name = "txtMainVerifyKey";
			this.txtMainVerifyKey.Size = new System.Drawing.Size(120, 20);
			this.txtMainVerifyKey.TabIndex = 4;
			// 
			// lblMainInfo2
			// 
			this.lblMainInfo2.Location = new System.Drawing.Point(8, 108);
			this.lblMainInfo2.Name = "lblMainInfo2";
			this.lblMainInfo2.Size = new System.Drawing.Size(424, 20);
			this.lblMainInfo2.TabIndex = 5;
			// 
			// grpMain
			// 
			this.grpMain.Controls.Add(this.rbTest);
			this.grpMain.Controls.Add(this.rbMail);
			this.grpMain.Controls.Add(this.rbPhone);
			this.grpMain.Controls.Add(this.rbInternet);
			this.grpMain.Location = new System.Drawing.Point(8, 128);
			this.grpMain.Name = "grpMain";
			this.grpMain.Size = new System.Drawing.Size(240, 128);
			this.grpMain.TabIndex = 6;
			this.grpMain.TabStop = false;
			// 
			// rbInternet
			// 
			this.rbInternet.Location = new System.Drawing.Point(16, 20);
			this.rbInternet.Name = "rbInternet";
			this.rbInternet.Size = new System.Drawing.Size(216, 24);
			this.rbInternet.TabIndex = 0;
			// 
			// rbPhone
			// 
			this.rbPhone.Location = new System.Drawing.Point(16, 46);
			this.rbPhone.Name = "rbPhone";
			this.rbPhone.Size = new System.Drawing.Size(216, 24);
			this.rbPhone.TabIndex = 1;
			// 
			// rbMail
			// 
			this.rbMail.Location = new System.Drawing.Point(16, 72);
			this.rbMail.Name = "rbMail";
			this.rbMail.Size = new System.Drawing.Size(216, 24);
			this.rbMail.TabIndex = 2;
			// 
			// rbTest
			// 
			this.rbTest.Location = new System.Drawing.Point(16, 98);
			this.rbTest.Name = "rbTest";
			this.rbTest.Size = new System.Drawing.Size(216, 24);
			this.rbTest.TabIndex = 3;
			// 
			// grpWTS
			// 
			this.grpWTS.Controls.Add(this.txtLicencesCnt);
			this.grpWTS.Controls.Add(this.lblLicencesCnt);
			this.grpWTS.Location = new System.Drawing.Point(256, 128);
			this.grpWTS.Name = "grpWTS";
			this.grpWTS.Size = new System.Drawing.Size(176, 72);
			this.grpWTS.TabIndex = 7;
			this.grpWTS.TabStop = false;
			// 
			// lblLicencesCnt
			// 
			this.lblLicencesCnt.Location = new System.Drawing.Point(8, 20);
			this.lblLicencesCnt.Name = "lblLicencesCnt";
			this.lblLicencesCnt.Size = new System.Drawing.Size(112, 20);
			this.lblLicencesCnt.TabIndex = 0;
			// 
			// txtLicencesCnt
			// 
			this.txtLicencesCnt.Location = new System.Drawing.Point(120, 20);
			this.txtLicencesCnt.Name = "txtLicencesCnt";
			this.txtLicencesCnt.Size = new System.Drawing.Size(40, 20);
			this.txtLicencesCnt.TabIndex = 1;
			// 
			// frmPanelMain
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(504, 350);
			this.Controls.Add(this.pnlMain);
			this.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
			this.Name = "frmPanelMain";
			this.Text = "frmPanelMain";
			this.pnlMain.ResumeLayout(false);
			this.pnlMain.PerformLayout();
			this.grpMain.ResumeLayout(false);
			this.grpWTS.ResumeLayout(false);
			this.grpWTS.PerformLayout();
			this.ResumeLayout(false);
		}
		#endregion
	}
}
