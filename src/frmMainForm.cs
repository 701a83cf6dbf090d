/*
 * Drives a multi-page wizard that activates or deactivates the licence of one product. The form
 * builds all page panels at the start and stacks them at one position. It shows one panel at a
 * time, and nPageIndex records which page is current. Next and Back clicks switch on nPageIndex to
 * hide the current panel, show the following one and update button texts and states. The form is
 * also handed to WebServiceManager as its dependency object: interface properties expose customer,
 * key, product and proxy data, and callbacks receive web-service errors and results. An XML
 * settings file named in the registry decides which activation routes are offered.
 */
using System;

using System.Drawing;

using System.Windows.Forms;


using System.ComponentModel;

using System.IO;

using Microsoft.Win32;

using System.Xml;


using PrinoVo.PrinoVoWS;



namespace PrinoVo
{
	internal class frmMainForm : System.Windows.Forms.Form, 
		PrinoVo.IWebServiceActivateDependency, 
		PrinoVo.IWebServiceProductDependency, 
		PrinoVo.IWebServiceProxyDependency, 
		PrinoVo.IWebServiceResultDependency, 
		PrinoVo.IWebServiceCustomerDependency, 
		PrinoVo.IWebServiceDeactivateDependency
	{

		public int m_VerifyKey =0;

		/// <summary>
		/// Becomes true after a successful key check, web-service activation or test activation.
		/// The Next handler reads it through IsActivated to decide whether to move on to the finish
		/// page.
		/// </summary>
		private bool m_bActivated = false;

		/// <summary>
		/// Set by a successful local licence deletion or by DeleteLickeyFromregistry, and read
		/// through IsDeactivated right after the deactivation web service runs.
		/// </summary>
		public bool m_bDeactivated = false;

		public bool m_bWTS = false;

        
        public string m_CustomerId = "";

		/// <summary>
		/// Holds the hyphenated key built by GetRegistrationKey in activation mode, and is empty in
		/// deactivation mode. CheckActivationKey compares its encoded time with the entered
		/// activation key.
		/// </summary>
		public string m_RegistrationKey = "";

		/// <summary>
		/// Filled by Utility.GetProductInfo in the constructor and formatted into the caption and
		/// header in the Load handler.
		/// </summary>
		public string m_ProductInfoName = "";

		public string m_ProductInfoVersion = "";

		public int m_nCzechProdID = -1;

		/// <summary>
		/// Passed to every activation key validation together with the product id.
		/// </summary>
		public int m_nVerNum = -1;/*VersionsNumber (z.B.1500 für Version 15)*/
		/// <summary>
		/// True runs the activation flow, false the deactivation flow; most Next branches and all
		/// header texts switch on it.
		/// </summary>
		private bool m_bActivationMode = true;

        /// <summary>
        /// Licence count encoded into the registration key; it stays 1 unless a caller sets
        /// LicencesCnt.
        /// </summary>
        public int m_nLicencesCnt = 1;

		/// <summary>
		/// Filled from the settings XML, like the two fields below; they stay empty when no
		/// settings file is found.
		/// </summary>
		public string m_OperatorsPhonenumbers = "";

		public string m_OperatorsWorktime = "";

		public string m_OperatorMails = "";

		/// <summary>
		/// Cleared when the settings XML has IActiv set to 0, which hides the internet option and
		/// makes telephone the default choice.
		/// </summary>
		public bool m_bAllowInet = true;

		/// <summary>
		/// Cleared when the settings XML has TActiv set to 0, which hides the test option.
		/// </summary>
		public bool m_bAllowTest = true;

		/// <summary>
		/// The Cancel button stores the registration key through Utility.WriteMailRegKey only when
		/// this is true and the form is in activation mode.
		/// </summary>
		public bool m_bWriteMailRegKeyToRegistry = false;

		/// <summary>
		/// Encodes the route chosen on the main page: 1 internet, 2 telephone, 3 mail, 4 test. If
		/// no radio button is checked, SetnRbCheck keeps the previous value.
		/// </summary>
		private int nRbCheck = 1;

		/// <summary>
		/// Current wizard page. Every Next and Back step switches on it, so it must change whenever
		/// a different panel is shown.
		/// </summary>
		private PageIndex nPageIndex = PageIndex.Main;

		/// <summary>
		/// Starts false so WndProc drops WM_CLOSE messages; Quit sets it just before closing.
		/// </summary>
		private bool m_bCanClose = false;

		/// <summary>
		/// One object per wizard page, each built with this form and each wrapping a panel that the
		/// constructor adds to this form.
		/// </summary>
		private frmPanelMain m_frmPanelMain;

		private frmPanelInet m_frmPanelInet;

		private frmPanelMail m_frmPanelMail;

		private frmPanelPhone m_frmPanelPhone;

		private frmPanelActivation m_frmPanelActivation;

		private frmPanelFinish m_frmPanelFinish;

		private frmPanelConfirm m_frmPanelConfirm;

		private frmPanelProxy m_frmPanelProxy;

		private System.Windows.Forms.PictureBox pictureBox1;

		private System.Windows.Forms.Button BtBack;

		private System.Windows.Forms.Button BtNext;

		private System.ComponentModel.Container components = null;

		private System.Windows.Forms.Button BtClose;

		private System.Windows.Forms.Label lblHead2;

		private System.Windows.Forms.Label lblHead1;

		private System.Windows.Forms.Panel pnlHeader;

		// IWebServiceProxyDependency members

		// Starts from the saved setting, which the proxy box on the internet page also writes.
		public bool m_bUseProxy = PrinoVo.Properties.Settings.Default.UseProxy;

		/// <summary>
		/// Reads and writes the saved setting directly. Each assignment is persisted at once
		/// through Settings.Save, while m_bUseProxy is a separate field.
		/// </summary>
		public bool UseProxy
		{

			get
			{

				return PrinoVo.Properties.Settings.Default.UseProxy;

			}

			set
			{
                PrinoVo.Properties.Settings.Default.UseProxy = value;
                PrinoVo.Properties.Settings.Default.Save();

			}

		}



		/// <summary>
		/// As with UseProxy, each assignment saves the whole settings store at once.
		/// </summary>
		public string HostName
		{

			get
			{

				return PrinoVo.Properties.Settings.Default.ProxyHostName;

			}

			set
			{
                PrinoVo.Properties.Settings.Default.ProxyHostName = value;
                PrinoVo.Properties.Settings.Default.Save();

			}

		}



		public int Port
		{

			get
			{

				return PrinoVo.Properties.Settings.Default.ProxyPort;

			}

			set
			{
                PrinoVo.Properties.Settings.Default.ProxyPort = value;
                PrinoVo.Properties.Settings.Default.Save();

			}

		}



		public string User
		{

			get
			{

				return PrinoVo.Properties.Settings.Default.ProxyUserName;

			}

			set
			{
                PrinoVo.Properties.Settings.Default.ProxyUserName = value;
                PrinoVo.Properties.Settings.Default.Save();

			}

		}



		/// <summary>
		/// Unlike the other proxy values, the password is held only in memory for the life of the
		/// form and is not written to settings.
		/// </summary>
		public string Pwd { get; set; }



		// IWebServiceActivateDependency members

		public string CustomerId
		{
			get{return m_CustomerId;}
			set{m_CustomerId = value;}
		}



		public int VerifyKey
		{
			get{return m_VerifyKey;}
			set{m_VerifyKey = value;}
		}



		/// <summary>
		/// Interface view of m_bActivated, read right after each activation attempt to decide
		/// whether the finish page is shown.
		/// </summary>
		public bool IsActivated
		{
			get{return m_bActivated;}
			set{m_bActivated = value;}
		}

		public bool IsDeactivated
		{
			get{return m_bDeactivated;}
			set{m_bDeactivated = value;}
		}

		public bool ActivationMode
		{
			get{return m_bActivationMode;}
			set{m_bActivationMode = value;}
		}



		public int LicencesCnt
		{
			get{return m_nLicencesCnt;}
			set{m_nLicencesCnt = value;}
		}



		/// <summary>
		/// Product id passed to every Utility licence-store call in this form.
		/// </summary>
		public int CzechProdId
		{
			get{return m_nCzechProdID;}
			set{m_nCzechProdID = value;}
		}



		public string Key
		{
			get{return m_RegistrationKey;}
			set{m_RegistrationKey = value;}
		}

        public int VerNum                                                       
        {
            get {  return m_nVerNum;}
            set { m_nVerNum = value; }
        }

		/// <summary>
		/// Maps the checked main-page radio button to nRbCheck in the fixed order internet, phone,
		/// mail, test. With none checked, the old value stays.
		/// </summary>
		private void SetnRbCheck()
		{

			if (m_frmPanelMain.rbInternet.Checked)
			{

				nRbCheck = 1;

			}

			else if (m_frmPanelMain.rbPhone.Checked)
			{

				nRbCheck = 2;

			}

			else if (m_frmPanelMain.rbMail.Checked)
			{

				nRbCheck = 3;

			}

			else if (m_frmPanelMain.rbTest.Checked)
			{

				nRbCheck = 4;

			}

		}



        /// <summary>
        /// The order matters here. Settings are read first, so m_bAllowInet and m_bAllowTest are
        /// known before the main panel's radio buttons are configured. Product info is fetched
        /// before the panels are built.
        /// </summary>
        public frmMainForm(int nProductId, int nVerNum, bool bActivationMode)
        {
            m_bActivationMode = bActivationMode;

            m_nCzechProdID = nProductId;

            m_nVerNum = nVerNum; //VERSNUMMER

            ReadSettingsFile();

            Utility.GetProductInfo(m_nCzechProdID, out m_ProductInfoName, out m_ProductInfoVersion);

            InitializeComponent();

            m_frmPanelMain = new frmPanelMain(this);

            string strTestKey;

            // At first this flag tells whether a test key exists. In deactivation mode with an
            // installed licence key, the validation call overwrites it through its out value, so
            // the test option then follows whether the installed licence is a test licence.
            bool bTestKeyAdded = Utility.GetTestKey(m_nCzechProdID, out strTestKey);

            string strLicKey;


            if (!bActivationMode && Utility.GetLicKey(m_nCzechProdID, out strLicKey))
            {

                Utility.IsValidActivationKey(strLicKey, m_nCzechProdID, m_nVerNum, true, out bTestKeyAdded, false);

                // When the installed licence is a test licence, only the test route stays usable
                // for deactivation.
                m_frmPanelMain.rbMail.Enabled = !bTestKeyAdded;

                m_frmPanelMain.rbPhone.Enabled = !bTestKeyAdded;

                m_frmPanelMain.rbInternet.Enabled = !bTestKeyAdded;

            }

            m_frmPanelMain.rbTest.Enabled = bTestKeyAdded;

            m_frmPanelMain.rbTest.Checked = bTestKeyAdded;

            m_frmPanelMain.rbInternet.Visible = m_bAllowInet;
            m_frmPanelMain.rbTest.Visible = m_bAllowTest;

            // Without a test key, internet is preselected, or telephone when the settings disallow
            // internet.
            if (!bTestKeyAdded)
            {

                m_frmPanelMain.rbInternet.Checked = m_bAllowInet;

                m_frmPanelMain.rbPhone.Checked = !m_bAllowInet;

            }

            int nTestDays = 0;

            if (bTestKeyAdded)
            {

                // The day count shown in the test option's label comes only from the decoded test
                // key.
                CTestKey enTestKey = new CTestKey();

                enTestKey.Decode(strTestKey);

                nTestDays = enTestKey.TestDays;

            }

            // With no test days left, the test option is hidden and internet becomes the
            // default choice, or telephone where internet is switched off.
            if (nTestDays <= 0)
            {

                m_frmPanelMain.rbTest.Visible = false;

                m_frmPanelMain.rbInternet.Checked = m_bAllowInet;

                m_frmPanelMain.rbPhone.Checked = !m_bAllowInet;

            }
            // The label is formatted even when the option is hidden, for example with 0 days.
            m_frmPanelMain.rbTest.Text = String.Format(Constants.GUI_TEXTs.TESTACTIVATION_PERIOD, nTestDays);

            this.Controls.Add(m_frmPanelMain.pnlMain);


            m_frmPanelInet = new frmPanelInet(this);

            this.Controls.Add(m_frmPanelInet.pnlInet);



            m_frmPanelProxy = new frmPanelProxy(this);

            this.Controls.Add(m_frmPanelProxy.pnlProxy);



            m_frmPanelMail = new frmPanelMail(this);

            this.Controls.Add(m_frmPanelMail.pnlMail);



            m_frmPanelPhone = new frmPanelPhone(this);

            this.Controls.Add(m_frmPanelPhone.pnlPhone);



            m_frmPanelActivation = new frmPanelActivation(this);

            this.Controls.Add(m_frmPanelActivation.pnlActivation);



            m_frmPanelFinish = new frmPanelFinish(this);

            this.Controls.Add(m_frmPanelFinish.pnlFinish);



            m_frmPanelConfirm = new frmPanelConfirm(this);

            this.Controls.Add(m_frmPanelConfirm.pnlConfirm);

            // All eight panels share one 432 by 264 rectangle to the right of the side picture,
            // starting at its top. Showing one panel and hiding the rest swaps pages in place.
            int nTop = pictureBox1.Top;
            m_frmPanelMain.pnlMain.SetBounds(112, nTop, 432, 264);
            m_frmPanelInet.pnlInet.SetBounds(112, nTop, 432, 264);
            m_frmPanelProxy.pnlProxy.SetBounds(112, nTop, 432, 264);
            m_frmPanelMail.pnlMail.SetBounds(112, nTop, 432, 264);
            m_frmPanelPhone.pnlPhone.SetBounds(112, nTop, 432, 264);
            m_frmPanelActivation.pnlActivation.SetBounds(112, nTop, 432, 264);
            m_frmPanelFinish.pnlFinish.SetBounds(112, nTop, 432, 264);
            m_frmPanelConfirm.pnlConfirm.SetBounds(112, nTop, 432, 264);

            // Only the main panel stays visible at start.
            m_frmPanelInet.pnlInet.Hide();

            m_frmPanelProxy.pnlProxy.Hide();

            m_frmPanelMail.pnlMail.Hide();

            m_frmPanelPhone.pnlPhone.Hide();

            m_frmPanelActivation.pnlActivation.Hide();

            m_frmPanelFinish.pnlFinish.Hide();

            m_frmPanelConfirm.pnlConfirm.Hide();

        }

		/// <summary>

		/// Die verwendeten Ressourcen bereinigen.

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



		#region Vom Windows Form-Designer generierter Code

		/// <summary>

		/// Erforderliche Methode für die Designerunterstützung.

		/// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.

		/// </summary>

		private void InitializeComponent()

		{

			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmMainForm));

