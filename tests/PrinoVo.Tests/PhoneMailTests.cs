/*
 * Covers the telephone and e-mail routes of the wizard for activation and release, and the
 * settings file that hides options and supplies the operators' contacts and the language. It also
 * covers saving and printing the finish page. Each test gets a product from SetUpProduct and its
 * own temporary folder, where WriteSettingsFile writes settings.xml and records its path in the
 * registry under WINREG_SETTINGSFILE. Texts shown by the wizard are compared with the files saved
 * from it and with text pulled from printed PDFs.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;

namespace PrinoVo.Tests
{
    /// <summary>
    /// Activation and deactivation by telephone and e-mail, the settings file and the language,
    /// and the finish page's Save.
    /// </summary>
    public class PhoneMailTests : TestBase
    {
        /// <summary>
        /// The value is shaped like a code, four groups of five letters, but it is refused as an
        /// activation code in the tests below.
        /// </summary>
        private const string WrongCode = "ABCDE-FGHIJ-KLMNO-PQRST";
        private readonly CActivationControll m_activation;
        /// <summary>
        /// A GUID in the folder name keeps each test's files apart.
        /// </summary>
        private readonly string m_sDir = Path.Combine(Path.GetTempPath(), "PrinoVo.Tests.Files." + Guid.NewGuid().ToString("N"));

        public PhoneMailTests()
        {
            m_activation = SetUpProduct();
            Directory.CreateDirectory(m_sDir);
        }

        /// <summary>
        /// The settings file, all on one line, named by SettingsFile under TORDEREL (where the
        /// wizard looks last, also when it is opened for a release).
        /// </summary>
        private void WriteSettingsFile(string sElements)
        {
            // Three operator elements come first and sElements goes before the closing tag, so
            // callers add switches such as IActiv, TActiv or Lang, or nothing.
            string sPath = Path.Combine(m_sDir, "settings.xml");
            File.WriteAllText(sPath, "<Settings><OperatorsPhonenumbers>+49 911 123456</OperatorsPhonenumbers>"
                + "<OperatorsWorktime>8-17</OperatorsWorktime><OperatorMails>activation@example.com</OperatorMails>" + sElements + "</Settings>");
            Registry.LocalMachine.CreateSubKey(@"Software\TORDEREL\LicenceInfos_CZ").SetValue(Constants.WINREG_SETTINGSFILE, sPath);
        }

        private static string Text(Form f, string sControl)
        {
            return Ui.Find<Control>(f, sControl).Text;
        }

        [Fact]
        public void SettingsFile_SwitchesInternetAndTestOff_GivesOperatorsAndLanguage()
        {
            // A parameter string of templang=fr switches the resource culture to fr, even when the
            // wizard is cancelled at once.
            using (new Ui(Ui.Cancel))
            {
                m_activation.CheckStartApp(Component, Version, "templang=fr", FirstCheckNum);
            }
            Assert.Equal("fr", Properties.Resources.Culture.Name);

            // IActiv 0 hides rbInternet and checks rbPhone instead. TActiv 0 keeps rbTest hidden
            // even after InstallTE. Lang de sets the culture, which is checked last.
            WriteSettingsFile("<IActiv>0</IActiv><TActiv>0</TActiv><Lang>de</Lang>");
            bool bInetVisible = true, bPhoneChecked = false, bTestVisible = true;
            string sPhoneInfo = null;
            using (new Ui(
                Ui.Do("rbPhone", f => { bInetVisible = Ui.Find<RadioButton>(f, "rbInternet").Visible; bPhoneChecked = Ui.Find<RadioButton>(f, "rbPhone").Checked; }),
                Ui.Type("txtMainCustNum", "12345"), Ui.Next,
                Ui.Do("lblPhoneInfo1", f => sPhoneInfo = Text(f, "lblPhoneInfo1")), Ui.Cancel))
            {
                Assert.Equal(0UL, m_activation.CheckStartApp(Component, Version, "", FirstCheckNum));
            }
            Assert.False(bInetVisible);
            Assert.True(bPhoneChecked);
            // The phone page text embeds the number and the service time read from the settings
            // file.
            Assert.StartsWith("For activation via telephone call +49 911 123456 (Service time - 8-17).\r\n", sPhoneInfo);

            m_activation.InstallTE(Component, VerNum, 60);
            using (new Ui(Ui.Do("rbPhone", f => bTestVisible = Ui.Find<RadioButton>(f, "rbTest").Visible), Ui.Cancel))
            {
                m_activation.CheckStartApp(Component, Version, "", FirstCheckNum);
            }
            Assert.False(bTestVisible);
            // There are no German resources: the neutral texts stand in.
            Assert.Equal("de", Properties.Resources.Culture.Name);
        }

        [Fact]
        public void Phone_ShowsRegistrationKey_WrongOrEmptyCodeIsRefused()
        {
            string sRegKey = null;
            bool bStayed = false;
            // Three refusals are expected: Next with no code, WrongCode typed into one box, and
            // the same code split over textBox1 to textBox4. After the split entry,
            // txtActivActivKey holds the 20 letters joined without hyphens, ABCDEFGHIJKLMNOPQRST,
            // and the page stays.
            using (Ui ui = new Ui(Ui.Choose("rbPhone"), Ui.Type("txtMainCustNum", "12345"), Ui.Next,
                Ui.Do("txtPhoneRegKey", f => sRegKey = Text(f, "txtPhoneRegKey")), Ui.Next,
                Ui.Next, Ui.Message,
                Ui.Type("txtActivActivKey", WrongCode), Ui.Next, Ui.Message,
                Ui.Type("textBox1", "ABCDE"), Ui.Type("textBox2", "FGHIJ"), Ui.Type("textBox3", "KLMNO"), Ui.Type("textBox4", "PQRST"),
                Ui.Next, Ui.Message,
                Ui.Do("txtActivActivKey", f => bStayed = Text(f, "txtActivActivKey") == "ABCDEFGHIJKLMNOPQRST"), Ui.Cancel))
            {
                Assert.Equal(0UL, m_activation.CheckStartApp(Component, Version, "", FirstCheckNum));
                Assert.Equal(new[] { Constants.GUI_TEXTs.ACTIVATION_KEY_INVALID, Constants.GUI_TEXTs.ACTIVATION_KEY_INVALID,
                    Constants.GUI_TEXTs.ACTIVATION_KEY_INVALID }, ui.Messages);
            }
            Assert.Matches(@"^\w{5}(-\w{5}){3}$", sRegKey);
            Assert.True(bStayed);
        }

        [Fact]
        public void Mail_ShowsMailText_Saves_KeepsRegistrationKeyAfterSendAndCancel()
        {
            WriteSettingsFile("");
            string sSaved = Path.Combine(m_sDir, "mail.txt");
            string sInfo = null, sBody = null;
            Ui.Step[] mainPage = { Ui.Choose("rbMail"), Ui.Type("txtMainCustNum", "12345"), Ui.Next };
            // Save writes the mail body to mail.txt. Send is expected to fail with a message
            // starting with the exception text, and the registration key is kept for a second run.
            using (Ui ui = new Ui(Ui.Steps(mainPage,
                Ui.Do("txtMailBody", f => { sInfo = Text(f, "lblMailInfo1"); sBody = Text(f, "txtMailBody"); }),
                Ui.Click("btnMailSave"), Ui.SaveAs(sSaved),
                Ui.Click("btnMailSend"), Ui.Message, Ui.Cancel)))
            {
                Assert.Equal(0UL, m_activation.CheckStartApp(Component, Version, "", FirstCheckNum));
                Assert.StartsWith(Constants.GUI_TEXTs.ACTIVATION_EXCEPTION, ui.Messages[0]);
            }
            Assert.EndsWith("send it to  activation@example.com:", sInfo);
            string sMailRegKey;
            Assert.True(Utility.GetMailRegKey(ProdId, out sMailRegKey));
            // The body's date is read back from its fifth line after Date:, so the expected text
            // can be rebuilt from MAILBODY with the same values; the last argument is 1.
            Assert.Equal(String.Format(Constants.GUI_TEXTs.MAILBODY, ProductName, "9.02", "12345", SystemInformation.ComputerName,
                sBody.Split('\n')[4].Substring("Date: ".Length).TrimEnd(' ', '\r'), sMailRegKey, 1), sBody);
            Assert.Equal(sBody, File.ReadAllText(sSaved));

            string sBodyAgain = null;
            using (Ui ui = new Ui(Ui.Steps(mainPage,
                Ui.Do("txtMailBody", f => sBodyAgain = Text(f, "txtMailBody")), Ui.Next,
                Ui.Type("txtActivActivKey", WrongCode), Ui.Next, Ui.Message, Ui.Cancel)))
            {
                Assert.Equal(0UL, m_activation.CheckStartApp(Component, Version, "", FirstCheckNum));
                Assert.Equal(Constants.GUI_TEXTs.ACTIVATION_KEY_INVALID, ui.Messages[0]);
            }
            // The second run's body carries the registration key stored by the first.
            Assert.Contains("Registration number: " + sMailRegKey, sBodyAgain);
        }

        [Theory]
        [InlineData("rbPhone", "txtPhoneRegKey")]
        [InlineData("rbMail", "txtMailDeactKey")]
        public void Deactivation_AfterConfirm_ShowsDeactivationCode_AndRemovesLicence(string sOption, string sCodeBox)
        {
            WriteSettingsFile("");
            // The key that RefusedKey builds with nHWAdd of 1 is installed. Both routes confirm,
            // show a deactivation code and pass the finish page, after which no key is installed.
            string sKey = RefusedKey(nHWAdd: 1);
            Utility.WriteLicKey(ProdId, sKey);
            string sConfirm = null, sCode = null, sBody = null;
            using (new Ui(Ui.Choose(sOption), Ui.Type("txtMainCustNum", "12345"), Ui.Next,
                Ui.Do("lblInetInfo2", f => sConfirm = Text(f, "lblInetInfo2")), Ui.Next,
                Ui.Do(sCodeBox, f => { sCode = Text(f, sCodeBox); sBody = Text(f, "txtMailBody"); }), Ui.Next, Ui.Next))
            {
                Assert.True(m_activation.ReleaseLicence(Component, Version, ""));
            }
            // The code shown is GetDeactivationKey of the installed key with hyphens inserted.
            Assert.Equal(Utility.InsertHyphens(CDeactivKey.GetDeactivationKey(sKey)), sCode);
            string sInstalled;
            Assert.False(Utility.GetLicKey(ProdId, out sInstalled));
            // The mail route puts the code into the mail body, and the phone route puts the number
            // and service time into the confirm text.
            if (sOption == "rbMail")
                Assert.Contains("Activation code: " + sCode, sBody);
            else
                Assert.Contains("+49 911 123456 (Service - 8-17)", sConfirm);
        }

        [Fact]
        public void Deactivation_NoLicence_ShowsTheError_AndStaysOnConfirmPage()
        {
            bool bStayed = false;
            using (Ui ui = new Ui(Ui.Choose("rbPhone"), Ui.Type("txtMainCustNum", "12345"), Ui.Next, Ui.Next, Ui.Message,
                Ui.Do("lblInetInfo2", f => bStayed = true), Ui.Cancel))
            {
                // With no licence installed, ReleaseLicence_Internal returns false and shows
                // LICENCE_TO_DELETE_IS_MISSING after the deactivation prefix, and the confirm page
                // stays.
                Assert.False(m_activation.ReleaseLicence_Internal(ProdId));
                Assert.Equal(Constants.GUI_TEXTs.ACTIVATION_EXCEPTION_DEA + Constants.GUI_TEXTs.LICENCE_TO_DELETE_IS_MISSING, ui.Messages[0]);
            }
            Assert.True(bStayed);
        }

        [Fact]
        public void FinishPage_SavesTheSummary()
        {
            string sSaved = Path.Combine(m_sDir, "summary.txt");
            string sSummary = null;
            m_activation.InstallTE(Component, VerNum, 60);
            // Save on the finish page writes the summary text to summary.txt unchanged.
            using (new Ui(Ui.Next, Ui.Do("txtFinActivation", f => sSummary = Text(f, "txtFinActivation")),
                Ui.Click("btnFinSave"), Ui.SaveAs(sSaved), Ui.Next))
            {
                Assert.NotEqual(0UL, m_activation.CheckStartApp(Component, Version, "", FirstCheckNum));
            }
            Assert.StartsWith("Activation of application: Test Product", sSummary);
            Assert.Equal(sSummary, File.ReadAllText(sSaved));
        }

        /// <summary>
        /// The default printer here is CUPS-PDF (.ci/run), which writes a PDF into the user's
        /// PDF folder.
        /// </summary>
        [Fact]
        public void FinishPage_PrintsTheSummary()
        {
            // The home folder is the sixth colon-separated field of the current user's passwd
            // line.
            string sHome = File.ReadAllLines("/etc/passwd").Select(l => l.Split(':')).First(a => a[0] == Environment.UserName)[5];
            string sPdfDir = Path.Combine(sHome, "PDF");
            // The start time is set one second back, so a PDF written in the second the test
            // starts still passes the LastWriteTime filter.
            DateTime start = DateTime.Now.AddSeconds(-1);
            m_activation.InstallTE(Component, VerNum, 60);
            using (new Ui(Ui.Next, Ui.Click("btnFinPrint"), Ui.Print, Ui.Next))
            {
                m_activation.CheckStartApp(Component, Version, "", FirstCheckNum);
            }

            string sText = "";
            // This polls up to 100 times every 200 ms, about 20 seconds, until the text appears.
            // Each round reads every matching PDF again, so sText can hold repeats, which Contains
            // does not mind.
            for (int i = 0; i < 100 && !sText.Contains("Activation of application: Test Product"); i++)
            {
                System.Threading.Thread.Sleep(200);
                foreach (FileInfo pdf in new DirectoryInfo(sPdfDir).GetFiles("*.pdf").Where(f => f.LastWriteTime >= start))
                    sText += PdfText(pdf.FullName);
            }
            Assert.Contains("Activation of application: Test Product", sText);
        }

        private static string PdfText(string sPdf)
        {
            // pdftotext writes to standard output when given - as the output file. The output is
            // read to the end before WaitForExit, so a full pipe cannot stall the process.
            System.Diagnostics.ProcessStartInfo info = new System.Diagnostics.ProcessStartInfo("pdftotext", "\"" + sPdf + "\" -");
            info.UseShellExecute = false;
            info.RedirectStandardOutput = true;
            using (System.Diagnostics.Process process = System.Diagnostics.Process.Start(info))
            {
                string sText = process.StandardOutput.ReadToEnd();
                process.WaitForExit();
                return sText;
            }
        }
    }
}
