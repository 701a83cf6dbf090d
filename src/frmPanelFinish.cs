/*
 * Shows the closing panel of an activation or a deactivation, chosen by the main form's
 * ActivationMode. DisplayPanel builds a summary from the main form's product, customer and licence
 * data plus this computer's name and the current time. It shows the summary read-only and removes
 * the stored mail registration key if one exists. The Save and Print buttons pass that same text
 * to Utility, so they act on whatever DisplayPanel last put in the box.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using static PrinoVo.Constants;

namespace PrinoVo
{
	/// <summary>
	/// Summary description for frmPanelFinish.
	/// </summary>
	internal class frmPanelFinish : System.Windows.Forms.Form
	{
		public System.Windows.Forms.Panel pnlFinish;

		private System.Windows.Forms.Button btnFinPrint;
		private System.Windows.Forms.Button btnFinSave;
		private System.Windows.Forms.TextBox txtFinActivation;
		private System.Windows.Forms.Label lblFinInfo2;
		private System.Windows.Forms.Label lblFinInfo1;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		private frmMainForm m_mainForm;
		public frmPanelFinish(frmMainForm mainForm)
		{
			InitializeComponent();
			m_mainForm = mainForm;
			
            // ActivationMode selects the activation texts; otherwise the _DEA variants are used
            // for both labels.
            if (m_mainForm.ActivationMode) 
            {
                lblFinInfo1.Text = String.Format(GUI_TEXTs.FINISHPANEL_INFO1, m_mainForm.m_ProductInfoName);
                lblFinInfo2.Text = GUI_TEXTs.FINISHPANEL_INFO2;
            }
            else
            {
                lblFinInfo1.Text = String.Format(GUI_TEXTs.FINISHPANEL_INFO1_DEA, m_mainForm.m_ProductInfoName);
                lblFinInfo2.Text = GUI_TEXTs.FINISHPANEL_INFO2_DEA;
            }

			btnFinPrint.Text	= GUI_TEXTs.BTN_ACTIVPRINT;
			btnFinSave.Text		= GUI_TEXTs.BTN_ACTIVSAVE;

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
			this.pnlFinish = new System.Windows.Forms.Panel();
			this.btnFinPrint = new System.Windows.Forms.Button();
			this.btnFinSave = new System.Windows.Forms.Button();
			this.txtFinActivation = new System.Windows.Forms.TextBox();
			this.lblFinInfo2 = new System.Windows.Forms.Label();
			this.lblFinInfo1 = new System.Windows.Forms.Label();
			this.pnlFinish.SuspendLayout();
			this.SuspendLayout();
			// 
			// pnlFinish
			// 
			this.pnlFinish.Controls.Add(this.btnFinPrint);
			this.pnlFinish.Controls.Add(this.btnFinSave);
			this.pnlFinish.Controls.Add(this.txtFinActivation);
			this.pnlFinish.Controls.Add(this.lblFinInfo2);
			this.pnlFinish.Controls.Add(this.lblFinInfo1);
			this.pnlFinish.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
			this.pnlFinish.Location = new System.Drawing.Point(24, 24);
			this.pnlFinish.Name = "pnlFinish";
			this.pnlFinish.Size = new System.Drawing.Size(432, 264);
			this.pnlFinish.TabIndex = 15;
			this.pnlFinish.Visible = false;
			// 
			// btnFinPrint
			// 
			this.btnFinPrint.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
			this.btnFinPrint.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.btnFinPrint.Location = new System.Drawing.Point(320, 136);
			this.btnFinPrint.Name = "btnFinPrint";
			this.btnFinPrint.Size = new System.Drawing.Size(88, 23);
			this.btnFinPrint.TabIndex = 3;
			this.btnFinPrint.Text = "&Tisk";
			this.btnFinPrint.Click += new System.EventHandler(this.btnFinPrint_Click);
			// 
			// btnFinSave
			// 
			this.btnFinSave.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
			this.btnFinSave.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.btnFinSave.Location = new System.Drawing.Point(320, 104);
			this.btnFinSave.Name = "btnFinSave";
			this.btnFinSave.Size = new System.Drawing.Size(88, 23);
			this.btnFinSave.TabIndex = 2;
			this.btnFinSave.Text = "U&ložit";
			this.btnFinSave.Click += new System.EventHandler(this.btnFinSave_Click);
			// 
			// txtFinActivation
			// 
			this.txtFinActivation.Location = new System.Drawing.Point(8, 104);
			this.txtFinActivation.Multiline = true;
			this.txtFinActivation.Name = "txtFinActivation";
			this.txtFinActivation.ReadOnly = true;
			this.txtFinActivation.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.txtFinActivation.Size = new System.Drawing.Size(304, 120);
			this.txtFinActivation.TabIndex = 1;
			this.txtFinActivation.Text = "";
			// 
			// lblFinInfo2
			// 
			this.lblFinInfo2.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
			this.lblFinInfo2.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.lblFinInfo2.Location = new System.Drawing.Point(8, 88);
			this.lblFinInfo2.Name = "lblFinInfo2";
			this.lblFinInfo2.Size = new System.Drawing.Size(184, 16);
			this.lblFinInfo2.TabIndex = 1;
			this.lblFinInfo2.Text = "Aktivaèní informace:";
			// 
			// lblFinInfo1
			// 
			this.lblFinInfo1.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
			this.lblFinInfo1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.lblFinInfo1.Location = new System.Drawing.Point(8, 8);
			this.lblFinInfo1.Name = "lblFinInfo1";
			this.lblFinInfo1.Size = new System.Drawing.Size(416, 64);
			this.lblFinInfo1.TabIndex = 0;
			this.lblFinInfo1.Text = "Aplikace {0} byla na tomto poèítaèi úspìšnì aktivována. Aktivaèní informace si u" +
				"schovejte pro pøípad nutnosti instalovat aplikaci {0} na tomto poèítaèi znovu. B" +
				"ude-li {0} znovu instalován, bude nutné aplikaci znovu aktivovat.";
			// 
			// frmPanelFinish
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(480, 406);
			this.Controls.Add(this.pnlFinish);
			this.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
			this.Name = "frmPanelFinish";
			this.Text = "frmPanelFinish";
			this.pnlFinish.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// The suggested file name is the product name with a mode-specific suffix appended.
		/// </summary>
		private void btnFinSave_Click(object sender, System.EventArgs e)
		{
			string sSaveAsName;
            if (!m_mainForm.ActivationMode)
            {
                sSaveAsName = GUI_TEXTs.SAVE_AS_NAME_DEA;
            }
            else
            {
                sSaveAsName = GUI_TEXTs.SAVE_AS_NAME;
            }
			// The wait cursor is reset in finally, so it returns to the arrow even if saving
			// throws.
			try
			{
				this.Cursor = Cursors.WaitCursor;
                Utility.SaveDialogTXT(m_mainForm.m_ProductInfoName + sSaveAsName, txtFinActivation.Text);
			}
			finally
			{
				this.Cursor = Cursors.Arrow;
			}
		}

		private void btnFinPrint_Click(object sender, System.EventArgs e)
		{
			try
			{
				this.Cursor = Cursors.WaitCursor;
                Utility.PrintText(txtFinActivation.Text);
			}
			finally
			{
				this.Cursor = Cursors.Arrow;
			}
		}
		public void DisplayPanel()
		{	
			// The summary is built on each display, so its timestamp is the moment the panel was
			// shown, not when the form was created.
			txtFinActivation.Text	= GetActivationText();

			pnlFinish.Show();
			pnlFinish.Focus();
            string sMailRegKey;
            // The mail registration key is deleted only when GetMailRegKey reports one for this
            // product id; its out value is not used.
            if (Utility.GetMailRegKey(m_mainForm.m_nCzechProdID, out sMailRegKey))
            {
                Utility.DeleteMailRegKey(m_mainForm.m_nCzechProdID);
            }            
		}
		/// <summary>
		/// Both formats get the product name, version, customer id, computer name, and a local
		/// short date and time joined by a space. Only the activation format also gets the
		/// registration key, so the licence count is argument {6} there and {5} in the _DEA format.
		/// </summary>
		private string GetActivationText()
		{

			string ret;
            if (m_mainForm.ActivationMode)
            {
			    ret = String.Format(GUI_TEXTs.ACTIVATION_SUMMARY, m_mainForm.m_ProductInfoName, m_mainForm.m_ProductInfoVersion,
                                                             m_mainForm.m_CustomerId, SystemInformation.ComputerName, 
                                                             DateTime.Now.ToShortDateString() +" "+DateTime.Now.ToShortTimeString(),
                                                             m_mainForm.m_RegistrationKey, m_mainForm.m_nLicencesCnt);
            }
            else
            {
                ret = String.Format(GUI_TEXTs.ACTIVATION_SUMMARY_DEA, m_mainForm.m_ProductInfoName, m_mainForm.m_ProductInfoVersion,
                                                             m_mainForm.m_CustomerId, SystemInformation.ComputerName,
                                                             DateTime.Now.ToShortDateString() + " " + DateTime.Now.ToShortTimeString(),
                                                             m_mainForm.m_nLicencesCnt);
            }
			return ret;      
		}			
	}
}