			this.pnlHeader = new System.Windows.Forms.Panel();

			this.lblHead2 = new System.Windows.Forms.Label();

			this.lblHead1 = new System.Windows.Forms.Label();

			this.pictureBox1 = new System.Windows.Forms.PictureBox();

			this.BtBack = new System.Windows.Forms.Button();

			this.BtNext = new System.Windows.Forms.Button();

			this.BtClose = new System.Windows.Forms.Button();

			this.pnlHeader.SuspendLayout();

			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();

			this.SuspendLayout();

			// 

			// pnlHeader

			// 

			this.pnlHeader.BackColor = System.Drawing.SystemColors.ControlLightLight;

			this.pnlHeader.Controls.Add(this.lblHead2);

			this.pnlHeader.Controls.Add(this.lblHead1);

			this.pnlHeader.Location = new System.Drawing.Point(0, 0);

			this.pnlHeader.Name = "pnlHeader";

			this.pnlHeader.Size = new System.Drawing.Size(552, 73);

			this.pnlHeader.TabIndex = 0;

			// 

			// lblHead2

			// 

			this.lblHead2.ImeMode = System.Windows.Forms.ImeMode.NoControl;

			this.lblHead2.Location = new System.Drawing.Point(8, 51);

			this.lblHead2.Name = "lblHead2";

