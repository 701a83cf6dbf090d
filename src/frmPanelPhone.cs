/*
 * Fills and shows a hidden panel for phone activation or deactivation, choosing its texts by the
 * main form's ActivationMode. In activation mode it shows the stored registration key for the user
 * to read to an operator. In deactivation mode it shows a hyphenated key computed from the product
 * id, then has the main form delete the license key from the registry. All data comes from the
 * main form passed to the constructor.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace PrinoVo
{
	/// <summary>
	/// Summary description for frmPanelPhone.
	/// </summary>
	internal class  frmPanelPhone : System.Windows.Forms.Form
	{
		public System.Windows.Forms.Panel pnlPhone;
		private System.Windows.Forms.Label lblPhoneActivKey;
        private System.Windows.Forms.Label lblPhoneRegKey;
        private System.Windows.Forms.Label txtPhoneCustNum;
        private System.Windows.Forms.Label lblPhoneCustNum;
        private System.Windows.Forms.Label lblPhoneInfo1;
        /// <summary>
        /// Read-only, so the user can select and copy the key but not edit it.
        /// </summary>
        private System.Windows.Forms.TextBox txtPhoneRegKey;
        private System.ComponentModel.Container components ;
		private frmMainForm m_mainForm;

		public frmPanelPhone(frmMainForm mainForm)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			m_mainForm = mainForm;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
                if (components != null)
                {
                    components.Dispose();
					
                }
            }
			base.Dispose( disposing );
		}

        public void DisplayPanel()
		{
			if (m_mainForm.ActivationMode)
			{
				txtPhoneRegKey.Text = m_mainForm.m_RegistrationKey; //vypisi Licencni klic !!	
				lblPhoneInfo1.Text = String.Format(Constants.GUI_TEXTs.PHONEPANEL_INFO1, m_mainForm.m_OperatorsPhonenumbers, m_mainForm.m_OperatorsWorktime);
				lblPhoneActivKey.Text = Constants.GUI_TEXTs.PHONEPANEL_INFO3;
			}
			else //deactivation mode
			{
				lblPhoneInfo1.Text = String.Format(Constants.GUI_TEXTs.PHONEPANEL_INFO1_DEA, m_mainForm.m_OperatorsPhonenumbers, m_mainForm.m_OperatorsWorktime);
				// Cleared so that no activation-key instruction appears while deactivating.
				lblPhoneActivKey.Text = "";

				// Each deactivation-mode call recomputes this key and runs the registry deletion
				// below again, so showing the panel twice repeats the removal.
				txtPhoneRegKey.Text = Utility.InsertHyphens(Utility.CalculateDeactivationKey(m_mainForm.m_nCzechProdID));

				m_mainForm.DeleteLickeyFromregistry();
			}

			lblPhoneCustNum.Text = Constants.GUI_TEXTs.MAINPANEL_CUSTNUM;
			lblPhoneRegKey.Text = Constants.GUI_TEXTs.PHONEPANEL_INFO2;

			txtPhoneCustNum.Text = m_mainForm.m_CustomerId;

			pnlPhone.Show();
			pnlPhone.Focus();
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.pnlPhone = new System.Windows.Forms.Panel();
            this.txtPhoneRegKey = new System.Windows.Forms.TextBox();
            this.lblPhoneActivKey = new System.Windows.Forms.Label();
            this.lblPhoneRegKey = new System.Windows.Forms.Label();
            this.txtPhoneCustNum = new System.Windows.Forms.Label();
            this.lblPhoneCustNum = new System.Windows.Forms.Label();
            this.lblPhoneInfo1 = new System.Windows.Forms.Label();
            this.pnlPhone.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlPhone
            // 
            this.pnlPhone.Controls.Add(this.txtPhoneRegKey);
            this.pnlPhone.Controls.Add(this.lblPhoneActivKey);
            this.pnlPhone.Controls.Add(this.lblPhoneRegKey);
            this.pnlPhone.Controls.Add(this.txtPhoneCustNum);
            this.pnlPhone.Controls.Add(this.lblPhoneCustNum);
            this.pnlPhone.Controls.Add(this.lblPhoneInfo1);
            this.pnlPhone.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
            this.pnlPhone.Location = new System.Drawing.Point(24, 16);
            this.pnlPhone.Name = "pnlPhone";
            this.pnlPhone.Size = new System.Drawing.Size(432, 264);
            this.pnlPhone.TabIndex = 12;
            this.pnlPhone.Visible = false;
            // 
            // txtPhoneRegKey
            // 
            this.txtPhoneRegKey.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
            this.txtPhoneRegKey.Location = new System.Drawing.Point(16, 160);
            this.txtPhoneRegKey.Name = "txtPhoneRegKey";
            this.txtPhoneRegKey.ReadOnly = true;
            this.txtPhoneRegKey.Size = new System.Drawing.Size(216, 20);
            this.txtPhoneRegKey.TabIndex = 6;
            this.txtPhoneRegKey.Text = "";
            this.txtPhoneRegKey.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // lblPhoneActivKey
            // 
            this.lblPhoneActivKey.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
            this.lblPhoneActivKey.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lblPhoneActivKey.Location = new System.Drawing.Point(8, 224);
            this.lblPhoneActivKey.Name = "lblPhoneActivKey";
            this.lblPhoneActivKey.Size = new System.Drawing.Size(408, 32);
            this.lblPhoneActivKey.TabIndex = 5;
            this.lblPhoneActivKey.Text = "Operátor Vám poté nadiktuje Aktivaèní klíè, který zadáte v následujícím panelu.";
            // 
            // lblPhoneRegKey
            // 
            this.lblPhoneRegKey.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
            this.lblPhoneRegKey.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lblPhoneRegKey.Location = new System.Drawing.Point(16, 112);
            this.lblPhoneRegKey.Name = "lblPhoneRegKey";
            this.lblPhoneRegKey.Size = new System.Drawing.Size(392, 40);
            this.lblPhoneRegKey.TabIndex = 3;
            this.lblPhoneRegKey.Text = "Spojte se prosím s operátorem aktivaèního pracovištì a sdìlte mu následující údaj:";
            // 
            // txtPhoneCustNum
            // 
            this.txtPhoneCustNum.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.txtPhoneCustNum.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
            this.txtPhoneCustNum.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtPhoneCustNum.Location = new System.Drawing.Point(144, 64);
            this.txtPhoneCustNum.Name = "txtPhoneCustNum";
            this.txtPhoneCustNum.Size = new System.Drawing.Size(104, 20);
            this.txtPhoneCustNum.TabIndex = 2;
            this.txtPhoneCustNum.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblPhoneCustNum
            // 
            this.lblPhoneCustNum.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
            this.lblPhoneCustNum.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lblPhoneCustNum.Location = new System.Drawing.Point(16, 64);
            this.lblPhoneCustNum.Name = "lblPhoneCustNum";
            this.lblPhoneCustNum.Size = new System.Drawing.Size(120, 20);
            this.lblPhoneCustNum.TabIndex = 1;
            this.lblPhoneCustNum.Text = "Èíslo zákazníka:";
            this.lblPhoneCustNum.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblPhoneInfo1
            // 
            this.lblPhoneInfo1.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
            this.lblPhoneInfo1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lblPhoneInfo1.Location = new System.Drawing.Point(8, 0);
            this.lblPhoneInfo1.Name = "lblPhoneInfo1";
            this.lblPhoneInfo1.Size = new System.Drawing.Size(424, 62);
            this.lblPhoneInfo1.TabIndex = 0;
            this.lblPhoneInfo1.Text = "Telefonická aktivace je uživatelùm k dispozici na telefonním èísle {0} {1}. Mimo t" +
    "uto dobu je možné použít elektronické zpùsoby aktivace.";
            // 
            // frmPanelPhone
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(496, 334);
            this.Controls.Add(this.pnlPhone);
            this.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
            this.Name = "frmPanelPhone";
            this.Text = "frmPanelPhone";
            this.pnlPhone.ResumeLayout(false);
            this.ResumeLayout(false);

		}
		#endregion
	}
}
