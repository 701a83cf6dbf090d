/*
 * Drives the activation control for one product through set-up, the start check with and without a
 * licence, a trial from InstallTE and the queries on it, and the warning near expiry. It also
 * covers the refusals for an expired key, a missing test key and a clock set back, and the release
 * of a trial licence. Most tests take their control from SetUpProduct, describe the wizard run as
 * a list of steps naming its controls, and then assert on what CheckStartApp, ReleaseLicence and
 * the licence queries return. Some tests edit values under the licence registry key between calls
 * so that the next query fails.
 */
using System;
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;

namespace PrinoVo.Tests
{
    /// <summary>
    /// Set-up, trial, the licence check at start, the queries and the release of a test licence,
    /// through CActivationControll as the example calls it.
    /// </summary>
    public class ActivationControlTests : TestBase
    {

        [Fact]
        public void ProductSetUp_RecordsProductAndServerAddress()
        {
            int nProdId;
            // Before SetUpProduct, GetProductID is expected to fail for Component and the service
            // URL to be the default. Both are read again after set-up to show the change.
            Assert.False(Utility.GetProductID(Component, out nProdId));
            string sURL;
            Utility.GetWSUrl(out sURL);
            Assert.Equal("http://localhost/PrinoVoWS/ActivationWS.asmx", sURL);

            CActivationControll activation = SetUpProduct();
            // SetServerURL returns true, and its URL replaces the default, as the second GetWSUrl
            // read confirms.
            Assert.True(activation.SetServerURL("http://localhost:8765/ActivationWS.asmx"));

            Assert.True(Utility.GetProductID(Component, out nProdId));
            Assert.Equal(ProdId, nProdId);
            Utility.GetWSUrl(out sURL);
            Assert.Equal("http://localhost:8765/ActivationWS.asmx", sURL);
        }

        [Fact]
        public void CheckStartApp_NoLicence_OpensWizardWithProduct_CancelGivesZero()
        {
            CActivationControll activation = SetUpProduct();
            string sCaption = null, sInfo = null;
            bool bInet = false, bTestVisible = true;
            // The first page is inspected where rbInternet is found. With no licence and no
            // InstallTE, rbInternet is expected checked and rbTest hidden, and CheckStartApp is
            // expected to return 0 once the wizard is left.
            using (new Ui(Ui.Do("rbInternet", f =>
                {
                    sCaption = f.Text;
                    sInfo = Ui.Find<Label>(f, "lblMainInfo1").Text;
                    bInet = Ui.Find<RadioButton>(f, "rbInternet").Checked;
                    bTestVisible = Ui.Find<RadioButton>(f, "rbTest").Visible;
                }), Ui.Cancel))
            {
                Assert.Equal(0UL, activation.CheckStartApp(Component, Version, "", FirstCheckNum));
            }
            // The caption joins the product name with the version text 9.02. These values are
            // asserted only after the using block, once the wizard has closed.
            Assert.Equal("Application activation Test Product Version 9.02", sCaption);
            Assert.Equal(String.Format(Constants.GUI_TEXTs.MAINPANEL_INFO1, ProductName), sInfo);
            Assert.True(bInet);
            Assert.False(bTestVisible);

            using (Ui ui = new Ui(Ui.Message))
            {
                // An unknown component gives 0, and the message appends the component name after
                // the exception and product-not-found texts.
                Assert.Equal(0UL, activation.CheckStartApp("NOSUCHCOMP", Version, "", FirstCheckNum));
                Assert.Equal(Constants.GUI_TEXTs.ACTIVATION_EXCEPTION + Constants.GUI_TEXTs.PRODID_CZ_NOTFOUND + "NOSUCHCOMP", ui.Messages[0]);
            }
        }

        [Fact]
        public void MainPanel_RefusesMissingCustomerNumberAndVerifyKeyAndLicenceCount()
        {
            CActivationControll activation = SetUpProduct();
            bool bInetPage = false;
            // The expected messages follow the main page's checks in order: an empty customer
            // number, then a missing verify key, then a verify key of 67a, which counts as missing
            // too, then a licence count of 100, whose value is appended to the refusal. A count of
            // 99 is accepted and the page with cbProxy is reached.
            using (Ui ui = new Ui(
                Ui.Next, Ui.Message,
                Ui.Type("txtMainCustNum", "12345"), Ui.Next, Ui.Message,
                Ui.Type("txtMainVerifyKey", "67a"), Ui.Next, Ui.Message,
                Ui.Type("txtMainVerifyKey", "678"), Ui.Type("txtLicencesCnt", "100"), Ui.Next, Ui.Message,
                Ui.Type("txtLicencesCnt", "99"), Ui.Next,
                Ui.Do("cbProxy", f => bInetPage = true), Ui.Cancel))
            {
                Assert.Equal(0UL, activation.CheckStartApp(Component, Version, "", FirstCheckNum));
                Assert.Equal(new[] { Constants.GUI_TEXTs.CUST_ID_MISSING, Constants.GUI_TEXTs.VERIFY_KEY_MISSING,
                    Constants.GUI_TEXTs.VERIFY_KEY_MISSING, Constants.GUI_TEXTs.INVALID_LICENCE_CNT + "100" }, ui.Messages);
            }
            Assert.True(bInetPage);
        }

