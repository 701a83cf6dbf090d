/*
 * Keeps licence state as registry values under HKEY_LOCAL_MACHINE and checks activation keys
 * against this machine. Reads add a Software\ prefix to a path that lacks it. Every licence value
 * lives under s_LicInfoPath and is named by the product ID, or by a prefix plus the ID, and an
 * empty value counts as absent. A key check decodes the key and then compares product, hardware
 * code, version, licence date and last-start timestamp in that order, showing a message box for
 * the first failure unless silent. Dates are stored as tick counts and read back by ReadDate,
 * which yields tick zero when nothing usable is stored.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Microsoft.Win32;
using PrinoVo.PrinoVoWS;

namespace PrinoVo
{
    /// <summary>
    /// Shared helpers of the wizard, the activation control and the continuous licence check:
    /// the registry records (under HKEY_LOCAL_MACHINE), the licence checks and the message boxes.
    /// </summary>
    internal static class Utility
    {
        /// <summary>
        /// All licence records of the products: one value per product and kind, named by the
        /// product ID behind the kind's prefix (Constants.TEST_PREFIX ...).
        /// </summary>
        private static readonly string s_LicInfoPath = Constants.WINREGPATH_TORDEREL + @"\" + Constants.WINREG_LICENCE_INFO_CZ;
        /// <summary>
        /// Name of the value under s_LicInfoPath that holds the server address written by SetURL
        /// and read by GetWSUrl.
        /// </summary>
        private const string s_ServerUrlName = "ServerURL";

        /// <summary>
        /// Created with Utility itself, so the texts are loaded before the first one is shown.
        /// It comes after the fields above, which its creation reads.
        /// </summary>
        public static Constants m_Constants = new Constants();

        /// <summary>
        /// An explicit static constructor, even an empty one, makes the static fields initialise on
        /// first use of Utility and in textual order, which m_Constants relies on.
        /// </summary>
        static Utility()
        {
        }

        #region Texts and language

        /// <summary>
        /// Resource texts mark a line break with the two characters \n.
        /// </summary>
        public static string SetCrLf(string sText)
        {
            // Example: "Line one\nLine two", with a literal backslash and n, becomes two lines
            // joined by CR LF.
            return sText.Replace(@"\n", "\r\n");
        }

        /// <summary>
        /// Gives null when the key or the value is absent. A path without the leading "Software\"
        /// is read below it.
        /// </summary>
        public static string ReadStringFromWinReg(string sSubKey, string sName)
        {
            // The prefix check ignores case, so "SOFTWARE\X" is read as given while "X" becomes
            // "Software\X".
            if (!sSubKey.StartsWith(@"Software\", StringComparison.OrdinalIgnoreCase))
                sSubKey = @"Software\" + sSubKey;
            using (RegistryKey key = Registry.LocalMachine.OpenSubKey(sSubKey))
            {
                // Any value kind is turned into text with ToString; a missing key and a missing
                // value both give null.
                object value = (key == null) ? null : key.GetValue(sName);
                return (value == null) ? null : value.ToString();
            }
        }

        /// <summary>
        /// The path is used as given, with no Software\ prefix added. CreateSubKey opens the key or
        /// creates it along with any missing parents.
        /// </summary>
        private static void WriteStringToWinReg(string sSubKey, string sName, string sValue)
        {
            using (RegistryKey key = Registry.LocalMachine.CreateSubKey(sSubKey))
            {
                key.SetValue(sName, sValue);
            }
        }

        private static string LanguagesPath
        {
            get { return Constants.WINREGPATH_LICADDITIONALINFOS + @"\" + Constants.WINREGPATH_LANGUAGES; }
        }

        /// <summary>
        /// Options are comma-separated items; "templang=xx" stores the language for the texts,
        /// which are then loaded again.
        /// </summary>
        public static void SetAdditionalInfos(string sOptions)
        {
            // Each item is split on its first '=' only: "templang=de, other=1" stores "de" and
            // leaves the other item alone, and an empty string yields one empty item and changes
            // nothing.
            foreach (string sItem in sOptions.Split(','))
            {
                string[] asPair = sItem.Split(new char[] { '=' }, 2);
                if (asPair.Length == 2 && asPair[0].Trim().ToLower() == "templang")
                {
                    WriteStringToWinReg(LanguagesPath, Constants.WINREG_TEMPLANG, asPair[1].Trim());
                    // Reloads the texts right after each templang write, so later messages use the
                    // new language.
                    m_Constants.InitTexts();
                }
            }
        }

        /// <summary>
        /// Writes both language values without reloading the texts, unlike SetAdditionalInfos.
        /// </summary>
        public static void SetLanguageInfo(string sTempLang, string sDefLang)
        {
            WriteStringToWinReg(LanguagesPath, Constants.WINREG_TEMPLANG, sTempLang);
            WriteStringToWinReg(LanguagesPath, Constants.WINREG_DEFLANG, sDefLang);
        }

        #endregion

        #region Messages

        public static void ShowError(string sText, bool bActivationMode)
        {
            // The caption follows the mode: the activation caption, or its deactivation form when
            // bActivationMode is false.
            MessageBox.Show(sText, bActivationMode ? Constants.GUI_TEXTs.ACTIVATION_CAPTION : Constants.GUI_TEXTs.ACTIVATION_CAPTION_DEA,
                MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        public static void ShowException(Exception e, bool bActivationMode)
        {
            // The mode picks the prefix text, and the exception's message follows it directly.
            ShowError((bActivationMode ? Constants.GUI_TEXTs.ACTIVATION_EXCEPTION : Constants.GUI_TEXTs.ACTIVATION_EXCEPTION_DEA) + e.Message, bActivationMode);
        }

        public static void ShowInvalidLicence(string sText)
        {
            MessageBox.Show(sText, Constants.GUI_TEXTs.INVALID_LICENCE_CAPTION, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        /// <summary>
        /// Maps the service results that have their own text; every other value, OK included, gives
        /// UNKNOWN_ERROR.
        /// </summary>
        public static string RetValueToString(ReturnValueActivationWS retValue)
        {
            switch (retValue)
            {
                case ReturnValueActivationWS.CustomerNotFound:
                    return Constants.GUI_TEXTs.CUST_NOTFOUND;
                case ReturnValueActivationWS.ActivationNotFound:
                    return Constants.GUI_TEXTs.ACTIVATION_NOTFOUND;
                case ReturnValueActivationWS.NoCustomerProduct:
                    return Constants.GUI_TEXTs.LICENCE_NOTFOUND;
                case ReturnValueActivationWS.NotEnoughLicences:
                    return Constants.GUI_TEXTs.OUT_OF_LICENCES;
                case ReturnValueActivationWS.RKWasUsed:
                    return Constants.GUI_TEXTs.RK_WAS_USED;
                case ReturnValueActivationWS.NoProduct:
                    return Constants.GUI_TEXTs.PRODUCT_NOTFOUND;
                default:
                    return Constants.GUI_TEXTs.UNKNOWN_ERROR;
            }
        }

        public static void Trace(string sText)
        {
            // Goes to the configured trace listeners; the compiler leaves this call out when TRACE
            // isn't defined.
            System.Diagnostics.Trace.WriteLine(sText);
        }

        #endregion

        #region Products

        private static string ComponentPath(string sComponent)
        {
            // Each component has its own subkey under the components path, holding its product ID.
            return Constants.WINREGPATH_DATEVEG + @"\" + Constants.WINREGPATH_COMPONENTS + @"\" + sComponent;
        }

        private static string ReferencePath
        {
            get { return s_LicInfoPath + @"\" + Constants.WINREG_LICENCE_REFERENCE_CZ; }
        }

        /// <summary>
        /// The component's ProdID_CZ, and the product's reference "component;version;name".
        /// </summary>
        public static void SetProductInfo(int nProdId, string sComponent, int nVersion, string sDescription)
        {
            // Two records are written: the component's product ID, read back by GetProductID, and,
            // under the product ID, the reference text read by GetProductInfo. For ID 12,
            // component "A", version 902 and name "N", the reference is "A;902;N".
            WriteStringToWinReg(ComponentPath(sComponent), Constants.WINREG_PRODID_CZ, nProdId.ToString());
            WriteStringToWinReg(ReferencePath, nProdId.ToString(), sComponent + ";" + nVersion + ";" + sDescription);
        }

        public static bool GetProductID(string sComponent, out int nProdId)
        {
            // Returns false when the component or its value is missing or isn't a whole number;
            // nProdId is then 0.
            return Int32.TryParse(ReadStringFromWinReg(ComponentPath(sComponent), Constants.WINREG_PRODID_CZ), out nProdId);
        }

        /// <summary>
        /// The version is written with coMinorVersionPlaces minor digits: 902 gives "9.02".
        /// </summary>
        public static void GetProductInfo(int nProdId, out string sName, out string sVersion)
        {
            sName = "";
            sVersion = "";
            string sReference = ReadStringFromWinReg(ReferencePath, nProdId.ToString());
            // A missing reference leaves both outputs empty.
            if (sReference == null)
                return;
            // The split stops at SIZE_OF_REFERENCE_PARAMS pieces, so separators past that count
            // stay in the last piece; a version that isn't a number throws FormatException.
            string[] asParams = sReference.Split(new char[] { ';' }, Constants.SIZE_OF_REFERENCE_PARAMS);
            int nVersion = Int32.Parse(asParams[1]);
            int nMinorDiv = (int)Math.Pow(10, Constants.coMinorVersionPlaces);
            // With coMinorVersionPlaces at 2, 902 splits into 9 and 2, and the 2 is padded to
            // "02".
            sVersion = (nVersion / nMinorDiv).ToString() + Constants.coVersionDecimalSeparator
                + (nVersion % nMinorDiv).ToString().PadLeft(Constants.coMinorVersionPlaces, '0');
            sName = asParams[2];
        }

        /// <summary>
        /// "9.2,db-size,3,0,S," gives 902; a letter right after the number is the version char.
        /// </summary>
        public static int ParseVersion(string sVersion, out char cVerChar)
        {
            cVerChar = Constants.coRegularVersionChar;
            // Group 1 is the major number, group 2 the optional minor digits after the separator,
            // and group 3 an optional letter right after them; leading white space is skipped.
            Match m = Regex.Match(sVersion, @"^\s*(\d+)(?:\" + Constants.coVersionDecimalSeparator + @"(\d+))?([A-Za-z])?");
            // Text that doesn't start with a number gives 0 and the regular version char.
            if (!m.Success)
                return 0;
            if (m.Groups[3].Success)
                cVerChar = m.Groups[3].Value[0];
            // The minor digits are read as an integer: with two places, "9.2" gives 902 and "9.20"
            // gives 920.
            int nMinor = m.Groups[2].Success ? Int32.Parse(m.Groups[2].Value) : 0;
            return Int32.Parse(m.Groups[1].Value) * (int)Math.Pow(10, Constants.coMinorVersionPlaces) + nMinor;
        }

        #endregion

        #region Keys

        private static bool ReadLicInfo(string sName, out string sValue)
        {
            sValue = ReadStringFromWinReg(s_LicInfoPath, sName);
            // An empty value counts the same as a missing one.
            return !String.IsNullOrEmpty(sValue);
        }

        private static void WriteLicInfo(string sName, string sValue)
        {
            WriteStringToWinReg(s_LicInfoPath, sName, sValue);
        }

        private static bool DeleteLicInfo(string sName)
        {
            // Opened writable so the value can be deleted; a missing key or value returns false
            // without throwing.
            using (RegistryKey key = Registry.LocalMachine.OpenSubKey(s_LicInfoPath, true))
            {
                if (key == null || key.GetValue(sName) == null)
                    return false;
                key.DeleteValue(sName);
                return true;
            }
        }

        public static bool GetLicKey(int nProdId, out string sKey)
        {
            return ReadLicInfo(nProdId.ToString(), out sKey);
        }

        public static void WriteLicKey(int nProdId, string sKey)
        {
            WriteLicInfo(nProdId.ToString(), sKey);
        }

        public static void DeleteLicKey(int nProdId)
        {
            // Unlike DeleteMailRegKey, a missing licence key is an error here.
            if (!DeleteLicInfo(nProdId.ToString()))
                throw new ApplicationException(Constants.GUI_TEXTs.LICENCE_TO_DELETE_IS_MISSING);
        }

        /// <summary>
        /// Only a key of the old 15-character form.
        /// </summary>
        public static bool GetLicKey_Old(int nProdId, out string sKey)
        {
            // Hyphens are ignored in the length check, so "ABCDE-FGHIJ-KLMNO" counts as 15
            // characters.
            return GetLicKey(nProdId, out sKey) && RemoveHyphens(sKey).Length == CKey.coOldKeyLen;
        }

        public static bool GetTestKey(int nProdId, out string sKey)
        {
            return ReadLicInfo(Constants.TEST_PREFIX + nProdId, out sKey);
        }

        public static void WriteTestKey(int nProdId, string sKey)
        {
            WriteLicInfo(Constants.TEST_PREFIX + nProdId, sKey);
        }

        public static bool GetTestLicKey(int nProdId, out string sKey)
        {
            return ReadLicInfo(Constants.TESTLic_PREFIX + nProdId, out sKey);
        }

        public static void WriteTestLicKey(int nProdId, string sKey)
        {
            WriteLicInfo(Constants.TESTLic_PREFIX + nProdId, sKey);
        }

        public static bool GetMailRegKey(int nProdId, out string sKey)
        {
            return ReadLicInfo(Constants.MAIL_PREFIX + nProdId, out sKey);
        }

        public static void WriteMailRegKey(int nProdId, string sKey)
        {
            WriteLicInfo(Constants.MAIL_PREFIX + nProdId, sKey);
        }

        public static void DeleteMailRegKey(int nProdId)
        {
            // The result is ignored, so deleting a mail key that isn't there does nothing.
            DeleteLicInfo(Constants.MAIL_PREFIX + nProdId);
        }

        public static string GetCustomerId()
        {
            string sCustomerId;
            ReadLicInfo(Constants.WINREG_CUSTOMER_ID, out sCustomerId);
            // A missing customer ID reads as an empty string, never null.
            return sCustomerId ?? "";
        }

        public static void WriteCustomerId(string sCustomerId)
        {
            WriteLicInfo(Constants.WINREG_CUSTOMER_ID, sCustomerId);
        }

        public static int GetVerifyKey()
        {
            string sVerifyKey;
            int nVerifyKey;
            ReadLicInfo(Constants.WINREG_VERIFY_KEY, out sVerifyKey);
            // Missing or non-numeric text gives 0, because TryParse sets its out value to 0 on
            // failure.
            Int32.TryParse(sVerifyKey, out nVerifyKey);
            return nVerifyKey;
        }

        public static void WriteVerifyKey(int nVerifyKey)
        {
            WriteLicInfo(Constants.WINREG_VERIFY_KEY, nVerifyKey.ToString());
        }

        public static void WriteLastContinousCheckDate(int nProdId, DateTime date)
        {
            // Stored as tick-count text in local time and read back through ReadDate.
            WriteLicInfo(Constants.WINREG_LAST_CONTINOUS_CHECKDATE + nProdId, date.Ticks.ToString());
        }

        public static bool GetLastContinousCheckDate(int nProdId, out DateTime date)
        {
            return ReadDate(Constants.WINREG_LAST_CONTINOUS_CHECKDATE + nProdId, out date);
        }

        private static bool ReadDate(string sName, out DateTime date)
        {
            string sTicks;
            long nTicks = 0;
            // The missing case and unparsable text both leave nTicks at 0.
            bool bFound = ReadLicInfo(sName, out sTicks) && Int64.TryParse(sTicks, out nTicks);
            // Tick zero is DateTime.MinValue, so a caller that ignores the result sees a date at
            // the start of year 1.
            date = new DateTime(nTicks);
            return bFound;
        }

        public static void SetURL(string sURL)
        {
            WriteLicInfo(s_ServerUrlName, sURL);
        }

        /// <summary>
        /// The address set by SetServerURL, else the client's default address.
        /// </summary>
        public static void GetWSUrl(out string sURL)
        {
            // Falls back to the address built into the generated client when no address is stored
            // or it is empty.
            if (!ReadLicInfo(s_ServerUrlName, out sURL))
                sURL = new ActivationWS().Url;
        }

        /// <summary>
        /// Groups of five, as the activation panel's boxes.
        /// </summary>
        public static string InsertHyphens(string sKey)
        {
            StringBuilder sb = new StringBuilder();
            // Example: the 12-character key "ABCDEFGHIJKL" becomes "ABCDE-FGHIJ-KL"; an empty key
            // gives an empty string.
            for (int i = 0; i < sKey.Length; i += 5)
            {
                if (i > 0)
                    sb.Append('-');
                sb.Append(sKey.Substring(i, Math.Min(5, sKey.Length - i)));
            }
            return sb.ToString();
        }

        public static string RemoveHyphens(string sKey)
        {
            return sKey.Replace("-", "");
        }

        #endregion

        #region Checks

        /// <summary>
        /// This machine's code from all of HWComponents, below 2^25 so that it fills the key's
        /// five characters.
        /// </summary>
        public static ulong GetActHWId()
        {
            // Joins the disk size of this program's drive root, processor, computer name, MAC
            // address, memory size, platform and OS version. A change in any of them changes the
            // code, and CheckKey then reports NOT_MATCH_HW.
            string sHW = HWComponents.Disk.Size(Directory.GetDirectoryRoot(AppDomain.CurrentDomain.BaseDirectory))
                + "|" + HWComponents.Processor.Name()
                + "|" + HWComponents.Computer.ComputerName()
                + "|" + HWComponents.Network.MACAddress()
                + "|" + HWComponents.Memory.Size()
                + "|" + HWComponents.OSSystem.Platform()
                + "|" + HWComponents.OSSystem.Version();
            using (MD5 md5 = MD5.Create())
            {
                byte[] abHash = md5.ComputeHash(Encoding.UTF8.GetBytes(sHW));
                // The first eight hash bytes are read as an unsigned integer in the platform's
                // byte order and reduced modulo 2 to the power of 5 × HWCodeKeyLen.
                return BitConverter.ToUInt64(abHash, 0) % (1UL << (5 * CKey.HWCodeKeyLen));
            }
        }

        public static bool IsValidActivationKey(string sKey, int nProdId, int nVerNum, bool bSilent, out bool bTestLic)
        {
            // The last-start timestamp is checked here; only the longer overload with
            // bIgnoreLastActivationDate true skips it.
            return IsValidActivationKey(sKey, nProdId, nVerNum, bSilent, out bTestLic, false);
        }

        public static bool IsValidActivationKey(string sKey, int nProdId, int nVerNum, bool bSilent, out bool bTestLic,
            bool bIgnoreLastActivationDate)
        {
            bTestLic = false;
            CActivKey activKey = new CActivKey();
            if (!DecodeKey(activKey, sKey, bSilent))
                return false;
            // Set right after decoding, so the caller learns of a test key even when the checks
            // below fail; a key that won't decode leaves it false.
            bTestLic = (activKey.VerChar == Constants.coTestVersionChar);
            return CheckKey(activKey, nProdId, nVerNum, bSilent, bIgnoreLastActivationDate);
        }

        public static bool IsValidActivationKey_Old(string sKey, int nProdId, bool bSilent)
        {
            CActivKey_Old activKey = new CActivKey_Old();
            // Passes version 0, so the version check cannot fail for a non-negative key version;
            // the last-start check still runs.
            return DecodeKey(activKey, sKey, bSilent) && CheckKey(activKey, nProdId, 0, bSilent, false);
        }

        private static bool DecodeKey(CKey key, string sKey, bool bSilent)
        {
            try
            {
                // Any exception from Decode counts as an invalid key, shown with the key text
                // unless silent.
                key.Decode(sKey);
                return true;
            }
            catch (Exception)
            {
                if (!bSilent)
                    ShowInvalidLicence(String.Format(Constants.GUI_TEXTs.INVALID_LICENCE, sKey));
                return false;
            }
        }

        private static bool CheckKey(CKey key, int nProdId, int nVerNum, bool bSilent, bool bIgnoreLastActivationDate)
        {
            string sError = null;
            DateTime lastStart, today;
            // The first failing check sets the message, in the order product, hardware, version,
            // licence date, last start. For example, a key with VerNum 900 checked against 902
            // reports WRONG_VERSION followed by 902.
            if (key.Product_ID != nProdId)
                sError = Constants.GUI_TEXTs.WRONG_PRODUCTID + key.Product_ID;
            else if (key.HWKey != GetActHWId())
                sError = Constants.GUI_TEXTs.NOT_MATCH_HW;
            else if (key.VerNum < nVerNum)
                sError = Constants.GUI_TEXTs.WRONG_VERSION + nVerNum;
            else if (key.LicenceDate < DateTime.Now)
                sError = Constants.GUI_TEXTs.LICENCE_EXPIRED + key.LicenceDate.ToShortDateString();
            else if (!bIgnoreLastActivationDate && !CheckLastStartRead(nProdId, out lastStart, out today))
                sError = Constants.GUI_TEXTs.LICENCE_EXPIRED_PENALTY + today.ToShortDateString();

            if (sError == null)
                return true;
            // Silent callers get only false, with no message box.
            if (!bSilent)
                ShowInvalidLicence(sError);
            return false;
        }

        /// <summary>
        /// 1 (reactivation) or 2 (expiry) within ExpirationDaysInMonth of the licence's end, else 0.
        /// </summary>
        public static int EndLicIsComming(string sKey, out string sEndDate)
        {
            CActivKey activKey = new CActivKey();
            activKey.Decode(sKey);
            sEndDate = activKey.LicenceDate.ToShortDateString();
            // TotalDays keeps the fraction: 10.5 days left against a limit of 30 is within, and a
            // date already past also counts as within.
            if ((activKey.LicenceDate - DateTime.Now).TotalDays > Constants.ExpirationDaysInMonth)
                return Constants.END_LIC_COMING_NO;
            return activKey.Reactivate ? Constants.END_LIC_COMING_REACTIVATION : Constants.END_LIC_COMING_EXPIRY;
        }

        public static void CheckLastStartInit(int nProdId, string sKey)
        {
            // The only place that writes the last-start timestamp; CheckLastStartRead reads it
            // without updating it.
            WriteLicInfo(Constants.TIMESTAMP_PREFIX + nProdId, DateTime.Now.Ticks.ToString());
        }

        /// <summary>
        /// today is the last day that runs are allowed: this day, or ExpirationPenalty days before
        /// it when the clock was set back before the last recorded start by more than
        /// TimeChangeHoursAllowed. Returns false in that case.
        /// </summary>
        public static bool CheckLastStartRead(int nProdId, out DateTime lastStart, out DateTime today)
        {
            today = DateTime.Today;
            // With no timestamp stored, lastStart is tick zero, so the difference is far negative
            // and the check passes.
            ReadDate(Constants.TIMESTAMP_PREFIX + nProdId, out lastStart);
            // Passes unless the recorded start lies more than TimeChangeHoursAllowed hours after
            // the current time; for example, with 24 allowed, a start recorded 30 hours ahead
            // fails.
            if (lastStart - DateTime.Now <= TimeSpan.FromHours(Constants.TimeChangeHoursAllowed))
                return true;
            // today is moved by ExpirationPenalty days, and CheckKey shows that date in
            // LICENCE_EXPIRED_PENALTY.
            today = today.AddDays(Constants.ExpirationPenalty);
            return false;
        }

        public static bool IsTerminalServer()
        {
            // True when the program runs in a Remote Desktop session.
            return SystemInformation.TerminalServerSession;
        }

        public static int ExtractLicencesCntFromLicKey(string sKey)
        {
            CActivKey activKey = new CActivKey();
            activKey.Decode(sKey);
            return activKey.LicenceNum;
        }

        /// <summary>
        /// TOO_MANY_WTS_INSTANCES when more instances of this program run than there are licences.
        /// </summary>
        public static bool CheckRunningInstances(int nProdId, string sComponent, string sVersion, int nLicCnt)
        {
            // Counts processes with this process's name, this one included: with nLicCnt 2, a
            // third running copy gives 3 and the check fails.
            int nInstances = Process.GetProcessesByName(Process.GetCurrentProcess().ProcessName).Length;
            if (nInstances <= nLicCnt)
                return true;
            // The format receives the instance count first and the licence count second.
            ShowInvalidLicence(String.Format(Constants.GUI_TEXTs.TOO_MANY_WTS_INSTANCES, nInstances, nLicCnt));
            return false;
        }

        public static string CalculateDeactivationKey(int nProdId)
        {
            string sKey;
            // A product with no stored licence key can't be deactivated, so this throws.
            if (!GetLicKey(nProdId, out sKey))
                throw new ApplicationException(Constants.GUI_TEXTs.LICENCE_TO_DELETE_IS_MISSING);
            return CDeactivKey.GetDeactivationKey(sKey);
        }

        #endregion

        #region Files

        public static void SaveDialogTXT(string sName, string sText)
        {
            using (SaveFileDialog dlg = new SaveFileDialog())
            {
                dlg.Filter = Constants.GUI_TEXTs.TEXT_FILE_FILTER;
                dlg.FileName = sName;
                // Nothing is written when the dialog is cancelled; an existing file is
                // overwritten.
                if (dlg.ShowDialog() == DialogResult.OK)
                    File.WriteAllText(dlg.FileName, sText);
            }
        }

        public static void PrintText(string sText)
        {
            using (PrintDocument doc = new PrintDocument())
            using (PrintDialog dlg = new PrintDialog())
            using (Font font = new Font("Arial", 10))
            {
                // The whole text is drawn once inside the page margins; HasMorePages stays false,
                // so only one page is printed.
                doc.PrintPage += delegate(object sender, PrintPageEventArgs e)
                {
                    e.Graphics.DrawString(sText, font, Brushes.Black, e.MarginBounds);
                };
                dlg.Document = doc;
                // Print runs before the using block ends, so the font and document are still alive
                // while the page is drawn.
                if (dlg.ShowDialog() == DialogResult.OK)
                    doc.Print();
            }
        }

        #endregion
    }//end class
}//end namespace
