/*
 * Builds the text of an activation or deactivation request that the user mails to the operators,
 * and shows it read-only on pnlMail. DisplayPanel reads the mode, product, customer and licence
 * count from the main form. In activation it uses a registration key kept from an earlier Send
 * when one exists. In deactivation it computes the deactivation code, shows it and has the main
 * form remove the licence. Send opens a mailto: message and sets the main form's flag that keeps
 * the registration key, and Save writes the same body to a text file, so both rely on DisplayPanel
 * having filled the body first.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using static PrinoVo.Constants;

namespace PrinoVo
{
	/// <summary>
	/// (De)activation by e-mail: the mail text to send to the operators, Send and Save. In
	/// deactivation it shows the deactivation code and removes the licence.
	/// </summary>
	internal class frmPanelMail : System.Windows.Forms.Form
	{
		public System.Windows.Forms.Panel pnlMail;
		private System.Windows.Forms.Label lblMailInfo1;
		private System.Windows.Forms.TextBox txtMailBody;
		private System.Windows.Forms.Label lblMailInfo2;
		private System.Windows.Forms.TextBox txtMailDeactKey;
		private System.Windows.Forms.Button btnMailSend;
		private System.Windows.Forms.Button btnMailSave;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// The wizard's main form: it supplies the mode, product, customer and licence count, and
		/// holds the registration key and the flag that this panel sets.
		/// </summary>
		private frmMainForm m_mainForm;

		public frmPanelMail(frmMainForm mainForm)
		{
			InitializeComponent();

			m_mainForm = mainForm;

			btnMailSend.Text = GUI_TEXTs.BTN_MAILSEND;
			btnMailSave.Text = GUI_TEXTs.BTN_MAILSAVE;
		}

		/// <summary>
		/// Refills the labels and the body for the current mode on every call, so in deactivation
		/// every call also asks the main form to remove the licence.
		/// </summary>
		public void DisplayPanel()
		{
			string sBodyFormat, sKey;
			if (m_mainForm.ActivationMode)
			{
				// A registration key kept when an earlier run was cancelled after Send is the one
				// the answering activation code belongs to.
				string sMailRegKey;
				if (Utility.GetMailRegKey(m_mainForm.m_nCzechProdID, out sMailRegKey))
				{
					m_mainForm.m_RegistrationKey = sMailRegKey;
				}
				lblMailInfo1.Text = String.Format(GUI_TEXTs.MAILPANEL_INFO1, m_mainForm.m_OperatorMails);
				lblMailInfo2.Text = GUI_TEXTs.MAILPANEL_INFO2;
				txtMailDeactKey.Visible = false;
				sBodyFormat = GUI_TEXTs.MAILBODY;
				sKey = m_mainForm.m_RegistrationKey;
			}
			else //deactivation mode
			{
				// The code is taken while the licence is still installed, and the removal follows
				// further down in this branch.
				sKey = Utility.InsertHyphens(Utility.CalculateDeactivationKey(m_mainForm.m_nCzechProdID));
				lblMailInfo1.Text = String.Format(GUI_TEXTs.MAILPANEL_INFO1_DEA, m_mainForm.m_OperatorMails);
				lblMailInfo2.Text = GUI_TEXTs.MAILPANEL_DEACTKEY;
				txtMailDeactKey.Text = sKey;
				txtMailDeactKey.Visible = true;
				sBodyFormat = GUI_TEXTs.MAILBODY_DEA;
				// As by telephone: the code is shown first, then the licence is removed.
				m_mainForm.DeleteLickeyFromregistry();
			}
			// {5} is the registration key, or the deactivation code.
			txtMailBody.Text = String.Format(sBodyFormat, m_mainForm.m_ProductInfoName, m_mainForm.m_ProductInfoVersion,
				m_mainForm.m_CustomerId, SystemInformation.ComputerName,
				DateTime.Now.ToShortDateString() + " " + DateTime.Now.ToShortTimeString(),
				sKey, m_mainForm.m_nLicencesCnt);
			// The panel is shown only after all its texts have been set.
			pnlMail.Show();
			pnlMail.Focus();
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
			this.pnlMail = new System.Windows.Forms.Panel();
			this.lblMailInfo1 = new System.Windows.Forms.Label();
			this.txtMailBody = new System.Windows.Forms.TextBox();
			this.lblMailInfo2 = new System.Windows.Forms.Label();
			this.txtMailDeactKey = new System.Windows.Forms.TextBox();
			this.btnMailSend = new System.Windows.Forms.Button();
			this.btnMailSave = new System.Windows.Forms.Button();
			this.pnlMail.SuspendLayout();
			this.SuspendLayout();
			// 
			// pnlMail
			// 
			this.pnlMail.Controls.Add(this.btnMailSave);
			this.pnlMail.Controls.Add(this.btnMailSend);
			this.pnlMail.Controls.Add(this.txtMailDeactKey);
			this.pnlMail.Controls.Add(this.lblMailInfo2);
			this.pnlMail.Controls.Add(this.txtMailBody);
			this.pnlMail.Controls.Add(this.lblMailInfo1);
			this.pnlMail.Location = new System.Drawing.Point(48, 48);
			this.pnlMail.Name = "pnlMail";
			this.pnlMail.Size = new System.Drawing.Size(432, 264);
			this.pnlMail.TabIndex = 11;
			this.pnlMail.Visible = false;
			// 
			// lblMailInfo1
			// 
			this.lblMailInfo1.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
			this.lblMailInfo1.Location = new System.Drawing.Point(8, 0);
			this.lblMailInfo1.Name = "lblMailInfo1";
			this.lblMailInfo1.Size = new System.Drawing.Size(424, 48);
			this.lblMailInfo1.TabIndex = 0;
			// 
			// txtMailBody
			// 
			this.txtMailBody.Location = new System.Drawing.Point(8, 48);
			this.txtMailBody.Multiline = true;
			this.txtMailBody.Name = "txtMailBody";
			this.txtMailBody.ReadOnly = true;
			this.txtMailBody.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.txtMailBody.Size = new System.Drawing.Size(320, 136);
			this.txtMailBody.TabIndex = 1;
			// 
			// lblMailInfo2
			// 
			this.lblMailInfo2.Location = new System.Drawing.Point(8, 192);
			this.lblMailInfo2.Name = "lblMailInfo2";
			this.lblMailInfo2.Size = new System.Drawing.Size(424, 32);
			this.lblMailInfo2.TabIndex = 2;
			// 
			// txtMailDeactKey
			// 
			this.txtMailDeactKey.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
			this.txtMailDeactKey.Location = new System.Drawing.Point(8, 228);
			this.txtMailDeactKey.Name = "txtMailDeactKey";
			this.txtMailDeactKey.ReadOnly = true;
			this.txtMailDeactKey.Size = new System.Drawing.Size(216, 20);
			this.txtMailDeactKey.TabIndex = 3;
			this.txtMailDeactKey.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.txtMailDeactKey.Visible = false;
			// 
			// btnMailSend
			// 
			this.btnMailSend.Location = new System.Drawing.Point(344, 48);
			this.btnMailSend.Name = "btnMailSend";
			this.btnMailSend.Size = new System.Drawing.Size(75, 23);
			this.btnMailSend.TabIndex = 4;
			this.btnMailSend.Click += new System.EventHandler(this.btnMailSend_Click);
			// 
			// btnMailSave
			// 
			this.btnMailSave.Location = new System.Drawing.Point(344, 80);
			this.btnMailSave.Name = "btnMailSave";
			this.btnMailSave.Size = new System.Drawing.Size(75, 23);
			this.btnMailSave.TabIndex = 5;
			this.btnMailSave.Click += new System.EventHandler(this.btnMailSave_Click);
			// 
			// frmPanelMail
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(504, 350);
			this.Controls.Add(this.pnlMail);
			this.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
			this.Name = "frmPanelMail";
			this.Text = "frmPanelMail";
			this.pnlMail.ResumeLayout(false);
			this.pnlMail.PerformLayout();
			this.ResumeLayout(false);
		}
		#endregion

		/// <summary>
		/// Hands a mailto: message to the system. The registration key is then kept when the
		/// wizard is cancelled, whether or not the system could open the message.
		/// </summary>
		private void btnMailSend_Click(object sender, System.EventArgs e)
		{
			// Picks the subject format by mode, with the product name as its only argument.
			string sSubject = String.Format(m_mainForm.ActivationMode ? GUI_TEXTs.MAILSUBJECT : GUI_TEXTs.MAILSUBJECT_DEA,
				m_mainForm.m_ProductInfoName);
			m_mainForm.m_bWriteMailRegKeyToRegistry = true;
			try
			{
				// Uri.EscapeDataString encodes the spaces, line breaks, '&' and '?' of the subject
				// and body so they cannot break the mailto: query, while m_OperatorMails goes in
				// as it stands.
				Process.Start("mailto:" + m_mainForm.m_OperatorMails + "?subject=" + Uri.EscapeDataString(sSubject)
					+ "&body=" + Uri.EscapeDataString(txtMailBody.Text));
			}
			catch (Exception ex)
			{
				// A failure to start the mail program is reported rather than thrown, so the user
				// can still use Save.
				Utility.ShowException(ex, m_mainForm.ActivationMode);
			}
		}

		private void btnMailSave_Click(object sender, System.EventArgs e)
		{
			// The suggested file name is the product name followed by a suffix for the mode.
			string sSaveAsName = m_mainForm.ActivationMode ? GUI_TEXTs.SAVE_AS_NAME : GUI_TEXTs.SAVE_AS_NAME_DEA;
			Utility.SaveDialogTXT(m_mainForm.m_ProductInfoName + sSaveAsName, txtMailBody.Text);
		}
	}
}