        [Fact]
        public void Trial_TestOptionActivates_ThenCheckAndQueriesNeedNoWizard()
        {
            CActivationControll activation = SetUpProduct();
            // The assertions below read back the 60 given to InstallTE: the option text Test (60
            // days) and an expiry 60 days from today.
            Assert.True(activation.InstallTE(Component, VerNum, 60));
            string sTest = null, sSummary = null;
            bool bChecked = false;
            ulong nCheck;
            using (new Ui(
                Ui.Do("rbTest", f => { sTest = Ui.Find<RadioButton>(f, "rbTest").Text; bChecked = Ui.Find<RadioButton>(f, "rbTest").Checked; }),
                Ui.Next,
                Ui.Do("txtFinActivation", f => sSummary = Ui.Find<TextBox>(f, "txtFinActivation").Text),
                Ui.Next))
            {
                nCheck = activation.CheckStartApp(Component, Version, "", FirstCheckNum);
            }
            Assert.Equal("Test (60 days)", sTest);
            Assert.True(bChecked);
            Assert.Contains("Activation of application: Test Product\r\nVersion of application: 9.02", sSummary);
            // A nonzero result marks an active licence, and nCheck is kept so the next start check
            // can be compared with it.
            Assert.NotEqual(0UL, nCheck);

            using (new Ui(5))
            {
                // With the trial active, a second start check is expected to return the same value
                // as the first.
                Assert.Equal(nCheck, activation.CheckStartApp(Component, Version, "", FirstCheckNum));
            }
            int nLicType, nLicNum, nVerNum;
            string sExpireDate;
            char cVerChar;
            // GetLicenseType also returns nonzero for a valid licence and gives the type through
            // nLicType, here the test licence type.
            Assert.NotEqual(0UL, activation.GetLicenseType(Component, Version, "", out nLicType, FirstCheckNum));
            Assert.Equal(Constants.LIC_TYPE_TEST_LIC, nLicType);
            Assert.True(activation.GetLicenceInfo(Component, Version, "", out nLicNum, out sExpireDate, out nVerNum, out cVerChar));
            Assert.Equal(1, nLicNum);
            Assert.Equal(DateTime.Now.AddDays(60).ToString("dd.MM.yyyy"), sExpireDate);
            Assert.Equal(VerNum, nVerNum);
            Assert.Equal(Constants.coTestVersionChar, cVerChar);
            // GetLicenceInfo_Internal takes the product id in place of component and version, and
            // reports the same single licence.
            Assert.True(activation.GetLicenceInfo_Internal(ProdId, out nLicNum, out sExpireDate, out nVerNum, out cVerChar));
            Assert.Equal(1, nLicNum);
            // GetNoLicenses returns nonzero for the valid licence and gives the licence count,
            // which is 1 for the trial.
            Assert.NotEqual(0UL, activation.GetNoLicenses(Component, Version, "", out nLicNum, FirstCheckNum));
            Assert.Equal(1, nLicNum);
        }

        [Fact]
        public void CheckStartApp_EndNear_Warns()
        {
            CActivationControll activation = SetUpProduct();
            // With a 10-day trial the start check still succeeds, but its first message is the
            // expiry warning. That warning gives the date 10 days ahead in the short date format,
            // not in the fixed form that GetLicenceInfo returns.
            ActivateTrial(activation, 10);
            using (Ui ui = new Ui(Ui.Message))
            {
                Assert.NotEqual(0UL, activation.CheckStartApp(Component, Version, "", FirstCheckNum));
                Assert.Equal(String.Format(Constants.GUI_TEXTs.EXPIRY_IS_COMING_TEXT, DateTime.Now.AddDays(10).ToShortDateString()), ui.Messages[0]);
            }
        }

