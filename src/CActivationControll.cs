/*
 * Implements the activation interface, which decides whether a licensed component may start,
 * reports licence details, and opens activation or deactivation dialogs. Each public entry point
 * resolves a component ID to a product ID through Utility, reads the stored licence key, and
 * checks or decodes it. A new-format key is tried first, and an old-format key is the fallback.
 * Several methods end by returning a 64-bit value folded from an MD5 hash of their inputs, or 0 on
 * failure. The m_bActivationMode field records whether the last helper ran in activation or
 * release mode, and exception reports use it.
 */
using System;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using Microsoft.Win32;
#pragma warning disable 1591

namespace PrinoVo
{
    /* KAPITEL INTERAKTIVE OBJEKTE *********************************************/
    [Guid("AC2BF54C-1751-3EF3-B3B5-555773849245")]
	public class CActivationControll : IActivationInterface
    {
        #region Consts

        private const int PLEVELNULL = 0;
        private const int PLEVELLOW = 1;
        private const int PLEVELMED = 2;
        private const int PLEVELHIGH = 3;

        #endregion

        #region Implementierung des Interface 'IActivationInterface'

        /// <summary>
        /// Returns 0 when the component may not start. Otherwise it returns a hash of component ID,
        /// version, option string and the caller's check number, so the caller can recompute the
        /// hash and compare it to confirm the answer came from this code.
        /// </summary>
        public UInt64 CheckStartApp(string sComponentID, string sVersion, string sFutureOptionID, UInt64 iCheckNum)
        {
            try
            {
                if (sFutureOptionID == null)
                {
                    // A null option string becomes empty so that SetAdditionalInfos and the hash
                    // source both receive a real string.
                    sFutureOptionID = "";
                }

                Utility.SetAdditionalInfos(sFutureOptionID);

                // test mode?
                bool bTestLic = false;

                // in the course of checking the license, also check whether it is a test license
                bool bRes = CheckStartAppAux(sComponentID, sVersion, out bTestLic);

                if (!bRes)
                {
                    return 0;
                }

                // Test licences skip the continuous licence check. For any other licence a failed
                // continuous check sets bRes false and ends at the return of 0 below.
                if (!bTestLic)
                {
                    // it's not a test license - > check continuous license check
                    bRes = PrinoVo.ContinuousLicenseCheck.ContinuousLicenseCheckManager.Check(sComponentID);
                }

                if (bRes)
                {
                    System.Security.Cryptography.MD5CryptoServiceProvider md5CSP = new MD5CryptoServiceProvider();

                    // The hash input is built in a fixed 1000-byte buffer, and only its first
                    // sSource.Length bytes are hashed.
                    byte[] abData = (byte[])Array.CreateInstance(typeof(byte), 1000);
                    string sSource = sComponentID + sVersion + sFutureOptionID + iCheckNum.ToString();

                    for (int i = 0; i < sSource.Length; ++i)
                    {
                        // Each character is cast to byte, so only the low 8 bits of each UTF-16
                        // code unit enter the hash.
                        abData[i] = (byte)sSource[i];
                    }

                    md5CSP.Initialize();

                    byte[] abRes = md5CSP.ComputeHash(abData, 0, sSource.Length);
                    UInt64 ui64Res = 0;

                    // Only the even-indexed hash bytes 0, 2, …, 14 are used, packed most
                    // significant first. For example, if those bytes are 01, 02, …, 08 in hex, the
                    // result is 0x0102030405060708. Eight shifts by 256 fill exactly 64 bits.
                    for (int i = 0; i < 16; i += 2)
                    {
                        ui64Res = 256 * ui64Res + abRes[i];
                    }

                    return ui64Res;
                }

                return 0;
            }
            catch (System.Exception e)
            {
                // Any exception, including the missing-product exception thrown by
                // CheckStartAppAux, is reported and yields 0, which is the same value as a refused
                // start.
                Utility.ShowException(e, this.m_bActivationMode);
                return 0;
            }
        }//end function


