/*
 * Checks the Utility rules that the activation jobs rely on, one rule per test. The key tests take
 * keys from TestBase.RefusedKey, which changes one field of a key that otherwise matches this
 * machine and product, so each check must refuse it. The TestBase constructor clears the registry
 * keys and settings first, so no earlier product or key is on record. With the fourth argument
 * false a refused key shows its reason in a message box, which the Ui helper closes and records.
 */
using System;
using PrinoVo.PrinoVoWS;
using Xunit;

namespace PrinoVo.Tests
{
    /// <summary>
    /// The rules that the jobs rest on: key checks, versions, key formats and server answers.
    /// </summary>
    public class RuleTests : TestBase
    {
        [Fact]
        public void IsValidActivationKey_RefusesAnotherMachineProductLowerVersionAndPassedDate()
        {
            bool bTestLic;
            // Each of these four keys differs from a valid key in one field only: machine,
            // product, version or date.
            Assert.False(Utility.IsValidActivationKey(RefusedKey(nHWAdd: 1), ProdId, VerNum, true, out bTestLic));
            Assert.False(Utility.IsValidActivationKey(RefusedKey(nProdId: ProdId + 1), ProdId, VerNum, true, out bTestLic));
            Assert.False(Utility.IsValidActivationKey(RefusedKey(nVerNum: VerNum - 1), ProdId, VerNum, true, out bTestLic));
            Assert.False(Utility.IsValidActivationKey(RefusedKey(nDays: -1), ProdId, VerNum, true, out bTestLic));
            Assert.False(Utility.IsValidActivationKey("", ProdId, VerNum, true, out bTestLic));
            // bTestLic is written by every call, so this checks only the last call, the empty key.
            Assert.False(bTestLic);

            // A test licence is told as soon as the key is read, even when it is refused.
            Assert.False(Utility.IsValidActivationKey(RefusedKey(nHWAdd: 1, cVerChar: Constants.coTestVersionChar), ProdId, 9999, true, out bTestLic));
            Assert.True(bTestLic);
        }

        [Fact]
        public void IsValidActivationKey_ShowsWhyAKeyIsRefused()
        {
            bool bTestLic;
            // The two Message steps close one box each, in call order; Dispose fails if either box
            // never appears.
            using (Ui ui = new Ui(Ui.Message, Ui.Message))
            {
                Utility.IsValidActivationKey(RefusedKey(nHWAdd: 1), ProdId, VerNum, false, out bTestLic);
                Utility.IsValidActivationKey(RefusedKey(nDays: -1), ProdId, VerNum, false, out bTestLic);
                Assert.Equal(Constants.GUI_TEXTs.NOT_MATCH_HW, ui.Messages[0]);
                // StartsWith, because the expired text goes on after its fixed part.
                Assert.StartsWith(Constants.GUI_TEXTs.LICENCE_EXPIRED, ui.Messages[1]);
            }
        }

        [Fact]
        public void IsValidActivationKey_Old_RefusesAnotherMachineAndPassedDate()
        {
            // RefusedKey only makes new-format keys, so the old-format keys are encoded here
            // directly.
            string sOtherMachine = new CActivKey_Old(ProdId, Utility.GetActHWId() + 1, 1, DateTime.Now.AddDays(100), false).Encode();
            string sPassed = new CActivKey_Old(ProdId, Utility.GetActHWId(), 1, DateTime.Now.AddDays(-1), false).Encode();
            // The length check shows that the old encoder made the key under test.
            Assert.Equal(CKey.coOldKeyLen, sOtherMachine.Length);
            Assert.False(Utility.IsValidActivationKey_Old(sOtherMachine, ProdId, true));
            Assert.False(Utility.IsValidActivationKey_Old(sPassed, ProdId, true));
        }

        [Fact]
        public void ParseVersion_AndProductInfo_ReadMajorAndMinor()
        {
            char cVerChar;
            // The version is 9 * 100 + 2 = 902, and the text after the comma is ignored; with no
            // letter the version char is the regular one.
            Assert.Equal(902, Utility.ParseVersion("9.2,db-size,3,0,S,", out cVerChar));
            Assert.Equal(Constants.coRegularVersionChar, cVerChar);
            // 10 * 100 + 15 = 1015, and the trailing letter becomes the version char.
            Assert.Equal(1015, Utility.ParseVersion("10.15b", out cVerChar));
            Assert.Equal('b', cVerChar);

            SetUpProduct();
            string sName, sVersion;
            Utility.GetProductInfo(ProdId, out sName, out sVersion);
            Assert.Equal(ProductName, sName);
            // 902 is shown again with a two-digit minor part.
            Assert.Equal("9.02", sVersion);
        }

        [Fact]
        public void InsertHyphens_GroupsOfFive_RemoveHyphensUndoes()
        {
            Assert.Equal("ABCDE-FGHIJ-KLMNO-PQRST", Utility.InsertHyphens("ABCDEFGHIJKLMNOPQRST"));
            // The last group may be shorter and gets no trailing hyphen.
            Assert.Equal("ABCDE-FG", Utility.InsertHyphens("ABCDEFG"));
            Assert.Equal("ABCDEFGHIJKLMNOPQRST", Utility.RemoveHyphens("ABCDE-FGHIJ-KLMNO-PQRST"));
        }

        [Fact]
        public void RetValueToString_ServerTexts_ElseUnknownError()
        {
            Assert.Equal(Constants.GUI_TEXTs.CUST_NOTFOUND, Utility.RetValueToString(ReturnValueActivationWS.CustomerNotFound));
            Assert.Equal(Constants.GUI_TEXTs.RK_WAS_USED, Utility.RetValueToString(ReturnValueActivationWS.RKWasUsed));
            // A server answer with no text of its own falls back to the unknown error text.
            Assert.Equal(Constants.GUI_TEXTs.UNKNOWN_ERROR, Utility.RetValueToString(ReturnValueActivationWS.DecryptFailed));
        }

        [Fact]
        public void ResourceTexts_TurnTheLineBreakMarkIntoCrLf()
        {
            Assert.Contains(").\r\nIf a telephone", Constants.GUI_TEXTs.PHONEPANEL_INFO1);
            Assert.Equal("Error during activation:\r\n", Constants.GUI_TEXTs.ACTIVATION_EXCEPTION);
        }
    }
}