        [Fact]
        public void TestOption_WithoutTestKey_SaysNotATestVersion_AndActivatesNothing()
        {
            CActivationControll activation = SetUpProduct();
            activation.InstallTE(Component, VerNum, 60);
            using (Ui ui = new Ui(
                Ui.Do("rbTest", f => Registry.LocalMachine.OpenSubKey(@"Software\TORDEREL\LicenceInfos_CZ", true).DeleteValue("T" + ProdId)),
                Ui.Next, Ui.Message, Ui.Next))
            {
                Assert.Equal(0UL, activation.CheckStartApp(Component, Version, "", FirstCheckNum));
                Assert.Equal(Constants.GUI_TEXTs.NOT_A_TEST_VERSION, ui.Messages[0]);
            }
            int nLicType;
            activation.GetLicenseType(Component, Version, "", out nLicType, FirstCheckNum);
            Assert.Equal(Constants.LIC_TYPE_NO_LIC, nLicType);
        }

        [Fact]
        public void ExpiredLicence_IsRefused_AndTheTestOptionQuits()
        {
            CActivationControll activation = SetUpProduct();
            activation.InstallTE(Component, VerNum, 60);
            // The key that RefusedKey builds for nDays of -1 replaces the installed one. The start
            // check is expected to refuse it with a message that begins with LICENCE_EXPIRED.
            Utility.WriteLicKey(ProdId, RefusedKey(nDays: -1));
            using (Ui ui = new Ui(Ui.Next, Ui.Message))
            {
                Assert.Equal(0UL, activation.CheckStartApp(Component, Version, "", FirstCheckNum));
                Assert.StartsWith(Constants.GUI_TEXTs.LICENCE_EXPIRED, ui.Messages[0]);
            }
        }

        [Fact]
        public void ClockSetBack_RefusesTheLicence()
        {
            CActivationControll activation = SetUpProduct();
            ActivateTrial(activation, 60);
            // Storing a start timestamp one day ahead of now, as ticks in text, under
            // TIMESTAMP_PREFIX plus ProdId makes the recorded last start later than the present.
            Registry.LocalMachine.OpenSubKey(@"Software\TORDEREL\LicenceInfos_CZ", true)
                .SetValue(Constants.TIMESTAMP_PREFIX + ProdId, DateTime.Now.AddDays(1).Ticks.ToString());

            int nLicType;
            // With the stored last start ahead of now, the licence type is NO_LIC.
            // CheckLastStartRead returns false and gives today as DateTime.Today moved by
            // Constants.ExpirationPenalty days.
            activation.GetLicenseType(Component, Version, "", out nLicType, FirstCheckNum);
            Assert.Equal(Constants.LIC_TYPE_NO_LIC, nLicType);
            DateTime lastStart, today;
            Assert.False(Utility.CheckLastStartRead(ProdId, out lastStart, out today));
            Assert.Equal(DateTime.Today.AddDays(Constants.ExpirationPenalty), today);
        }

        [Fact]
        public void ReleaseLicence_TestLicence_OnlyTestOption_DeletesIt()
        {
            CActivationControll activation = SetUpProduct();
            ActivateTrial(activation, 60);
            string sCaption = null, sSummary = null;
            bool bInetEnabled = true, bTestEnabled = false;
            // For a release, the caption says deactivation, rbInternet is disabled and rbTest is
            // enabled for the test licence. Passing the finish page makes ReleaseLicence return
            // true and leaves no licence.
            using (new Ui(
                Ui.Do("rbTest", f =>
                {
                    sCaption = f.Text;
                    bInetEnabled = Ui.Find<RadioButton>(f, "rbInternet").Enabled;
                    bTestEnabled = Ui.Find<RadioButton>(f, "rbTest").Enabled;
                }),
                Ui.Next,
                Ui.Do("txtFinActivation", f => sSummary = Ui.Find<TextBox>(f, "txtFinActivation").Text),
                Ui.Next))
            {
                Assert.True(activation.ReleaseLicence(Component, Version, ""));
            }
            Assert.Equal("Application deactivation Test Product Version 9.02", sCaption);
            Assert.False(bInetEnabled);
            Assert.True(bTestEnabled);
            Assert.StartsWith("Deaktivation of application: Test Product", sSummary);
            int nLicType;
            activation.GetLicenseType(Component, Version, "", out nLicType, FirstCheckNum);
            Assert.Equal(Constants.LIC_TYPE_NO_LIC, nLicType);
        }

        [Fact]
        public void TerminalServer_CountsRunningInstancesAgainstLicences()
        {
            // CheckRunningInstances weighs the running instances against the licence count given:
            // 99 passes, while 0 fails with a message starting Too much application installations.
            Assert.True(Utility.CheckRunningInstances(ProdId, Component, Version, 99));
            using (Ui ui = new Ui(Ui.Message))
            {
                Assert.False(Utility.CheckRunningInstances(ProdId, Component, Version, 0));
                Assert.StartsWith("Too much application installations", ui.Messages[0]);
            }
        }
    }
}