			this.lblHead2.Size = new System.Drawing.Size(528, 16);

			this.lblHead2.TabIndex = 1;

			this.lblHead2.Text = "The assistant provides user during process of activation";

			// 

			// lblHead1

			// 

			this.lblHead1.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.25F, System.Drawing.FontStyle.Bold);

			this.lblHead1.ImeMode = System.Windows.Forms.ImeMode.NoControl;

			this.lblHead1.Location = new System.Drawing.Point(8, 6);

			this.lblHead1.Name = "lblHead1";

			this.lblHead1.Size = new System.Drawing.Size(536, 45);

			this.lblHead1.TabIndex = 0;

			this.lblHead1.Text = "Welcome to the assistant for activation of application \\\"{0}\\\"";

			// 

			// pictureBox1

			// 

			this.pictureBox1.BackColor = System.Drawing.SystemColors.ActiveCaption;

			this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));

			this.pictureBox1.ImeMode = System.Windows.Forms.ImeMode.NoControl;

			this.pictureBox1.Location = new System.Drawing.Point(0, 73);

			this.pictureBox1.Name = "pictureBox1";

			this.pictureBox1.Size = new System.Drawing.Size(106, 274);

			this.pictureBox1.TabIndex = 1;

			this.pictureBox1.TabStop = false;

			// 

			// BtBack

			// 

			this.BtBack.Enabled = false;

			this.BtBack.ImeMode = System.Windows.Forms.ImeMode.NoControl;

			this.BtBack.Location = new System.Drawing.Point(144, 353);

			this.BtBack.Name = "BtBack";

			this.BtBack.Size = new System.Drawing.Size(75, 23);

			this.BtBack.TabIndex = 2;

			this.BtBack.Text = "&Pøedchozí";

			this.BtBack.Click += new System.EventHandler(this.BtBack_Click);

			// 

			// BtNext

			// 

			this.BtNext.ImeMode = System.Windows.Forms.ImeMode.NoControl;

			this.BtNext.Location = new System.Drawing.Point(224, 353);

			this.BtNext.Name = "BtNext";

			this.BtNext.Size = new System.Drawing.Size(75, 23);

			this.BtNext.TabIndex = 3;

			this.BtNext.Text = "&Následující";

			this.BtNext.Click += new System.EventHandler(this.BtNext_Click);

			// 

			// BtClose

			// 

			this.BtClose.ImeMode = System.Windows.Forms.ImeMode.NoControl;

			this.BtClose.Location = new System.Drawing.Point(464, 353);

			this.BtClose.Name = "BtClose";

			this.BtClose.Size = new System.Drawing.Size(75, 23);

			this.BtClose.TabIndex = 4;

			this.BtClose.Text = "&Storno";

			this.BtClose.Click += new System.EventHandler(this.BtClose_Click);

			// 

			// frmMainForm

			// 

			this.AcceptButton = this.BtNext;

			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);

			this.ClientSize = new System.Drawing.Size(554, 383);

			this.ControlBox = false;

			this.Controls.Add(this.BtClose);

			this.Controls.Add(this.BtNext);

			this.Controls.Add(this.BtBack);

			this.Controls.Add(this.pictureBox1);

			this.Controls.Add(this.pnlHeader);

			this.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));

			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;

			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));

			this.MaximizeBox = false;

			this.Name = "frmMainForm";

			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;

			this.Load += new System.EventHandler(this.frmMainForm_Load);

			this.pnlHeader.ResumeLayout(false);

			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();

			this.ResumeLayout(false);



		}

		#endregion



		/// <summary>
		/// Any exception from a page step, such as a registry or web-service error, is shown, and
		/// then the form is asked to close. The wait cursor is reset in every case.
		/// </summary>
		private void BtNext_Click(object sender, System.EventArgs e)

		{

			try

			{

				this.Cursor = Cursors.WaitCursor;

				BtNext_ClickAux(sender, e);

			}

			catch (Exception ex)

			{

				Utility.ShowException(ex,m_bActivationMode);

				this.Close();

			}

			finally

			{

				this.Cursor = Cursors.Default;

			}

		}
        
		/// <summary>
		/// Moves the wizard one step on from nPageIndex. In deactivation mode, telephone and mail
		/// pass through a confirmation page first. A page switch happens only when its step
		/// succeeds, so a failed key check or web call leaves the user on the same page. After the
		/// switch, Back is enabled except on the main and finish pages, and in deactivation also on
		/// the telephone and mail pages.
		/// </summary>
		private void BtNext_ClickAux(object sender, System.EventArgs e)
		{

			switch (nPageIndex)

			{

				case PageIndex.Main:

					SetnRbCheck();

					bool bTestMode = (nRbCheck == 4);



					// CheckInput receives flags for test mode and internet mode. If it rejects the
					// input, nothing changes and the main page stays.
					if (m_frmPanelMain.CheckInput(bTestMode, (nRbCheck == 1)))

					{

						// The registration key is built before any route page is shown, so the
						// following pages and later CheckActivationKey can use m_RegistrationKey.
						GetRegistrationKey(bTestMode);

						m_frmPanelMain.pnlMain.Hide();

						switch(nRbCheck)

						{
                            case 1:

								m_frmPanelInet.DisplayPanel();
								
								this.nPageIndex = PageIndex.Inet;

								break;



							case 2:

								if (ActivationMode)

								{

									m_frmPanelPhone.DisplayPanel();

									this.nPageIndex = PageIndex.Phone;

								}

								else

								{

									m_frmPanelConfirm.DisplayPanel(PageIndex.Phone);

									this.nPageIndex = PageIndex.ConfirmPhone;

								}

								break;



							case 3:

								if (ActivationMode)

								{

									m_frmPanelMail.DisplayPanel();

									this.nPageIndex = PageIndex.Mail;

								}

								else

								{

									m_frmPanelConfirm.DisplayPanel(PageIndex.Mail);

									this.nPageIndex = PageIndex.ConfirmMail;

								}

								break;



							case 4:

								if (ActivationMode)

								{

									string strExistingVersionKey;

                                    // Test activation with a licence already installed: an invalid
                                    // licence ends the wizard with IsActivated false.
                                    bool bVersionFound = Utility.GetLicKey(m_nCzechProdID, out strExistingVersionKey);

									if (bVersionFound)
									{

										bool bKeyDemo;

                                        bool bOk = Utility.IsValidActivationKey(strExistingVersionKey, m_nCzechProdID, m_nVerNum, false, out bKeyDemo);

										if (!bOk)
										{

											m_bActivated = false;

											// Exit application

											Quit();

											break;

										}

									}

									else

									{

										// Check, whether this install dir has expired

										DateTime lastStart, today;
                                        // Without a licence, the dates recorded for this product
                                        // are read. If the current date is later than the stored
                                        // one, the expiry is reported and the wizard quits.
                                        Utility.CheckLastStartRead(m_nCzechProdID, out lastStart, out today);

										if (DateTime.Today > today)
										{

											Utility.ShowInvalidLicence(Constants.GUI_TEXTs.LICENCE_EXPIRED + today.ToShortDateString());

											m_bActivated = false;

											// Exit application

											Quit();

											break;

										}

									}



									m_frmPanelFinish.DisplayPanel();

									this.nPageIndex = PageIndex.InetFinish;

									BtNext.Text = Constants.GUI_TEXTs.BTN_FINISH;

									BtClose.Visible = false;



									// Set before the licence store is touched; only the
									// missing-test-key branch below sets it back to false.
									m_bActivated = true;



									// In a TimeSplit activation no registration key may be 

									// written to win.ini afterwards. The already existing key must

									// be used!!!

									string strKey;
                                    // An installed licence key is left untouched. Otherwise an
                                    // existing test licence key is reused, and failing that, a
                                    // test key is turned into a new test licence.
                                    if (!Utility.GetLicKey(m_nCzechProdID, out strKey))
                                    {

										string strTestKey;
                                        if (Utility.GetTestLicKey(m_nCzechProdID, out strTestKey))
                                        {

											// Test licence already exists								

                                            Utility.WriteLicKey(m_nCzechProdID,strTestKey);

										}

                                        else if (Utility.GetTestKey(m_nCzechProdID, out strTestKey))
                                        {

											// Activate Testkey

											CTestKey enTestKey = new CTestKey();

											enTestKey.Decode(strTestKey);



											// The licence end is the current moment plus the test
											// days; with TestDays 30 it lies 30 days from now at
											// the same time of day.
											DateTime actDate = DateTime.Now;

											actDate = actDate.AddDays(enTestKey.TestDays);



											// The new activation key is built from the test key's
											// product id and version fields, this machine's
											// hardware id and the computed end date. It is stored
											// as both the licence key and the test licence key, so
											// a later test activation takes the reuse branch
											// above.
											CActivKey enAct = new CActivKey(enTestKey.Product_ID, Utility.GetActHWId(), 1, actDate, false, enTestKey.VerNum, enTestKey.VerChar, 1);

											string strTestLicKey = enAct.Encode();

                                            Utility.WriteLicKey(m_nCzechProdID, strTestLicKey);

                                            Utility.WriteTestLicKey(m_nCzechProdID, strTestLicKey);


										}

										else

										{

											Utility.ShowError(Constants.GUI_TEXTs.NOT_A_TEST_VERSION, true);

											m_bActivated = false;

										}

									}

								}

								else

								{

									// Deactivationmode

									m_bDeactivated = false;



									// Deactivating by the test route needs no server. The finish
									// page is shown, then the local licence key is deleted, and
									// m_bDeactivated turns true only if the deletion does not
									// throw.
									m_frmPanelFinish.DisplayPanel();

									this.nPageIndex = PageIndex.InetFinish;

									BtNext.Text = Constants.GUI_TEXTs.BTN_FINISH;

									BtClose.Visible = false;



									try

									{

                                        Utility.DeleteLicKey(m_nCzechProdID);

										m_bDeactivated = true;

									}

									catch (Exception)

									{
                                        Utility.ShowError(Constants.GUI_TEXTs.LICENCE_TO_DELETE_IS_MISSING, true);

									}

								}





								break;



						}

					}

					break;



				case PageIndex.ConfirmPhone:

					// Once past the confirmation page, Cancel is hidden.
					m_frmPanelPhone.DisplayPanel();

					this.nPageIndex = PageIndex.Phone;

					BtClose.Visible = false;

					break;



				case PageIndex.ConfirmMail:

					m_frmPanelMail.DisplayPanel();

					this.nPageIndex = PageIndex.Mail;

					BtClose.Visible = false;

					break;



				// The internet page either goes on to the proxy page or calls the web service
				// directly, depending on whether a proxy is used.
				case PageIndex.Inet:

					#region Inet pressed

					// Branches on the field m_bUseProxy, which the proxy box keeps equal to the saved UseProxy
					// setting that WebServiceManager reads.
					if (m_bUseProxy)

					{

						m_frmPanelInet.pnlInet.Hide();

						m_frmPanelProxy.DisplayPanel();

						this.nPageIndex = PageIndex.Proxy;

					}

					else if (ActivationMode)

					{

						// CALL WEB SERVICE. IsActivated == true if acivation was successfull

						// do not display finish-panel if activation is not done



						CallActivationWebService();



						// IsActivated is read after the call. On failure the internet page stays,
						// so the user can try again or go back.
						if (IsActivated)

						{

							m_frmPanelInet.pnlInet.Hide();



							m_frmPanelFinish.DisplayPanel();



							this.nPageIndex = PageIndex.InetFinish;



							BtNext.Text = Constants.GUI_TEXTs.BTN_FINISH;

							BtClose.Visible = false;

						}

					}

					else

					{

						CallDeactivationWebService();



						if (IsDeactivated)

						{

							m_frmPanelInet.pnlInet.Hide();



							m_frmPanelFinish.DisplayPanel();



							this.nPageIndex = PageIndex.InetFinish;



							BtNext.Text = Constants.GUI_TEXTs.BTN_FINISH;

							BtClose.Visible = false;

						}

					}

					break;

					#endregion



				case PageIndex.Proxy:

					#region Proxy pressed

					// This form is passed to WebServiceManager, which can read the proxy values
					// through the proxy properties above.
					if (ActivationMode)

					{

						// CALL WEB SERVICE. IsActivated == true if acivation was successfull

						// do not display finish-panel if activation is not done



						CallActivationWebService();



						if (IsActivated)

						{

							m_frmPanelProxy.pnlProxy.Hide();



							m_frmPanelFinish.DisplayPanel();



							this.nPageIndex = PageIndex.InetFinish;



							BtNext.Text = Constants.GUI_TEXTs.BTN_FINISH;

							BtClose.Visible = false;

						}

					}

					else

					{

						CallDeactivationWebService();



						if (IsDeactivated)

						{

							m_frmPanelProxy.pnlProxy.Hide();



							m_frmPanelFinish.DisplayPanel();



							this.nPageIndex = PageIndex.InetFinish;



							BtNext.Text = Constants.GUI_TEXTs.BTN_FINISH;

							BtClose.Visible = false;

						}

					}

					break;

					#endregion



				case PageIndex.Phone:

					#region Phone pressed

					// Deactivation by telephone ends here with the finish page; activation goes on
					// to the key entry page.
					m_frmPanelPhone.pnlPhone.Hide();



					if (ActivationMode)

					{

						m_frmPanelActivation.DisplayPanel();



						this.nPageIndex = PageIndex.PhoneActivation;

					}

					else

					{

						m_frmPanelFinish.DisplayPanel();



						this.nPageIndex = PageIndex.PhoneFinish;



						BtNext.Text = Constants.GUI_TEXTs.BTN_FINISH;

						BtClose.Visible = false;

					}

					break;

					#endregion



				case PageIndex.Mail:

					#region Mail pressed

					m_frmPanelMail.pnlMail.Hide();



					if (ActivationMode)

					{

						m_frmPanelActivation.DisplayPanel();



						this.nPageIndex = PageIndex.MailActivation;

					}

					else

					{

						m_frmPanelFinish.DisplayPanel();



						this.nPageIndex = PageIndex.MailFinish;



						BtNext.Text = Constants.GUI_TEXTs.BTN_FINISH;

						BtClose.Visible = false;

					}

					break;

					#endregion



				case PageIndex.PhoneActivation:

					// CheckActivationKey sets IsActivated and shows an error itself when the typed
					// key is rejected.
					CheckActivationKey();



					if (IsActivated)

					{

						m_frmPanelActivation.pnlActivation.Hide();



						m_frmPanelFinish.DisplayPanel();



						this.nPageIndex = PageIndex.PhoneFinish;



						BtNext.Text = Constants.GUI_TEXTs.BTN_FINISH;

						BtClose.Visible = false;

					}

					break;



				case PageIndex.MailActivation:

					CheckActivationKey();



					if (IsActivated)

					{

						m_frmPanelActivation.pnlActivation.Hide();



						m_frmPanelFinish.DisplayPanel();



						this.nPageIndex = PageIndex.MailFinish;



						BtNext.Text = Constants.GUI_TEXTs.BTN_FINISH;

						BtClose.Visible = false;

					}

					break;



				// Next on any finish page closes the wizard through Quit.
				case PageIndex.PhoneFinish:

				case PageIndex.MailFinish:

				case PageIndex.InetFinish:

					Quit();

					break;



			}



			// Back button rule applied after every Next step, whichever branch ran.
			if (nPageIndex == PageIndex.Main ||

				nPageIndex == PageIndex.PhoneFinish || 

				nPageIndex == PageIndex.MailFinish ||
				nPageIndex == PageIndex.InetFinish)
			{

				BtBack.Enabled = false;

			}

			else

			{

				BtBack.Enabled = true;

			}



			// What about deactivation?

			if (!ActivationMode)

			{

				// In deactivationmode only 2 main pages are deactivatable

				if (nPageIndex == PageIndex.Phone ||

					nPageIndex == PageIndex.Mail)

				{

					BtBack.Enabled = false;

				}

			}

		}



		/// <summary>
		/// Same error handling as Next, but without the wait cursor.
		/// </summary>
		private void BtBack_Click(object sender, System.EventArgs e)

		{

			try

			{

				BtBack_ClickAux(sender, e);

			}

			catch (Exception ex)

			{

				Utility.ShowException(ex, m_bActivationMode);

				this.Close();

			}

		}


		/// <summary>
		/// Steps back one page, mirroring the Next routes. Route and confirmation pages return to
		/// the main page, proxy returns to internet, and key entry returns to its telephone or mail
		/// page.
		/// </summary>
		private void BtBack_ClickAux(object sender, System.EventArgs e)
		{

			switch (nPageIndex)

			{
				#region Inet pressed
				case PageIndex.Inet:
                    {
                        m_frmPanelInet.pnlInet.Hide();
                        m_frmPanelMain.pnlMain.Show();
                        m_frmPanelMain.pnlMain.Focus();
                        BtBack.Enabled = false;
                        this.nPageIndex = PageIndex.Main;
                        break;
                    }
				#endregion

				#region Proxy pressed
				case PageIndex.Proxy:
					m_frmPanelProxy.pnlProxy.Hide();

					m_frmPanelInet.pnlInet.Show();

					m_frmPanelInet.pnlInet.Focus();



					// Back stays enabled because the internet page can still return to the main
					// page.
					BtBack.Enabled = true;



					this.nPageIndex = PageIndex.Inet;

					break;

				#endregion



				#region ConfirmPhone, ConfirmMail pressed
				case PageIndex.ConfirmPhone:
				case PageIndex.ConfirmMail:
					m_frmPanelConfirm.pnlConfirm.Hide();

					m_frmPanelMain.pnlMain.Show();

					m_frmPanelMain.pnlMain.Focus();



					BtBack.Enabled = false;



					this.nPageIndex = PageIndex.Main;

					break;

				#endregion



				#region Phone pressed
				case PageIndex.Phone:
					m_frmPanelPhone.pnlPhone.Hide();

					m_frmPanelMain.pnlMain.Show();

					m_frmPanelMain.pnlMain.Focus();



					BtBack.Enabled = false;



					this.nPageIndex = PageIndex.Main;

					break;

				#endregion



				#region Mail pressed
				case PageIndex.Mail:
					m_frmPanelMail.pnlMail.Hide();

					m_frmPanelMain.pnlMain.Show();

					m_frmPanelMain.pnlMain.Focus();



					BtBack.Enabled = false;



					this.nPageIndex = PageIndex.Main;

					break;

				#endregion



				#region PhoneActivation pressed
				case PageIndex.PhoneActivation:
					m_frmPanelActivation.pnlActivation.Hide();

					m_frmPanelPhone.pnlPhone.Show();

					m_frmPanelPhone.pnlPhone.Focus();



					this.nPageIndex = PageIndex.Phone;

					break;

				#endregion



				#region MailActivation pressed
				case PageIndex.MailActivation:
					m_frmPanelActivation.pnlActivation.Hide();

					m_frmPanelMail.pnlMail.Show();

					m_frmPanelMail.pnlMail.Focus();



					this.nPageIndex = PageIndex.Mail;

					break;

				#endregion



				#region PhoneFinish
				// Restores the forward text and the Cancel button, and sets the page index back to
				// the key entry step.
				case PageIndex.PhoneFinish:
					m_frmPanelFinish.pnlFinish.Hide();

					m_frmPanelFinish.DisplayPanel();



					BtNext.Text = Constants.GUI_TEXTs.BTN_FWD;

					BtClose.Visible = true;



					this.nPageIndex = PageIndex.PhoneActivation;

					break;

				#endregion



				#region MailFinish pressed, InetFinish pressed
				case PageIndex.MailFinish:
					m_frmPanelFinish.pnlFinish.Hide();

					m_frmPanelFinish.DisplayPanel();



					BtNext.Text = Constants.GUI_TEXTs.BTN_FWD;

					BtClose.Visible = true;



					this.nPageIndex = PageIndex.MailActivation;

					break;

				case PageIndex.InetFinish:
					break;

				#endregion



			}

		}



		/// <summary>
		/// Cancel first stores the registration key when m_bWriteMailRegKeyToRegistry asks for it,
		/// then closes through Quit.
		/// </summary>
		private void BtClose_Click(object sender, System.EventArgs e)

		{

			WriteMailRegKeyToRegistry();

			Quit();

		}



		/// <summary>
		/// Sets m_bCanClose, so WndProc lets the following WM_CLOSE through.
		/// </summary>
		private void Quit()

		{

			m_bCanClose = true;

			this.Close();

		}

		private void frmMainForm_Load(object sender, System.EventArgs e)

		{

            // Settings are read again, so a Lang entry can reload the texts before the caption,
            // headers and button labels are taken from Constants.GUI_TEXTs.
            ReadSettingsFile();



            if (ActivationMode)

            {

                this.Text = String.Format(Constants.GUI_TEXTs.MAINFORM_CAPTION, m_ProductInfoName, m_ProductInfoVersion);

                lblHead1.Text = String.Format(Constants.GUI_TEXTs.MAINFORM_HEAD1, m_ProductInfoName);

                lblHead2.Text = Constants.GUI_TEXTs.MAINFORM_HEAD2;

            }

            else

            {

                this.Text = String.Format(Constants.GUI_TEXTs.MAINFORM_CAPTION_DEA, m_ProductInfoName, m_ProductInfoVersion);

                lblHead1.Text = String.Format(Constants.GUI_TEXTs.MAINFORM_HEAD1_DEA, m_ProductInfoName);

                lblHead2.Text = Constants.GUI_TEXTs.MAINFORM_HEAD2_DEA;

            }



            BtNext.Text = Constants.GUI_TEXTs.BTN_FWD;

            BtBack.Text = Constants.GUI_TEXTs.BTN_BCK;

            BtClose.Text = Constants.GUI_TEXTs.BTN_CNC;
		}

		/// <summary>
		/// Builds the registration key for the activation routes; deactivation clears it instead.
		/// The key encodes customer id, product id, hardware id, licence count and a date: the
		/// current moment, or 30 days later in test mode. The encoded string gets hyphens for
		/// display.
		/// </summary>
		private void GetRegistrationKey(bool bTestMode)

		{

			if (!ActivationMode)

			{

				// No registration key needed for Deactivation

				m_RegistrationKey = "";

				return;

			}



			int nLicCnt = m_nLicencesCnt;



			DateTime licEnd =DateTime.Now;

			if (bTestMode)

			{

				licEnd = licEnd.AddDays(30);

			}



			CRegKey enRegKey = new CRegKey(m_CustomerId, m_nCzechProdID, Utility.GetActHWId(),nLicCnt, licEnd, 100,'R');				

            string strRegKeyUnformated = enRegKey.Encode();
            m_RegistrationKey = Utility.InsertHyphens(strRegKeyUnformated);

		}



		/// <summary>
		/// Validates the key typed on the activation page after stripping hyphens and outer spaces.
		/// A first validation, which ignores the last activation date, triggers CheckLastStartInit.
		/// Then only keys of length 15 or 20 are validated again with that date, and their time
		/// must match the registration key. Success stores the check date and licence key; every
		/// other path ends with IsActivated false and an error message.
		/// </summary>
		private void CheckActivationKey()

		{

			m_bActivated = false;

			bool bTestKey;

			string strActivationKey = m_frmPanelActivation.txtActivActivKey.Text;
			strActivationKey = Utility.RemoveHyphens(strActivationKey).Trim();


			if (Utility.IsValidActivationKey(strActivationKey, m_nCzechProdID, m_nVerNum, true, out bTestKey,
				true/*ignore lastActivationDate*/))

			{

				// Runs before the full check below, which does not ignore the last activation
				// date.
				Utility.CheckLastStartInit(m_nCzechProdID, strActivationKey);

			}



			// Check if lastAct and actDate of reg. and activation key match

			// 15 und 20 sind sprachspeziffisch, damit bei diesen generierten Schlüsseln

			if(strActivationKey.Length==15 || strActivationKey.Length==20)

				if (Utility.IsValidActivationKey(strActivationKey, m_nCzechProdID, m_nVerNum, true, out bTestKey, false) &&

					DatesMatch(m_RegistrationKey, strActivationKey))

				{

					m_bActivated = true;

					Utility.WriteLastContinousCheckDate(m_nCzechProdID, DateTime.Now);

                    Utility.WriteLicKey(m_nCzechProdID,strActivationKey);

					return;

				}



			m_bActivated = false;

			Utility.ShowError(Constants.GUI_TEXTs.ACTIVATION_KEY_INVALID, ActivationMode);

		}



		/// <summary>
		/// Compares only hour and minute of the two decoded licence dates. A registration key
		/// stamped 14:05 matches an activation key stamped 14:05 on any day, but not one stamped
		/// 14:06.
		/// </summary>
		private bool DatesMatch(string regKey, string activKey)

		{

			CRegKey enRegKey = new CRegKey();

			enRegKey.Decode(Utility.RemoveHyphens(regKey));

			DateTime regDate = enRegKey.LicenceDate;



			CActivKey enActKey = new CActivKey();

			enActKey.Decode(Utility.RemoveHyphens(activKey));

			DateTime actDate = enActKey.LicenceDate;



			if ((regDate.Hour == actDate.Hour) && (regDate.Minute == actDate.Minute))

				return true;

			else

				return false;

		}



		/// <summary>
		/// The wait cursor is restored even if WebServiceManager throws; the exception then reaches
		/// BtNext_Click.
		/// </summary>
		private void CallActivationWebService()
		{

			try

			{

				this.Cursor = Cursors.WaitCursor;



				WebServiceManager webService = new WebServiceManager();

				webService.CallActivationWebServiceAux(this);

			}

			finally

			{

				this.Cursor = Cursors.Default;

			}

		}



		private void CallDeactivationWebService()

		{

			try

			{

				this.Cursor = Cursors.WaitCursor;



				WebServiceManager webService = new WebServiceManager();



				webService.CallDeactivationWebServiceAux(this);

			}

			finally

			{

				this.Cursor = Cursors.Default;

			}

		}



		/// <summary>
		/// Deletes the product's licence key and then marks the form as deactivated; if the
		/// deletion throws, the flag stays unchanged.
		/// </summary>
		public void DeleteLickeyFromregistry()

		{

            Utility.DeleteLicKey(m_nCzechProdID);


			m_bDeactivated = true;

		}



		/// <summary>
		/// Drops WM_CLOSE until m_bCanClose is set, so closing from outside the wizard's own
		/// buttons does nothing. ControlBox is already switched off in InitializeComponent.
		/// </summary>
		protected override void WndProc(ref Message m) 

		{

			if ((m.Msg == Msg.WM_CLOSE) && (!m_bCanClose))

			{

				// IGNORE messages

			}

			else

			{

				base.WndProc(ref m);

			}

		}

		/// <summary>
		/// Finds the path of the XML settings file in the registry and loads operator contacts and
		/// feature switches from it. Up to five registry keys are tried in order, and cases 1 and 3
		/// extend the key built by cases 0 and 2. Reading stops at the first non-null value, even
		/// an empty one, because later passes read only while strXML is null.
		/// </summary>
		private void ReadSettingsFile()

		{
            string strXML = null;

            String strWinRegKey = null;

            for (int i = 0; i < 5 && (strXML == null || strXML == ""); i++)
            {

                if (strXML == null)
                {

                    switch (i)
                    {

                        case 0:
                            strWinRegKey = Path.Combine(Constants.WINREGPATH_DATEVEG, Constants.WINREGPATH_COMPONENTS);
                            strWinRegKey = Path.Combine(strWinRegKey, Constants.COMPONENTNAME);
                            strWinRegKey = Path.Combine(strWinRegKey, Constants.WINREGPATH_VERSIONS);
                            strWinRegKey = Path.Combine(strWinRegKey, Constants.COMPVERSION);
                            break;

                        case 1:
                            strWinRegKey = Path.Combine(strWinRegKey, Constants.WINREGPATH_ADDITIONALINFOS);
                            break;

                        case 2:
                            strWinRegKey = Path.Combine(Constants.WINREGPATH_DATEVEG, Constants.WINREGPATH_COMPONENTS);
                            strWinRegKey = Path.Combine(strWinRegKey, Constants.COMPONENTNAME);
                            break;

                        case 3:
                            strWinRegKey = Path.Combine(strWinRegKey, Constants.WINREGPATH_ADDITIONALINFOS);
                            break;

                        case 4:
                            strWinRegKey = Constants.WINREGPATH_LICADDITIONALINFOS;
                            break;
                    }
                    strXML = Utility.ReadStringFromWinReg(strWinRegKey, Constants.WINREG_LICPARAMFILE);

                }

            }



			// Only when all five keys give nothing is a separate key under the WINREGPATH_TORDEREL
			// path tried; if that also gives nothing, the defaults are kept.
			if (strXML == null)

			{
                strWinRegKey = Path.Combine(Constants.WINREGPATH_TORDEREL, Constants.WINREG_LICENCE_INFO_CZ);
                strXML = Utility.ReadStringFromWinReg(strWinRegKey, Constants.WINREG_SETTINGSFILE);

				if (strXML == null)
					return;
			}



			XmlTextReader r = null;

			// Any failure, such as an empty or missing path or malformed XML, ends in the catch
			// block with the defaults or the values read so far kept.
			try

			{

				r = new XmlTextReader(strXML);

				// External resources such as DTDs are not resolved while the file is read.
				r.XmlResolver = null;



				while (r.Read())

				{

					// Every element except the root Settings is matched by name, and unknown names
					// are skipped. ReadString takes the element's text and moves the reader past
					// it.
					if (r.NodeType == XmlNodeType.Element &&

						r.Name != "Settings")

					{

						switch (r.Name)

						{

							case "OperatorsPhonenumbers":

								m_OperatorsPhonenumbers = r.ReadString().Trim();

								break;



							case "OperatorsWorktime":

								m_OperatorsWorktime = r.ReadString().Trim();

								break;



							case "OperatorMails":

								m_OperatorMails = r.ReadString().Trim();

								break;



							case "IActiv":

								// Only the exact value 0 turns a feature off; any other value
								// leaves the default of true.
								if (r.ReadString().Trim() == "0")

									m_bAllowInet = false;

								break;



							case "TActiv":

								if (r.ReadString().Trim() == "0")

									m_bAllowTest = false;

								break;



							case "Lang":

								// The language is passed on as a templang entry, then the text
								// constants are rebuilt, so later GUI_TEXTs reads use that
								// language.
								Utility.SetAdditionalInfos("templang=" + r.ReadString().Trim());

								Utility.m_Constants.InitTexts();

								break;

						}

					}

				}
                return;

			}

			catch (Exception)
			{
				// do nothing;
                return;
			}

			finally

			{

				if (r != null)

					r.Close();

			}

		}



		private void WriteMailRegKeyToRegistry()

		{

			if (ActivationMode && m_bWriteMailRegKeyToRegistry) 

			{

				Utility.WriteMailRegKey(m_nCzechProdID, m_RegistrationKey);

			}
		}



		#region IWebServiceActivateDependency members

		/// <summary>
		/// Callback for a failed web call: the message is traced, then shown after the activation
		/// or deactivation prefix.
		/// </summary>
		public void WebServiceExceptionOccured(Exception exception)

		{

			Utility.Trace("frmMainForm.WebServiceExceptionOccured: " + exception.Message);

            string strWsExceptionOccured = exception.Message;
			if (ActivationMode)

			{

                Utility.ShowError(Constants.GUI_TEXTs.ACTIVATION_EXCEPTION + strWsExceptionOccured, ActivationMode);
				

			}

			else

			{

                Utility.ShowError(Constants.GUI_TEXTs.ACTIVATION_EXCEPTION_DEA + strWsExceptionOccured, ActivationMode);

			}

		}



		private PrinoVo.PrinoVoWS.ReturnValueActivationWS _wsReturnValue;



		public PrinoVo.PrinoVoWS.ReturnValueActivationWS WsReturnValue
		{

			get { return _wsReturnValue; }

			set

			{

				Utility.Trace("frmMainForm.WsReturnValue" + System.Enum.GetName(typeof(ReturnValueActivationWS), _wsReturnValue));

				_wsReturnValue = value;

            }

		}
        /// <summary>
        /// Callback for an unwanted result code: the stored WsReturnValue is turned into text by
        /// Utility.RetValueToString and shown after the matching prefix.
        /// </summary>
        public void WebServiceNotOkReturnValue()
        {
            Utility.Trace("frmMainForm.WsReturnValue" + System.Enum.GetName(typeof(ReturnValueActivationWS), _wsReturnValue));

            string strReturnValueToString = Utility.RetValueToString(WsReturnValue);
            if (ActivationMode)
            {

                Utility.ShowError(Constants.GUI_TEXTs.ACTIVATION_EXCEPTION + strReturnValueToString, ActivationMode);


            }

            else
            {

                Utility.ShowError(Constants.GUI_TEXTs.ACTIVATION_EXCEPTION_DEA + strReturnValueToString, ActivationMode);

            }
        }
        #endregion

    }

}
