/*
 * Shows the panel where the user enters an activation key, with the customer number from the main
 * form shown read-only. The main form supplies the product name and customer id. DisplayPanel
 * refreshes the customer id, shows the panel and puts focus in the key box. Four five-character
 * boxes feed ActivationKeyChanged, which moves focus forward and rebuilds the key text from all
 * four.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using static PrinoVo.Constants;

namespace PrinoVo
{
	/// <summary>
	/// Summary description for frmPanelActivation.
	/// </summary>
	internal class frmPanelActivation : System.Windows.Forms.Form
	{
		public System.Windows.Forms.Panel pnlActivation;

		private System.Windows.Forms.Label lblActivInfo2;

		private System.Windows.Forms.Label lblActvActivKey;
		public System.Windows.Forms.TextBox txtActivActivKey;
		private System.Windows.Forms.TextBox txtActivCustNum;
		private System.Windows.Forms.Label lblActivCustNum;
		private System.Windows.Forms.Label lblActivInfo1;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		private System.Windows.Forms.TextBox textBox1;
		private System.Windows.Forms.TextBox textBox2;
		private System.Windows.Forms.TextBox textBox3;
		private System.Windows.Forms.TextBox textBox4;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		/// <summary>
		/// The owner form that supplies the product name and customer id; it is set once, in the
		/// constructor.
		/// </summary>
		private frmMainForm m_mainForm;
		public frmPanelActivation(frmMainForm mainForm)
		{
			InitializeComponent();
			m_mainForm = mainForm;
			
			// InitializeComponent must run first, because it creates the labels that are filled
			// here from format strings taking the product name as {0}.
			lblActivInfo1.Text		= String.Format(GUI_TEXTs.ACTIVPANEL_INFO1, m_mainForm.m_ProductInfoName);
			lblActivCustNum.Text	= GUI_TEXTs.MAINPANEL_CUSTNUM;			
			
			lblActvActivKey.Text	= GUI_TEXTs.ACTIVPANEL_ACTIVKEY;
			lblActivInfo2.Text		= String.Format(GUI_TEXTs.ACTIVPANEL_INFO2, m_mainForm.m_ProductInfoName);
		}

		public void MyFocus()
		{
			pnlActivation.Focus();
			txtActivActivKey.Focus();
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

		public void DisplayPanel()
		{	
			// The customer id is read on every display rather than in the constructor, so the box
			// shows the value current at that moment.
			txtActivCustNum.Text	= m_mainForm.m_CustomerId;
			pnlActivation.Show();	
			MyFocus();		
		}
	

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.pnlActivation = new System.Windows.Forms.Panel();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.textBox4 = new System.Windows.Forms.TextBox();
            this.textBox3 = new System.Windows.Forms.TextBox();
            this.textBox2 = new System.Windows.Forms.TextBox();
            this.lblActivInfo2 = new System.Windows.Forms.Label();
            this.lblActvActivKey = new System.Windows.Forms.Label();
            this.txtActivActivKey = new System.Windows.Forms.TextBox();
            this.txtActivCustNum = new System.Windows.Forms.TextBox();
            this.lblActivCustNum = new System.Windows.Forms.Label();
            this.lblActivInfo1 = new System.Windows.Forms.Label();
            this.pnlActivation.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlActivation
            // 
            this.pnlActivation.Controls.Add(this.textBox1);
            this.pnlActivation.Controls.Add(this.label3);
            this.pnlActivation.Controls.Add(this.label2);
            this.pnlActivation.Controls.Add(this.label1);
            this.pnlActivation.Controls.Add(this.textBox4);
            this.pnlActivation.Controls.Add(this.textBox3);
            this.pnlActivation.Controls.Add(this.textBox2);
            this.pnlActivation.Controls.Add(this.lblActivInfo2);
            this.pnlActivation.Controls.Add(this.lblActvActivKey);
            this.pnlActivation.Controls.Add(this.txtActivActivKey);
            this.pnlActivation.Controls.Add(this.txtActivCustNum);
            this.pnlActivation.Controls.Add(this.lblActivCustNum);
            this.pnlActivation.Controls.Add(this.lblActivInfo1);
            this.pnlActivation.Location = new System.Drawing.Point(48, 40);
            this.pnlActivation.Name = "pnlActivation";
            this.pnlActivation.Size = new System.Drawing.Size(432, 264);
            this.pnlActivation.TabIndex = 0;
            // 
            // textBox1
            // 
            this.textBox1.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.textBox1.Location = new System.Drawing.Point(40, 200);
            this.textBox1.MaxLength = 5;
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new System.Drawing.Size(56, 20);
            this.textBox1.TabIndex = 1;
            this.textBox1.Text = "";
            this.textBox1.Visible = false;
            this.textBox1.WordWrap = false;
            this.textBox1.TextChanged += new System.EventHandler(this.textBox1_TextChanged);
            // 
            // label3
            // 
            this.label3.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
            this.label3.Location = new System.Drawing.Point(224, 200);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(8, 23);
            this.label3.TabIndex = 13;
            this.label3.Text = "-";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.label3.Visible = false;
            // 
            // label2
            // 
            this.label2.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
            this.label2.Location = new System.Drawing.Point(160, 200);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(8, 23);
            this.label2.TabIndex = 12;
            this.label2.Text = "-";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.label2.Visible = false;
            // 
            // label1
            // 
            this.label1.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
            this.label1.Location = new System.Drawing.Point(96, 200);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(8, 23);
            this.label1.TabIndex = 11;
            this.label1.Text = "-";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.label1.Visible = false;
            // 
            // textBox4
            // 
            this.textBox4.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.textBox4.Location = new System.Drawing.Point(232, 200);
            this.textBox4.MaxLength = 5;
            this.textBox4.Name = "textBox4";
            this.textBox4.Size = new System.Drawing.Size(56, 20);
            this.textBox4.TabIndex = 4;
            this.textBox4.Text = "";
            this.textBox4.Visible = false;
            this.textBox4.WordWrap = false;
            this.textBox4.TextChanged += new System.EventHandler(this.textBox4_TextChanged);
            // 
            // textBox3
            // 
            this.textBox3.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.textBox3.Location = new System.Drawing.Point(168, 200);
            this.textBox3.MaxLength = 5;
            this.textBox3.Name = "textBox3";
            this.textBox3.Size = new System.Drawing.Size(56, 20);
            this.textBox3.TabIndex = 3;
            this.textBox3.Text = "";
            this.textBox3.Visible = false;
            this.textBox3.WordWrap = false;
            this.textBox3.TextChanged += new System.EventHandler(this.textBox3_TextChanged);
            // 
            // textBox2
            // 
            this.textBox2.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.textBox2.Location = new System.Drawing.Point(104, 200);
            this.textBox2.MaxLength = 5;
            this.textBox2.Name = "textBox2";
            this.textBox2.Size = new System.Drawing.Size(56, 20);
            this.textBox2.TabIndex = 2;
            this.textBox2.Text = "";
            this.textBox2.Visible = false;
            this.textBox2.WordWrap = false;
            this.textBox2.TextChanged += new System.EventHandler(this.textBox2_TextChanged);
            // 
            // lblActivInfo2
            // 
            this.lblActivInfo2.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lblActivInfo2.Location = new System.Drawing.Point(8, 120);
            this.lblActivInfo2.Name = "lblActivInfo2";
            this.lblActivInfo2.Size = new System.Drawing.Size(408, 64);
            this.lblActivInfo2.TabIndex = 1;
            this.lblActivInfo2.Text = "Stiskem tlaèítka Následující aktivujete na tomto poèítaèi plnou verzi aplikace {0}" +
                ".";
            // 
            // lblActvActivKey
            // 
            this.lblActvActivKey.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
            this.lblActvActivKey.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lblActvActivKey.Location = new System.Drawing.Point(16, 90);
            this.lblActvActivKey.Name = "lblActvActivKey";
            this.lblActvActivKey.Size = new System.Drawing.Size(152, 16);
            this.lblActvActivKey.TabIndex = 5;
            this.lblActvActivKey.Text = "Zadejte Váš aktivaèní klíè:";
            this.lblActvActivKey.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtActivActivKey
            // 
            this.txtActivActivKey.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtActivActivKey.Location = new System.Drawing.Point(176, 88);
            this.txtActivActivKey.Name = "txtActivActivKey";
            this.txtActivActivKey.Size = new System.Drawing.Size(208, 20);
            this.txtActivActivKey.TabIndex = 0;
            this.txtActivActivKey.Text = "";
            // 
            // txtActivCustNum
            // 
            this.txtActivCustNum.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
            this.txtActivCustNum.Location = new System.Drawing.Point(176, 64);
            this.txtActivCustNum.Name = "txtActivCustNum";
            this.txtActivCustNum.ReadOnly = true;
            this.txtActivCustNum.TabIndex = 4;
            this.txtActivCustNum.TabStop = false;
            this.txtActivCustNum.Text = "";
            // 
            // lblActivCustNum
            // 
            this.lblActivCustNum.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lblActivCustNum.Location = new System.Drawing.Point(16, 66);
            this.lblActivCustNum.Name = "lblActivCustNum";
            this.lblActivCustNum.Size = new System.Drawing.Size(152, 16);
            this.lblActivCustNum.TabIndex = 3;
            this.lblActivCustNum.Text = "Èíslo zákazníka:";
            this.lblActivCustNum.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblActivInfo1
            // 
            this.lblActivInfo1.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
            this.lblActivInfo1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lblActivInfo1.Location = new System.Drawing.Point(8, 8);
            this.lblActivInfo1.Name = "lblActivInfo1";
            this.lblActivInfo1.Size = new System.Drawing.Size(408, 48);
            this.lblActivInfo1.TabIndex = 2;
            this.lblActivInfo1.Text = "Rozhodli jste se aktivovat na tomto poèítaèi plnou verzi aplikace {0} a úspìšnì j" +
                "ste získali Aktivaèní klíè.";
            // 
            // frmPanelActivation
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(544, 366);
            this.Controls.Add(this.pnlActivation);
            this.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
            this.Name = "frmPanelActivation";
            this.Text = "frmPanelActivation";
            this.pnlActivation.ResumeLayout(false);
            this.ResumeLayout(false);

        }
		#endregion

		private void textBox1_TextChanged(object sender, System.EventArgs e)
		{
			ActivationKeyChanged(textBox1,textBox2);
		}

		private void textBox2_TextChanged(object sender, System.EventArgs e)
		{
			ActivationKeyChanged(textBox2,textBox3);
		}

		private void textBox3_TextChanged(object sender, System.EventArgs e)
		{
			ActivationKeyChanged(textBox3,textBox4);
		}

		private void textBox4_TextChanged(object sender, System.EventArgs e)
		{
			ActivationKeyChanged(textBox4,textBox1);
		}
		/// <summary>
		/// Each segment box's TextChanged calls this with that box and the one after it. When a box
		/// other than textBox4 reaches five characters, focus jumps to the next box and selects its
		/// text, so typing overwrites it; textBox4 never wraps back to textBox1. The key box is
		/// then rebuilt from all four boxes: "ABCDE" in textBox1 with the rest empty gives "ABCDE".
		/// </summary>
		protected void ActivationKeyChanged(object objactual,object objnext)
		{
			if(((System.Windows.Forms.TextBox)objactual).Name!="textBox4" &&((System.Windows.Forms.TextBox)objactual).Text.Length==5)
			{
				((System.Windows.Forms.TextBox)objnext).Focus();
				((System.Windows.Forms.TextBox)objnext).SelectAll();
			}
			txtActivActivKey.Text=textBox1.Text+textBox2.Text+textBox3.Text+textBox4.Text;
		}		
	}
}
