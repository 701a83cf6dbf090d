/*
 * Edits the main form's proxy HostName, Port, User and Pwd through a panel of text boxes. The
 * constructor sets the label texts from constants and loads the boxes from the main form. From
 * then on, each TextChanged handler writes its box back to the main form as the user types, so
 * there is no separate save step; the port is written only when it is valid. The port box filters
 * keys in two steps: KeyDown sets a shared flag and KeyPress reads it to reject the character.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using PrinoVo.Properties;
using System.Net;

namespace PrinoVo
{
    /// <summary>
    /// Summary description for frmPanelProxy.
    /// </summary>
    internal class frmPanelProxy : System.Windows.Forms.Form
    {
        /// <summary>
        /// Set by m_tbPort_KeyDown for the key being pressed and read by m_tbPort_KeyPress right
        /// after, so it only holds for one keystroke.
        /// </summary>
        private bool nonNumberEntered = false;

        public System.Windows.Forms.Panel pnlProxy;
        private System.Windows.Forms.Label lblProxyInfo1;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;
        private TextBox m_tbPort;
        private Label lblAdr;
        private Label lblPort;
        private TextBox m_tbProxy;
        private TextBox m_tbPw;
        private TextBox m_tbUser;
        private Label lblPassw;
        private Label lblUser;
        /// <summary>
        /// The form whose properties hold the proxy settings; every edit in this panel goes
        /// straight to it.
        /// </summary>
        private frmMainForm m_mainForm;

        public frmPanelProxy(frmMainForm mainForm)
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            m_mainForm = mainForm;

            lblProxyInfo1.Text = Constants.GUI_TEXTs.PROXYPANEL_INFO1;

            lblAdr.Text = Constants.GUI_TEXTs.PROXYPANEL_ADRESS;
            lblPort.Text = Constants.GUI_TEXTs.PROXYPANEL_PORT;
            lblUser.Text = Constants.GUI_TEXTs.PROXYPANEL_USER;
            lblPassw.Text = Constants.GUI_TEXTs.PROXYPANEL_PASSW;

            string url;
            Utility.GetWSUrl(out url);
            WebProxy wProxy = new WebProxy(url, true);
            IWebProxy wProxyIf = WebRequest.GetSystemWebProxy();

            // Setting Text here can fire the TextChanged handlers, which use m_mainForm, so
            // m_mainForm must be assigned before these lines.
            m_tbProxy.Text = m_mainForm.HostName;
            m_tbPort.Text = m_mainForm.Port.ToString();
            m_tbUser.Text = m_mainForm.User;
            m_tbPw.Text = m_mainForm.Pwd;
        }

        /// <summary>
        /// The panel is created with Visible false, so it stays hidden until this is called.
        /// </summary>
        public void DisplayPanel()
        {
            pnlProxy.Show();
            pnlProxy.Focus();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if(components != null)
                { components.Dispose(); }
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.pnlProxy = new System.Windows.Forms.Panel();
            this.m_tbPort = new System.Windows.Forms.TextBox();
            this.lblAdr = new System.Windows.Forms.Label();
            this.lblPort = new System.Windows.Forms.Label();
            this.m_tbProxy = new System.Windows.Forms.TextBox();
            this.m_tbPw = new System.Windows.Forms.TextBox();
            this.m_tbUser = new System.Windows.Forms.TextBox();
            this.lblPassw = new System.Windows.Forms.Label();
            this.lblUser = new System.Windows.Forms.Label();
            this.lblProxyInfo1 = new System.Windows.Forms.Label();
            this.pnlProxy.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlProxy
            // 
            this.pnlProxy.Controls.Add(this.m_tbPort);
            this.pnlProxy.Controls.Add(this.lblAdr);
            this.pnlProxy.Controls.Add(this.lblPort);
            this.pnlProxy.Controls.Add(this.m_tbProxy);
            this.pnlProxy.Controls.Add(this.m_tbPw);
            this.pnlProxy.Controls.Add(this.m_tbUser);
            this.pnlProxy.Controls.Add(this.lblPassw);
            this.pnlProxy.Controls.Add(this.lblUser);
            this.pnlProxy.Controls.Add(this.lblProxyInfo1);
            this.pnlProxy.Location = new System.Drawing.Point(48, 48);
            this.pnlProxy.Name = "pnlProxy";
            this.pnlProxy.Size = new System.Drawing.Size(432, 264);
            this.pnlProxy.TabIndex = 11;
            this.pnlProxy.Visible = false;
            // 
            // m_tbPort
            // 
            this.m_tbPort.Location = new System.Drawing.Point(343, 90);
            this.m_tbPort.Name = "m_tbPort";
            this.m_tbPort.Size = new System.Drawing.Size(56, 20);
            this.m_tbPort.TabIndex = 13;
            this.m_tbPort.TextChanged += new System.EventHandler(this.m_tbPort_TextChanged);
            this.m_tbPort.KeyDown += new System.Windows.Forms.KeyEventHandler(this.m_tbPort_KeyDown);
            this.m_tbPort.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.m_tbPort_KeyPress);
            // 
            // lblAdr
            // 
            this.lblAdr.Location = new System.Drawing.Point(23, 90);
            this.lblAdr.Name = "lblAdr";
            this.lblAdr.Size = new System.Drawing.Size(88, 16);
            this.lblAdr.TabIndex = 10;
            this.lblAdr.Text = "Adresse:";
            // 
            // lblPort
            // 
            this.lblPort.Location = new System.Drawing.Point(311, 90);
            this.lblPort.Name = "lblPort";
            this.lblPort.Size = new System.Drawing.Size(32, 16);
            this.lblPort.TabIndex = 12;
            this.lblPort.Text = "Port:";
            // 
            // m_tbProxy
            // 
            this.m_tbProxy.Location = new System.Drawing.Point(127, 90);
            this.m_tbProxy.Name = "m_tbProxy";
            this.m_tbProxy.Size = new System.Drawing.Size(176, 20);
            this.m_tbProxy.TabIndex = 11;
            this.m_tbProxy.TextChanged += new System.EventHandler(this.m_tbProxy_TextChanged);
            // 
            // m_tbPw
            // 
            this.m_tbPw.Location = new System.Drawing.Point(127, 138);
            this.m_tbPw.Name = "m_tbPw";
            this.m_tbPw.PasswordChar = '*';
            this.m_tbPw.Size = new System.Drawing.Size(272, 20);
            this.m_tbPw.TabIndex = 17;
            this.m_tbPw.TextChanged += new System.EventHandler(this.m_tbPw_TextChanged);
            // 
            // m_tbUser
            // 
            this.m_tbUser.Location = new System.Drawing.Point(127, 114);
            this.m_tbUser.Name = "m_tbUser";
            this.m_tbUser.Size = new System.Drawing.Size(272, 20);
            this.m_tbUser.TabIndex = 15;
            this.m_tbUser.TextChanged += new System.EventHandler(this.m_tbUser_TextChanged);
            // 
            // lblPassw
            // 
            this.lblPassw.Location = new System.Drawing.Point(23, 138);
            this.lblPassw.Name = "lblPassw";
            this.lblPassw.Size = new System.Drawing.Size(100, 16);
            this.lblPassw.TabIndex = 16;
            this.lblPassw.Text = "Passwort:";
            // 
            // lblUser
            // 
            this.lblUser.Location = new System.Drawing.Point(23, 114);
            this.lblUser.Name = "lblUser";
            this.lblUser.Size = new System.Drawing.Size(100, 16);
            this.lblUser.TabIndex = 14;
            this.lblUser.Text = "Benutzername:";
            // 
            // lblProxyInfo1
            // 
            this.lblProxyInfo1.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
            this.lblProxyInfo1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lblProxyInfo1.Location = new System.Drawing.Point(4, 8);
            this.lblProxyInfo1.Name = "lblProxyInfo1";
            this.lblProxyInfo1.Size = new System.Drawing.Size(424, 62);
            this.lblProxyInfo1.TabIndex = 0;
            this.lblProxyInfo1.Text = "Geben Sie bitte den Proxyserver, den dazu gehörigen Benutzername und das Passwort " +
                "an:";
            // 
            // frmPanelProxy
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(504, 350);
            this.Controls.Add(this.pnlProxy);
            this.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
            this.Name = "frmPanelProxy";
            this.Text = "frmPanelProxy";
            this.pnlProxy.ResumeLayout(false);
            this.pnlProxy.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion

        private void m_tbProxy_TextChanged(object sender, EventArgs e)
        {
            // The cast is sound because this handler is wired only to m_tbProxy.
            m_mainForm.HostName = ((System.Windows.Forms.TextBox)sender).Text;
        }

        private void m_tbPort_TextChanged(object sender, EventArgs e)
        {
            // Example: "8080" is stored; "" or "70000" leave Port unchanged.
            int number = 0;

            // Port keeps its last value when the text is empty or is not a port number, e.g. "80a"
            // or anything above 65535.
            if (Int32.TryParse(((System.Windows.Forms.TextBox)sender).Text, out number)
                && number >= IPEndPoint.MinPort && number <= IPEndPoint.MaxPort)
            {
                // The main form's Port can differ from the box while the text is invalid.
                m_mainForm.Port = number;
            }
        }

       

        private void m_tbUser_TextChanged(object sender, EventArgs e)
        {
            m_mainForm.User = ((TextBox)sender).Text;
        }

        private void m_tbPw_TextChanged(object sender, EventArgs e)
        {
            m_mainForm.Pwd = ((TextBox)sender).Text;
        }


        private void m_tbPort_KeyDown(object sender, KeyEventArgs e)
        {
            // KeyDown fires before KeyPress, so the flag describes the key now being handled. It is
            // reset here so one rejected key does not block later digits.
            nonNumberEntered = false;

            // Example: '5' on the number row or on the numpad falls inside one of the ranges and
            // leaves the flag false. 'A' falls outside both and is not Back, so it sets the flag.
            // Keys such as Delete or the arrows also set it, but they raise no KeyPress, so they
            // are not blocked.
            if ((e.KeyCode < Keys.D0 || e.KeyCode > Keys.D9))
            {
                if (e.KeyCode < Keys.NumPad0 || e.KeyCode > Keys.NumPad9)
                {
                    // Backspace is exempt so the user can still remove digits.
                    if (e.KeyCode != Keys.Back)
                        nonNumberEntered = true;
                }
            }
        }

        private void m_tbPort_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Swallowing the character keeps it out of the text box, so TextChanged does not run
            // for it. Control characters (Enter, Ctrl+C, Ctrl+V, Ctrl+A) go on to the box.
            if (nonNumberEntered && !Char.IsControl(e.KeyChar))
            {
                // One message box appears for each rejected character.
                MessageBox.Show(Resources.INVALID_NUMBERTEXT);
                e.Handled = true; // Don't allow the character to trigger the control's default handling.
            }
        }
    }
}
