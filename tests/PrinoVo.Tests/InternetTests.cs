/*
 * Drives the wizard's internet page for activation and deactivation against a local
 * ActivationServer, which refuses each call, or with that server stopped. The constructor starts
 * the server on a free port and Dispose stops it. Each test sets the server URL itself, and one
 * sets it to a host that cannot resolve, so only the proxy route reaches the server. MainPage
 * gives the shared first steps, customer number 12345 and verify key 678, and each test appends
 * the steps of its own path.
 */
using System;
using System.Windows.Forms;
using PrinoVo.Stubs;
using Xunit;

namespace PrinoVo.Tests
{
    /// <summary>
    /// Activation and deactivation via internet, with and without the proxy page, against the
    /// activation server's stand-in (which refuses every call) or no server at all.
    /// </summary>
    public class InternetTests : TestBase, IDisposable
    {
        private readonly int m_nPort = FreePort();
        private readonly ActivationServer m_server;
        private readonly CActivationControll m_activation;

        public InternetTests()
        {
            m_activation = SetUpProduct();
            m_server = new ActivationServer(m_nPort);
            m_server.Start();
        }

        public void Dispose()
        {
            m_server.Stop();
        }

        /// <summary>
        /// A new array is built on each call, so each test gets its own to combine.
        /// </summary>
        private static Ui.Step[] MainPage()
        {
            return new[] { Ui.Type("txtMainCustNum", "12345"), Ui.Type("txtMainVerifyKey", "678"), Ui.Next };
        }

        [Fact]
        public void Activation_ServerRefuses_ShowsItsAnswer_AndStaysOnInternetPage()
        {
            m_activation.SetServerURL("http://127.0.0.1:" + m_nPort + "/PrinoVoWS/ActivationWS.asmx");
            string sCustomer = null, sRegKey = null;
            bool bStayed = false;
            using (Ui ui = new Ui(Ui.Steps(MainPage(),
                Ui.Do("txtRegKey", f => { sCustomer = Ui.Find<Label>(f, "txtCustNum").Text; sRegKey = Ui.Find<Label>(f, "txtRegKey").Text; }),
                Ui.Next, Ui.Message,
                Ui.Do("txtRegKey", f => bStayed = true), Ui.Cancel)))
            {
                Assert.Equal(0UL, m_activation.CheckStartApp(Component, Version, "", FirstCheckNum));
                Assert.Equal(Constants.GUI_TEXTs.ACTIVATION_EXCEPTION + Constants.GUI_TEXTs.CUST_NOTFOUND, ui.Messages[0]);
            }
            Assert.Equal("12345", sCustomer);
            // The registration key shown is four groups of five word characters joined by hyphens,
            // the same form the phone page shows.
            Assert.Matches(@"^\w{5}(-\w{5}){3}$", sRegKey);
            Assert.True(bStayed);
        }

        [Fact]
        public void Activation_NoServer_ShowsTheConnectionError()
        {
            m_server.Stop();
            m_activation.SetServerURL("http://127.0.0.1:" + m_nPort + "/PrinoVoWS/ActivationWS.asmx");
            using (Ui ui = new Ui(Ui.Steps(MainPage(), Ui.Next, Ui.Message, Ui.Cancel)))
            {
                Assert.Equal(0UL, m_activation.CheckStartApp(Component, Version, "", FirstCheckNum));
                // With the server stopped before the call, the message is the exception prefix
                // followed by some connection error text. Only the prefix and the greater length
                // are checked.
                Assert.StartsWith(Constants.GUI_TEXTs.ACTIVATION_EXCEPTION, ui.Messages[0]);
                Assert.True(ui.Messages[0].Length > Constants.GUI_TEXTs.ACTIVATION_EXCEPTION.Length);
            }
        }

