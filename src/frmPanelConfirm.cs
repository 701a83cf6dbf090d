/*
 * Shows a hidden confirmation panel for the chosen activation route, refilled from the main form's
 * customer number and operator contact fields each time it is displayed. The panel starts
 * invisible and appears only when DisplayPanel is called, so the main form passed to the
 * constructor must be set before then.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace PrinoVo
{
	/// <summary>
	/// Summary description for frmPanelConfirm.
	/// </summary>
	internal class frmPanelConfirm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label lblInetInfo2;
		public System.Windows.Forms.Label txtCustNum;
		public System.Windows.Forms.Label lblInetCustNum;
		private System.Windows.Forms.Label lblInetInfo1;
        private System.ComponentModel.Container components;
		public System.Windows.Forms.Panel pnlConfirm;
		/// <summary>
		/// Supplies the customer id and operator contact strings read on every DisplayPanel call;
		/// assigned once in the constructor.
		/// </summary>
		private frmMainForm m_mainForm;

		public frmPanelConfirm(frmMainForm mainForm)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			m_mainForm = mainForm;
		}
		
		public void DisplayPanel(PageIndex pageIndex)
		{
			txtCustNum.Text = m_mainForm.m_CustomerId;
			lblInetCustNum.Text = Constants.GUI_TEXTs.MAINPANEL_CUSTNUM;
			// Phone gets text formatted with phone numbers and working hours; every other
			// PageIndex value falls to the mail text, which uses only the phone numbers.
			if (pageIndex == PageIndex.Phone)
			{
				lblInetInfo1.Text = Constants.GUI_TEXTs.CONFIRMPANEL_INFO1PHONE;
				lblInetInfo2.Text = String.Format(Constants.GUI_TEXTs.
					CONFIRMPANEL_INFO2PHONE, m_mainForm.m_OperatorsPhonenumbers, m_mainForm.m_OperatorsWorktime);
			}
			else
			{
				lblInetInfo1.Text = Constants.GUI_TEXTs.CONFIRMPANEL_INFO1MAIL;
				lblInetInfo2.Text = String.Format(Constants.GUI_TEXTs.
					CONFIRMPANEL_INFO2MAIL, m_mainForm.m_OperatorsPhonenumbers);
			}

			// The panel is created with Visible false, so this Show is what makes it appear.
			pnlConfirm.Show();
			pnlConfirm.Focus();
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


		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.pnlConfirm = new System.Windows.Forms.Panel();
            this.lblInetInfo2 = new System.Windows.Forms.Label();
            this.txtCustNum = new System.Windows.Forms.Label();
            this.lblInetCustNum = new System.Windows.Forms.Label();
            this.lblInetInfo1 = new System.Windows.Forms.Label();
            this.pnlConfirm.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlConfirm
            // 
            this.pnlConfirm.Controls.Add(this.lblInetInfo2);
            this.pnlConfirm.Controls.Add(this.txtCustNum);
            this.pnlConfirm.Controls.Add(this.lblInetCustNum);
            this.pnlConfirm.Controls.Add(this.lblInetInfo1);
            this.pnlConfirm.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
            this.pnlConfirm.Location = new System.Drawing.Point(48, 48);
            this.pnlConfirm.Name = "pnlConfirm";
            this.pnlConfirm.Size = new System.Drawing.Size(432, 264);
            this.pnlConfirm.TabIndex = 11;
            this.pnlConfirm.Visible = false;
            // 
            // lblInetInfo2
            // 
            this.lblInetInfo2.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
            this.lblInetInfo2.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lblInetInfo2.Location = new System.Drawing.Point(8, 160);
            this.lblInetInfo2.Name = "lblInetInfo2";
            this.lblInetInfo2.Size = new System.Drawing.Size(418, 72);
            this.lblInetInfo2.TabIndex = 5;
            this.lblInetInfo2.Text = "Stiskem tlaèítka Následující aktivujete software na tomto poèítaèi";
            // 
            // txtCustNum
            // 
            this.txtCustNum.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.txtCustNum.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
            this.txtCustNum.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtCustNum.Location = new System.Drawing.Point(136, 96);
            this.txtCustNum.Name = "txtCustNum";
            this.txtCustNum.Size = new System.Drawing.Size(100, 20);
            this.txtCustNum.TabIndex = 2;
            this.txtCustNum.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblInetCustNum
            // 
            this.lblInetCustNum.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
            this.lblInetCustNum.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lblInetCustNum.Location = new System.Drawing.Point(40, 96);
            this.lblInetCustNum.Name = "lblInetCustNum";
            this.lblInetCustNum.Size = new System.Drawing.Size(88, 20);
            this.lblInetCustNum.TabIndex = 1;
            this.lblInetCustNum.Text = "Èíslo zákazníka:";
            this.lblInetCustNum.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblInetInfo1
            // 
            this.lblInetInfo1.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
            this.lblInetInfo1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lblInetInfo1.Location = new System.Drawing.Point(8, 8);
            this.lblInetInfo1.Name = "lblInetInfo1";
            this.lblInetInfo1.Size = new System.Drawing.Size(424, 72);
            this.lblInetInfo1.TabIndex = 0;
            this.lblInetInfo1.Text = "Vybrali jste nejpohodlnìjší možnost aktivace. Automatická aktivace pøes Internet v" +
    "yžaduje aktivní pøipojení k Internetu, tedy alespoò možnost prohlížet WWW-strán" +
    "ky.";
            // 
            // frmPanelConfirm
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(504, 350);
            this.Controls.Add(this.pnlConfirm);
            this.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
            this.Name = "frmPanelConfirm";
            this.Text = "frmPanelConfirm";
            this.pnlConfirm.ResumeLayout(false);
            this.ResumeLayout(false);

		}
		#endregion
	}
}