        /// <summary>
        /// iLicType receives the code from GetLicenseTypeAux. The return value uses the same hash
        /// scheme as CheckStartApp and is 0 when the type is 0.
        /// </summary>
        public UInt64 GetLicenseType(string sComponentID, string sVersion, string sFutureOptionID, out int iLicType, UInt64 iCheckNum)
        {
            iLicType = 0;

            try
            {
                // licence type
                // 0 = no licence valid
                // 1 = standard licence (normal key) no checks
                // 2 = test licence (test key)
                // 3 = old licence (key without expiration DATE)
                iLicType = GetLicenseTypeAux(sComponentID, sVersion);

                if (iLicType > 0)
                {
                    System.Security.Cryptography.MD5CryptoServiceProvider md5CSP = new MD5CryptoServiceProvider();

                    byte[] abData = (byte[])Array.CreateInstance(typeof(byte), 1000);
                    string sSource = sComponentID + sVersion + sFutureOptionID + iCheckNum.ToString();

                    for (int i = 0; i < sSource.Length; ++i)
                    {
                        abData[i] = (byte)sSource[i];
                    }

                    md5CSP.Initialize();

                    byte[] abRes = md5CSP.ComputeHash(abData, 0, sSource.Length);
                    UInt64 ui64Res = 0;

                    for (int i = 0; i < 16; i += 2)
                    {
                        ui64Res = 256 * ui64Res + abRes[i];
                    }

                    return ui64Res;
                }

                return 0;
            }
            catch (System.Exception e)
            {
                Utility.ShowException(e, this.m_bActivationMode);
                return 0;
            }
        }//end function



        /// <summary>
        /// Only the component ID is used, to find the product ID. The result is whatever the
        /// deactivation dialog reports.
        /// </summary>
        public bool ReleaseLicence(string sComponentID, string sVersion, string sFutureOptionID)
        {
            try
            {
                int nProductID;
                if (!Utility.GetProductID(sComponentID, out nProductID))
                {
                    return false;
                }

                return ReleaseLicenceAux(nProductID);
            }
            catch (System.Exception e)
            {
                Utility.ShowException(e, this.m_bActivationMode);
                return false;
            }
        }//end function




        /// <summary>
        /// Same as ReleaseLicence but skips the component-to-product lookup.
        /// </summary>
        public bool ReleaseLicence_Internal(int nProductID)
        {
            try
            {
                return ReleaseLicenceAux(nProductID);
            }
            catch (System.Exception e)
            {
                Utility.ShowException(e, this.m_bActivationMode);
                return false;
            }
        }//end function



        /// <summary>
        /// Reads only the new-format key, with no old-key fallback, unlike GetLicenceInfo_Internal.
        /// On any failure the out values keep the defaults set above: -1, empty, 0 and a space.
        /// </summary>
        public bool GetLicenceInfo(string sComponentID, string sVersion, string sFutureOptionID, out int iLicNum, out string sExpireDate, out int iVerNum, out char cVerChar)
        {
            iLicNum = -1;
            sExpireDate = "";
            iVerNum = 0;
            cVerChar = ' ';

            try
            {
                int nProductID;
                if (!Utility.GetProductID(sComponentID, out nProductID))
                {
                    return false;
                }
                string sLicKey;
                if (!Utility.GetLicKey(nProductID, out sLicKey))
                {
                    return false;
                }

                CActivKey lickey = new CActivKey();
                lickey.Decode(sLicKey);

                iLicNum = lickey.LicenceNum;
                // The expiry date is written as two-digit day, two-digit month and four-digit
                // year, separated by dots.
                sExpireDate = lickey.LicenceDate.ToString("dd.MM.yyyy");
                iVerNum = lickey.VerNum;
                cVerChar = lickey.VerChar;
                return true;
            }
            catch (System.Exception e)
            {
                // Here the exception report always passes true rather than m_bActivationMode.
                Utility.ShowException(e, true);
                return false;
            }

        }