        [Fact]
        public void Proxy_PageSavesItsSettings_RefusesNonDigits_AndTheCallGoesThroughIt()
        {
            // Only the proxy, the stand-in, reaches this address. The port is typed after a stray 9,
            // which Delete then takes away.
            m_activation.SetServerURL("http://activation.invalid/PrinoVoWS/ActivationWS.asmx");
            // This builds one key step per port digit, mapping each char to Keys.D0 plus its
            // digit: port 40123 gives D4, D0, D1, D2, D3.
            Ui.Step[] port = Array.ConvertAll(m_nPort.ToString().ToCharArray(), c => Ui.Key("m_tbPort", Keys.D0 + (c - '0'), c));
            // x is refused with INVALID_NUMBERTEXT. A 9, the port digits and Delete follow, and
            // then the field is set to the port outright, so the saved port is exactly m_nPort.
            // The call then goes through the proxy and is refused with CUST_NOTFOUND.
            using (Ui ui = new Ui(Ui.Steps(MainPage(), Ui.Choose("cbProxy"), Ui.Next,
                Ui.Type("m_tbProxy", "127.0.0.1"), Ui.Type("m_tbPort", ""), Ui.Key("m_tbPort", Keys.X, 'x'), Ui.Message,
                Ui.Key("m_tbPort", Keys.D9, '9'), port, Ui.Key("m_tbPort", Keys.Delete, '\0'), Ui.Type("m_tbPort", m_nPort.ToString()),
                Ui.Type("m_tbUser", "proxyuser"), Ui.Type("m_tbPw", "secret"), Ui.Next, Ui.Message, Ui.Cancel)))
            {
                Assert.Equal(0UL, m_activation.CheckStartApp(Component, Version, "", FirstCheckNum));
                Assert.Equal(new[] { Properties.Resources.INVALID_NUMBERTEXT,
                    Constants.GUI_TEXTs.ACTIVATION_EXCEPTION + Constants.GUI_TEXTs.CUST_NOTFOUND }, ui.Messages);
            }

            // Reload rereads the persisted settings, so the second run shows what was saved rather
            // than what stays in memory.
            Properties.Settings.Default.Reload();
            string sHost = null, sPort = null, sUser = null, sPwd = null;
            using (new Ui(Ui.Steps(MainPage(), Ui.Next,
                Ui.Do("m_tbProxy", f =>
                {
                    sHost = Ui.Find<TextBox>(f, "m_tbProxy").Text;
                    sPort = Ui.Find<TextBox>(f, "m_tbPort").Text;
                    sUser = Ui.Find<TextBox>(f, "m_tbUser").Text;
                    sPwd = Ui.Find<TextBox>(f, "m_tbPw").Text;
                }), Ui.Cancel)))
            {
                m_activation.CheckStartApp(Component, Version, "", FirstCheckNum);
            }
            Assert.Equal("127.0.0.1", sHost);
            Assert.Equal(m_nPort.ToString(), sPort);
            Assert.Equal("proxyuser", sUser);
            // Host, port and user come back, but the password is not restored.
            Assert.Equal("", sPwd);
        }

        [Fact]
        public void Deactivation_ServerRefuses_ShowsItsAnswer_AndKeepsTheLicence()
        {
            m_activation.SetServerURL("http://127.0.0.1:" + m_nPort + "/PrinoVoWS/ActivationWS.asmx");
            // The key that RefusedKey builds with nHWAdd of 1 is installed, so ReleaseLicence has
            // a licence to release.
            string sKey = RefusedKey(nHWAdd: 1);
            Utility.WriteLicKey(ProdId, sKey);
            string sInfo = null;
            using (Ui ui = new Ui(Ui.Steps(MainPage(),
                Ui.Do("lblInetInfo1", f => sInfo = Ui.Find<Label>(f, "lblInetInfo1").Text),
                Ui.Next, Ui.Message, Ui.Cancel)))
            {
                Assert.False(m_activation.ReleaseLicence(Component, Version, ""));
                Assert.Equal(Constants.GUI_TEXTs.ACTIVATION_EXCEPTION_DEA + Constants.GUI_TEXTs.CUST_NOTFOUND, ui.Messages[0]);
            }
            // The internet page shows the deactivation text. After the refusal, ReleaseLicence has
            // returned false and the installed key is unchanged.
            Assert.Equal(Constants.GUI_TEXTs.INETPANEL_INFO1_DEA, sInfo);
            string sInstalled;
            Assert.True(Utility.GetLicKey(ProdId, out sInstalled));
            Assert.Equal(sKey, sInstalled);
        }
    }
}
