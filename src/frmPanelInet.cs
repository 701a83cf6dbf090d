/*
 * Shows the panel for activating or deactivating over the Internet, with the customer number and,
 * in activation mode only, the registration key. A proxy checkbox mirrors the main form's
 * m_bUseProxy and writes changes back through its handler.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using static PrinoVo.Constants;

namespace PrinoVo
{
	/// <summary>
	/// Summary description for frmPanelInet.
	/// </summary>
	internal class frmPanelInet : System.Windows.Forms.Form
	{
		public System.Windows.Forms.Panel pnlInet;

		private System.Windows.Forms.Label lblInetInfo2;
		private System.Windows.Forms.Label txtRegKey;
		private System.Windows.Forms.Label lblInetRegNum;
		public System.Windows.Forms.Label txtCustNum;
		public System.Windows.Forms.Label lblInetCustNum;
		private System.Windows.Forms.Label lblInetInfo1;
		private frmMainForm m_mainForm;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		private System.Windows.Forms.CheckBox cbProxy;

		public frmPanelInet(frmMainForm mainForm)
		{
			InitializeComponent();
			m_mainForm = mainForm;
			
			if(m_mainForm.ActivationMode)
			{				
				lblInetInfo1.Text		= GUI_TEXTs.INETPANEL_INFO1;
				lblInetInfo2.Text		= GUI_TEXTs.INETPANEL_INFO2;	
			
				lblInetRegNum.Text		= GUI_TEXTs.MAINPANEL_REGKESY;
				lblInetRegNum.Visible = true;
				txtRegKey.Visible = true;
			}
			else
			{
				lblInetInfo1.Text		= GUI_TEXTs.INETPANEL_INFO1_DEA;
				lblInetInfo2.Text		= GUI_TEXTs.INETPANEL_INFO2_DEA;	
				lblInetRegNum.Visible = false;
				txtRegKey.Visible = false;
			}
			lblInetCustNum.Text		= GUI_TEXTs.MAINPANEL_CUSTNUM;
            cbProxy.Text            = GUI_TEXTs.INETPANEL_USEPROXY;
            // InitializeComponent has already attached the CheckedChanged handler, so when this
            // value differs from the current state the handler runs and also sets the main form's
            // UseProxy.
            cbProxy.Checked = m_mainForm.m_bUseProxy;
		}

		public void DisplayPanel()
		{	
			// Values are reloaded on each display; setting Checked here can fire the handler
			// again, which writes the same value back.
			txtCustNum.Text			= m_mainForm.m_CustomerId;
			txtRegKey.Text			= m_mainForm.m_RegistrationKey;
            cbProxy.Checked         = m_mainForm.m_bUseProxy;
			pnlInet.Show();	
			pnlInet.Focus();		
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
            this.pnlInet = new System.Windows.Forms.Panel();
            this.lblInetInfo2 = new System.Windows.Forms.Label();
            this.txtRegKey = new System.Windows.Forms.Label();
            this.lblInetRegNum = new System.Windows.Forms.Label();
            this.txtCustNum = new System.Windows.Forms.Label();
            this.lblInetCustNum = new System.Windows.Forms.Label();
            this.lblInetInfo1 = new System.Windows.Forms.Label();
            this.cbProxy = new System.Windows.Forms.CheckBox();
            this.pnlInet.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlInet
            // 
            this.pnlInet.Controls.Add(this.cbProxy);
            this.pnlInet.Controls.Add(this.lblInetInfo2);
            this.pnlInet.Controls.Add(this.txtRegKey);
            this.pnlInet.Controls.Add(this.lblInetRegNum);
            this.pnlInet.Controls.Add(this.txtCustNum);
            this.pnlInet.Controls.Add(this.lblInetCustNum);
            this.pnlInet.Controls.Add(this.lblInetInfo1);
            this.pnlInet.Location = new System.Drawing.Point(48, 48);
            this.pnlInet.Name = "pnlInet";
            this.pnlInet.Size = new System.Drawing.Size(432, 264);
            this.pnlInet.TabIndex = 11;
            this.pnlInet.Visible = false;
            // 
            // lblInetInfo2
            // 
            this.lblInetInfo2.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lblInetInfo2.Location = new System.Drawing.Point(5, 176);
            this.lblInetInfo2.Name = "lblInetInfo2";
            this.lblInetInfo2.Size = new System.Drawing.Size(424, 88);
            this.lblInetInfo2.TabIndex = 5;
            this.lblInetInfo2.Text = "Stiskem tlaèítka Následující aktivujete software na tomto poèítaèi";
            // 
            // txtRegKey
            // 
            this.txtRegKey.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.txtRegKey.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
            this.txtRegKey.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtRegKey.Location = new System.Drawing.Point(136, 120);
            this.txtRegKey.Name = "txtRegKey";
            this.txtRegKey.Size = new System.Drawing.Size(216, 20);
            this.txtRegKey.TabIndex = 4;
            this.txtRegKey.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblInetRegNum
            // 
            this.lblInetRegNum.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lblInetRegNum.Location = new System.Drawing.Point(20, 120);
            this.lblInetRegNum.Name = "lblInetRegNum";
            this.lblInetRegNum.Size = new System.Drawing.Size(108, 20);
            this.lblInetRegNum.TabIndex = 3;
            this.lblInetRegNum.Text = "Registraèní klíè:";
            this.lblInetRegNum.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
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
            this.lblInetCustNum.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lblInetCustNum.Location = new System.Drawing.Point(20, 96);
            this.lblInetCustNum.Name = "lblInetCustNum";
            this.lblInetCustNum.Size = new System.Drawing.Size(108, 20);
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
                "yžaduje aktivní pøipojení k Internetu, tedy alespoò možnost prohlížet WWW-stránk" +
                "y.";
            // 
            // cbProxy
            // 
            this.cbProxy.AutoSize = true;
            this.cbProxy.Location = new System.Drawing.Point(48, 143);
            this.cbProxy.Name = "cbProxy";
            this.cbProxy.Size = new System.Drawing.Size(108, 18);
            this.cbProxy.TabIndex = 6;
            this.cbProxy.Text = "Use proxyserver";
            this.cbProxy.UseVisualStyleBackColor = true;
            this.cbProxy.CheckedChanged += new System.EventHandler(this.cbProxy_CheckedChanged);
            // 
            // frmPanelInet
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(504, 350);
            this.Controls.Add(this.pnlInet);
            this.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
            this.Name = "frmPanelInet";
            this.Text = "frmPanelInet";
            this.pnlInet.ResumeLayout(false);
            this.pnlInet.PerformLayout();
            this.ResumeLayout(false);

        }
		#endregion

        /// <summary>
        /// Keeps both the main form's field and its UseProxy property in step with the checkbox, so
        /// the main form sees a change made here at once.
        /// </summary>
        private void cbProxy_CheckedChanged(object sender, EventArgs e)
        {
            m_mainForm.m_bUseProxy = cbProxy.Checked;
            m_mainForm.UseProxy = cbProxy.Checked;
        }

	}
}