        /// <summary>
        /// Reports the licence number from the decoded new-format key. It returns a hash, or 0 when
        /// the product or key can't be found.
        /// </summary>
        public UInt64 GetNoLicenses(string sComponentID, string sVersion, string sFutureOptionID, out int iLicNum, UInt64 iCheckNum)
        {
            iLicNum = -1;

            try
            {
                int nProductID;
                if (!Utility.GetProductID(sComponentID, out nProductID))
                {
                    return 0;
                }
                string sLicKey;
                if (!Utility.GetLicKey(nProductID, out sLicKey))
                {
                    return 0;
                }

                CActivKey lickey = new CActivKey();
                lickey.Decode(sLicKey);

                iLicNum = lickey.LicenceNum;

                System.Security.Cryptography.MD5CryptoServiceProvider md5CSP = new MD5CryptoServiceProvider();

                byte[] abData = (byte[])Array.CreateInstance(typeof(byte), 1000);
                // Unlike the other hash sources, this one leaves out the option string, so a
                // caller verifying the result must hash only component, version and check number.
                string sSource = sComponentID + sVersion + iCheckNum.ToString();

                for (int i = 0; i < sSource.Length; ++i)
                {
                    abData[i] = (byte)sSource[i];
                }

                md5CSP.Initialize();

                byte[] abRes = md5CSP.ComputeHash(abData, 0, sSource.Length);
                UInt64 ui64Res = 0;

                for (int i = 0; i < 16; i += 2)
                {
                    ui64Res = 256 * ui64Res + abRes[i];
                }

                return ui64Res;
            }
            catch (System.Exception e)
            {
                Utility.ShowException(e, true);
                return 0;
            }
        }//end function




        /// <summary>
        /// Takes a product ID directly and falls back to the old-format key when no new-format key
        /// can be read.
        /// </summary>
        public bool GetLicenceInfo_Internal(int nProductID, out int iLicNum, out string sExpireDate, out int iVerNum, out char cVerChar)
        {
            iLicNum = -1;
            iVerNum = 0;
            cVerChar = ' ';
            sExpireDate = "";

            try
            {
                // if failed to read new lickey, try to read old one
                // which should only happen after updating to the new format on upgrade and the service install
                string sLicKey;
                if (!Utility.GetLicKey(nProductID, out sLicKey))
                {
                    if (!Utility.GetLicKey_Old(nProductID, out sLicKey))
                    {
                        return false;
                    }
                    else
                    {
                        CActivKey_Old lickeyOld = new CActivKey_Old();
                        lickeyOld.Decode(sLicKey);

                        iLicNum = lickeyOld.LicenceNum;
                        iVerNum = lickeyOld.VerNum;
                        // The old key format supplies no version character, so a fixed constant is
                        // reported in its place.
                        cVerChar = Constants.coOldVersionChar;
                        sExpireDate = lickeyOld.LicenceDate.ToString("dd.MM.yyyy");
                        return true;
                    }
                }

                CActivKey lickey = new CActivKey();
                lickey.Decode(sLicKey);

                iLicNum = lickey.LicenceNum;
                iVerNum = lickey.VerNum;
                cVerChar = lickey.VerChar;
                sExpireDate = lickey.LicenceDate.ToString("dd.MM.yyyy");
                return true;
            }
            catch (System.Exception e)
            {
                Utility.ShowException(e, true);
                return false;
            }
        }//end function

        #endregion

        //--------------------------------------------------------------------------

        #region intern benutzte Funktionen

        private bool m_bActivationMode = true;

