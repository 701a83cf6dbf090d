/*
 * Checks ContinuousLicenseCheckManager.Check for the product's trial against a local
 * ActivationServer that refuses calls, or with that server stopped. The constructor sets up the
 * product, points its server URL at a free port and starts the server there, and Dispose stops it.
 * A 60-day trial is expected to pass. A 10-day trial leads to a dialog asking for customer number,
 * verify key and proxy, after which Check returns false.
 */
using System;
using System.Windows.Forms;
using PrinoVo.ContinuousLicenseCheck;
using PrinoVo.Stubs;
using Xunit;

namespace PrinoVo.Tests
{
    /// <summary>
    /// The continuous licence check, started where CheckStartApp starts it, for a licence from the
    /// product's trial, against the refusing stand-in or no server.
    /// </summary>
    public class ContinuousCheckTests : TestBase, IDisposable
    {
        /// <summary>
        /// Each test class instance takes its own free port, and both the URL and the server use
        /// it.
        /// </summary>
        private readonly int m_nPort = FreePort();
        private readonly ActivationServer m_server;
        private readonly CActivationControll m_activation;

        public ContinuousCheckTests()
        {
            m_activation = SetUpProduct();
            m_activation.SetServerURL("http://127.0.0.1:" + m_nPort + "/PrinoVoWS/ActivationWS.asmx");
            m_server = new ActivationServer(m_nPort);
            m_server.Start();
        }

        public void Dispose()
        {
            m_server.Stop();
        }

        [Fact]
        public void NotYetDue_AnswersTrueWithoutCallingTheServer()
        {
            ActivateTrial(m_activation, 60);
            // Stopping the server before Check shows that a true result here needs no server call.
            m_server.Stop();
            using (new Ui(5))
            {
                Assert.True(ContinuousLicenseCheckManager.Check(Component));
            }
        }

        [Fact]
        public void Due_SilentCallRefused_RequestDlgAsks_RefusalShownAndFalse()
        {
            ActivateTrial(m_activation, 10);
            // The stored customer id and verify key are expected to reappear in the dialog as
            // 12345 and 678.
            Utility.WriteCustomerId("12345");
            Utility.WriteVerifyKey(678);
            string sCustomer = null, sVerifyKey = null, sFiltered = null, sPort = null;
            bool bProxyPanel = false;
            // The verify key field keeps 12 of the typed 12a34. In the port field, x is refused
            // with INVALID_NUMBERTEXT and 8 is kept. The proxy box is cleared before OK, so the
            // server's refusal, CUST_NOTFOUND, is the second message.
            using (Ui ui = new Ui(
                Ui.Do("txtVerifyKey", f => { sCustomer = Ui.Find<TextBox>(f, "tbCustomerNr").Text; sVerifyKey = Ui.Find<TextBox>(f, "txtVerifyKey").Text; }),
                Ui.Type("txtVerifyKey", "12a34"),
                Ui.Do("txtVerifyKey", f => sFiltered = Ui.Find<TextBox>(f, "txtVerifyKey").Text),
                Ui.Choose("chkUseProxy"),
                Ui.Do("tbPort", f => bProxyPanel = true),
                Ui.Key("tbPort", Keys.X, 'x'), Ui.Message, Ui.Key("tbPort", Keys.D8, '8'),
                Ui.Do("tbPort", f => { sPort = Ui.Find<TextBox>(f, "tbPort").Text; Ui.Find<CheckBox>(f, "chkUseProxy").Checked = false; }),
                Ui.Click("bdnOk"), Ui.Message))
            {
                Assert.False(ContinuousLicenseCheckManager.Check(Component));
                Assert.Equal(new[] { Properties.Resources.INVALID_NUMBERTEXT,
                    Constants.GUI_TEXTs.ACTIVATION_EXCEPTION + Constants.GUI_TEXTs.CUST_NOTFOUND }, ui.Messages);
            }
            Assert.Equal("12345", sCustomer);
            Assert.Equal("678", sVerifyKey);
            Assert.Equal("12", sFiltered);
            Assert.True(bProxyPanel);
            Assert.Equal("8", sPort);
        }

        [Fact]
        public void Due_NoServerAndNoCheckRecorded_RequestDlgAsks_CancelGivesFalse()
        {
            ActivateTrial(m_activation, 10);
            // With no server and no check recorded, cancelling the dialog gives false.
            m_server.Stop();
            using (new Ui(Ui.Click("bdnCancel")))
            {
                Assert.False(ContinuousLicenseCheckManager.Check(Component));
            }
        }
    }
}