        /// <summary>
        /// Returns true when the product has a usable licence, either found in storage or obtained
        /// through the activation dialog. bTestLic reports whether the accepted new-format key is a
        /// test key.
        /// </summary>
        private bool CheckStartAppAux(string sComponentID, string sVersion, out bool bTestLic)
        {
            bTestLic = false;
            // Sets activation mode and stores the component name and version in the shared
            // Constants fields before any check runs.
            m_bActivationMode = true;

            Constants.COMPONENTNAME = sComponentID;
            Constants.COMPVERSION = sVersion;

            //Produkt Id ermitteln:
            int nProductID;
            if (!Utility.GetProductID(sComponentID, out nProductID))
            {
                throw new System.ApplicationException(Constants.GUI_TEXTs.PRODID_CZ_NOTFOUND + sComponentID);
            }

            char cVerChar;
            // Only the numeric version is passed to the key checks.
            int nVerNum = Utility.ParseVersion(sVersion, out cVerChar);

            //check product licenses
            bool bRes = true;
            string sLicKey;
            if (!Utility.GetLicKey(nProductID, out sLicKey))
            {
                bRes = false;
            }
            else
            {
                // This first check passes true as the fourth argument, and the recheck after the
                // dialog passes false in the same position.
                if (!Utility.IsValidActivationKey(sLicKey, nProductID, nVerNum, true, out bTestLic, false))
                {
                    bRes = false;
                }
            }

            bool bForceDlg = false;
            if (bRes)
            {
                string sEndDate;
                // Status 1 asks whether to reactivate now, and No is the default button. Status 2
                // only shows an information message. Any other value shows nothing.
                int iPeriodStatus = Utility.EndLicIsComming(sLicKey, out sEndDate);

                // Answering Yes keeps bRes true but forces the activation dialog below.
                if (iPeriodStatus == 1)
                {
                    if (System.Windows.Forms.MessageBox.Show
                        (System.String.Format(Constants.GUI_TEXTs.REACTIVATION_IS_COMING_TEXT, sEndDate),
                        Constants.GUI_TEXTs.REACTIVATION_IS_COMING_CAPTION,
                        System.Windows.Forms.MessageBoxButtons.YesNo,
                        System.Windows.Forms.MessageBoxIcon.Warning,
                        System.Windows.Forms.MessageBoxDefaultButton.Button2) == System.Windows.Forms.DialogResult.Yes)
                    {
                        bForceDlg = true;
                    }
                }
                else if (iPeriodStatus == 2)
                {
                    System.Windows.Forms.MessageBox.Show
                          (System.String.Format(Constants.GUI_TEXTs.EXPIRY_IS_COMING_TEXT, sEndDate),
                                                 Constants.GUI_TEXTs.EXPIRY_IS_COMING_CAPTION,
                                                 System.Windows.Forms.MessageBoxButtons.OK,
                                                 System.Windows.Forms.MessageBoxIcon.Asterisk);
                }
            }

            //if activation fails, check whether it is an old licence
            if (!bRes)
            {
                // The old-format key is tried only when the new-format key is missing or invalid.
                // An expiry warning never leads here.
                bRes = true;

                //check the product old licences
                if (!Utility.GetLicKey_Old(nProductID, out sLicKey))
                {
                    bRes = false;
                }
                else
                {
                    if (!Utility.IsValidActivationKey_Old(sLicKey, nProductID, true))
                    {
                        //old licence not OK, activation FAILED:
                        bRes = false;
                    }
                }
            }


            //if we failed on both checks, then try to obtain a new key by running the StartActivation dialog
            if (!bRes || bForceDlg)
            {
                //activation failed -> StartActivation-Dialog
                if (!StartActivation(nProductID, nVerNum))
                {
                    //activation failed -> return false to indicate that
                    return false;
                }
                //activation successful
                else
                {
                    //check again the NEW key:
                    if (!Utility.GetLicKey(nProductID, out sLicKey))
                    {
                        return false;
                    }

                    // After a successful dialog only a new-format key is accepted. An old-format
                    // key isn't consulted again.
                    if (!Utility.IsValidActivationKey(sLicKey, nProductID, nVerNum, false, out bTestLic, false))
                    {
                        return false;
                    }
                }

            }

            // On a terminal server the licence count in the key limits concurrently running
            // instances. sLicKey holds whichever key was accepted last: the new key, the key
            // re-read after the dialog, or the old-format fallback.
            if (Utility.IsTerminalServer())
            {
                int nLicCnt = Utility.ExtractLicencesCntFromLicKey(sLicKey);

                return Utility.CheckRunningInstances(nProductID, sComponentID, sVersion, nLicCnt);
            }

            return true;
        }//end function



        /// <summary>
        /// Switches to release mode, shows the dialog modally and returns its IsDeactivated flag
        /// once it closes.
        /// </summary>
        private bool ReleaseLicenceAux(int nProductId)
        {
            m_bActivationMode = false;

            // The fixed 9999 fills the position where StartActivation passes the version number,
            // and false selects the non-activation form.
            frmMainForm dlg = new frmMainForm(nProductId, 9999, false);
            dlg.ShowDialog();
            return dlg.IsDeactivated;
        }

        /// <summary>
        /// Shows the activation form modally. The caller then re-reads the key itself and doesn't
        /// rely on this flag alone.
        /// </summary>
        private bool StartActivation(int nProductId, int nVerNum)
        {
            frmMainForm dlg = new frmMainForm(nProductId, nVerNum, true);
            dlg.ShowDialog();

            return dlg.IsActivated;
        }

        /// <summary>
        /// Codes are checked in order of precedence: a valid new-format key gives 1 or 2 even if an
        /// old-format key also exists, and 3 is returned only when the new key is absent or
        /// invalid.
        /// </summary>
        private int GetLicenseTypeAux(string sComponentID, string sVersion)
        {
            m_bActivationMode = true;

            int iProductId;

            //read prod id for component
            if (!Utility.GetProductID(sComponentID, out iProductId))
            {
                return 0;
            }

            char cVerChar;
            int iVerNum = Utility.ParseVersion(sVersion, out cVerChar);

            bool bDummy;
            string sLicenceKey;

            if (Utility.GetLicKey(iProductId, out sLicenceKey))
            {
                if (Utility.IsValidActivationKey(sLicenceKey, iProductId, iVerNum, true, out bDummy, false))
                {
                    // The test flag from IsValidActivationKey separates a test key (2) from a
                    // standard one (1).
                    return bDummy ? 2 : 1;
                }
            }

            if (Utility.GetLicKey_Old(iProductId, out sLicenceKey))
            {
                if (Utility.IsValidActivationKey_Old(sLicenceKey, iProductId, true))
                {
                    return 3;
                }
            }

            return 0;
        }

        #endregion

        //--------------------------------------------------------------------------

        #region Additional functions

        /// <summary>
        /// install test key for specified product
        /// </summary>
        /// <param name="nProductID">product ID</param>
        /// <param name="nVersion">version number</param>
        /// <param name="nDays">number of days the key should be valid</param>
        /// <returns>TRUE = success</returns>
        public bool InstTL_Internal(int nProductID, int nVersion, int nDays)
        {
            // Writes the encoded test key and returns true without checking whether the product
            // exists.
            CTestKey TestKeyInfo = new CTestKey(nDays, nProductID, nVersion);

            Utility.WriteTestKey(nProductID, TestKeyInfo.Encode());

            return true;
        }//end function


        /// <summary>
        /// install test key for specified component
        /// </summary>
        /// <param name="sComponent">COM-progID of the component</param>
        /// <param name="nVersion">version number in four digits (e.g. v2.0b => 2002)</param>
        /// <param name="nDays">number of days the key should be valid</param>
        /// <returns>TRUE = success, FALSE = no product ID found for the component</returns>
        public bool InstallTE(string sComponent, int nVersion, int nDays)
        {
            int nProductID;

            //under normal circumstances a product ID should have been determined by now
            if (Utility.GetProductID(sComponent, out nProductID))
            {
                CTestKey TestKeyInfo = new CTestKey(nDays, nProductID, nVersion);

                Utility.WriteTestKey(nProductID, TestKeyInfo.Encode());

                return true;
            }

            return false;
        }//end function


        public bool SetServerURL(string sURL)
        {
            try
            {
                // Any exception from Utility.SetURL is absorbed and reported as false.
                Utility.SetURL(sURL);
            }
            catch (Exception)
            {
                return false;
            }

            return true;
        }//end function set server url


        public bool SetProductInfoInternal(int nProductID, string sComponent, int nVersion, string sDescription)
        {
            string sTmp;
            string sVersion;

            sTmp = nVersion.ToString();
            sVersion = sTmp.Substring(0, sTmp.Length - 2) + "." + sTmp.Substring(sTmp.Length - 2);

            sTmp = sComponent + ";" + sVersion + ";" + sDescription;

            // The raw arguments are forwarded to Utility.SetProductInfo, and the method returns
            // true unless an exception escapes.
            Utility.SetProductInfo(nProductID, sComponent, nVersion, sDescription);

            return true;
        }//end function

        #endregion

    }//end class
}//end namespace
