/*
 * Sets up the program's user-facing texts and its shared settings: registry locations and value
 * names, licence-type and version codes, and the defaults for licence expiry. Creating a Constants
 * instance first picks a UI culture, trying several registry values and then the current culture.
 * It sets that culture on the generated Properties.Resources class. It then copies every localized
 * resource string, passed through Utility.SetCrLf, into the static fields of GUI_TEXTs. Because
 * those fields are static, the culture lookup must finish before any of them is read, and each new
 * instance overwrites the texts for the whole process.
 */
using System;

namespace PrinoVo
{
    /// <summary>
    /// Only the constructor, InitTexts and m_ResourceManager are instance members, and InitTexts
    /// changes only static state. A second instance therefore repeats the registry lookup and
    /// overwrites Properties.Resources.Culture and every GUI_TEXTs field for all callers.
    /// </summary>
    public class Constants
    {
        /// <summary>
        /// This is the same ResourceManager the generated Resources class uses. InitTexts uses it
        /// only to check whether a resource set exists for the culture it is trying; the texts
        /// themselves are read through the Properties.Resources properties.
        /// </summary>
        private System.Resources.ResourceManager m_ResourceManager = Properties.Resources.ResourceManager;

        #region Initialisation

        /// <summary>
        /// All the localization work runs from the constructor. Until a Constants object is
        /// created, GUI_TEXTs holds only the English literals declared in that class.
        /// </summary>
        public Constants()
        {
            InitTexts();
        }
     
        #endregion

        /// <summary>
        /// The order of steps matters: Properties.Resources.Culture must be chosen before the copy
        /// block below, because each Properties.Resources property looks its string up in that
        /// culture. The lookup in the try block is guarded by the catch, but the copy block runs
        /// outside the try. An exception thrown there therefore reaches the caller, and the
        /// constructor with it.
        /// </summary>
        public void InitTexts()
        {
            try
            {
                string tsSubKeyPath, tsValue;
                int k = 0;
                // Path.Combine joins the two names with the Windows directory separator. The
                // result is WINREGPATH_LICADDITIONALINFOS followed by \LanguageSettings. This is
                // the same key as LicenceCultureInfo, but with the leading Software\ that the
                // WINREGPATH_* values carry.
                tsSubKeyPath = System.IO.Path.Combine(WINREGPATH_LICADDITIONALINFOS, WINREGPATH_LANGUAGES);
                tsValue = Utility.ReadStringFromWinReg(tsSubKeyPath, WINREG_DEFLANG);

                // When the licence key has no language value, the value is read from the key named
                // by TORDERELCultureInfo instead and handed to Utility.SetLanguageInfo. The loop
                // below always reassigns tsValue at k = 0, so the value read here has no other
                // effect on the culture chosen.
                if (tsValue == null || tsValue == "")
                {
                    tsValue = Utility.ReadStringFromWinReg(TORDERELCultureInfo, WINREG_DEFLANG);
                    if (tsValue != null)
                        Utility.SetLanguageInfo("", tsValue);
                }

                // Three sources are tried in turn, and the first one that yields a usable culture
                // wins. Example: TempLang is empty and the default-language value is "de-DE". At k
                // = 0 the empty-value check fails and k becomes 1. At k = 1 the culture is set to
                // de-DE, a resource set is found, and the loop breaks. The current culture is
                // never consulted.
                do
                {
                    switch (k)
                    {
                        case 0:
                            // The TempLang value is tried first, so it overrides the default
                            // language stored under the same key.
                            tsValue = Utility.ReadStringFromWinReg(tsSubKeyPath, WINREG_TEMPLANG);
                            break;
                        case 1:
                            tsValue = Utility.ReadStringFromWinReg(tsSubKeyPath, WINREG_DEFLANG);
                            break;
                        case 2:
                            // The last source is the thread's current culture. Its Name is empty
                            // for the invariant culture, so that case fails the length check, and
                            // the loop ends with the culture left at whatever was last assigned.
                            tsValue = System.Globalization.CultureInfo.CurrentCulture.Name;
                            break;
                    }
                    // A null or empty value from the registry skips this source without touching
                    // Properties.Resources.Culture.
                    if (tsValue != null && tsValue.Length > 0)
                    {
                        // The culture is assigned before it is checked. If the check below fails,
                        // this culture stays in effect unless a later step replaces it. Passing
                        // true lets the user's overrides in Windows regional settings apply when
                        // the name matches the user's current culture. A name the runtime does not
                        // recognize throws here and ends in the catch.
                        Properties.Resources.Culture = new System.Globalization.CultureInfo(tsValue, true);
                        // With tryParents set to true, the ResourceManager falls back through
                        // parent cultures to the neutral resources. A parent's set therefore
                        // satisfies this check even when no resources exist for the exact culture.
                        if (m_ResourceManager.GetResourceSet(Properties.Resources.Culture, true, true) != null)
                            break;
                    }
                    // The loop always ends after at most three passes, because k only grows and
                    // the while condition stops at 3.
                    k++;
                } while (k < 3);
            }
            catch
            {
                // Any failure in the lookup, such as a registry read error or an unknown culture
                // name, lands here. The culture is then rebuilt from the current culture's name,
                // using the default user-override behaviour.
                Properties.Resources.Culture = new System.Globalization.CultureInfo(System.Globalization.CultureInfo.CurrentCulture.Name);
            }

            //Überschriften und allgemeine Texte

            GUI_TEXTs.MAINFORM_CAPTION = Utility.SetCrLf(Properties.Resources.MAINFORM_CAPTION);
            // Each line here reads one resource in the culture chosen above and replaces the
            // matching English default in GUI_TEXTs. A resource added to the project needs a line
            // of its own, or its text never reaches GUI_TEXTs.
            GUI_TEXTs.MAINFORM_CAPTION_DEA = Utility.SetCrLf(Properties.Resources.MAINFORM_CAPTION_DEA);
            GUI_TEXTs.MAINFORM_HEAD1 = Utility.SetCrLf(Properties.Resources.MAINFORM_HEAD1);
            GUI_TEXTs.MAINFORM_HEAD1_DEA = Utility.SetCrLf(Properties.Resources.MAINFORM_HEAD1_DEA);
            GUI_TEXTs.MAINFORM_HEAD2 = Utility.SetCrLf(Properties.Resources.MAINFORM_HEAD2);
            GUI_TEXTs.MAINFORM_HEAD2_DEA = Utility.SetCrLf(Properties.Resources.MAINFORM_HEAD2_DEA);
            GUI_TEXTs.MAINPANEL_INFO1 = Utility.SetCrLf(Properties.Resources.MAINPANEL_INFO1);
            GUI_TEXTs.MAINPANEL_INFO1_DEA = Utility.SetCrLf(Properties.Resources.MAINPANEL_INFO1_DEA);
            GUI_TEXTs.MAINPANEL_CUSTNUM = Utility.SetCrLf(Properties.Resources.MAINPANEL_CUSTNUM);
            GUI_TEXTs.MAINPANEL_REGKESY = Utility.SetCrLf(Properties.Resources.MAINPANEL_REGKESY);
            GUI_TEXTs.MAILPANEL_DEACTKEY = Utility.SetCrLf(Properties.Resources.MAILPANEL_DEACTKEY);
            GUI_TEXTs.MAINPANEL_INFO2 = Utility.SetCrLf(Properties.Resources.MAINPANEL_INFO2);
            GUI_TEXTs.MAINPANEL_INFO2_DEA = Utility.SetCrLf(Properties.Resources.MAINPANEL_INFO2_DEA);
            GUI_TEXTs.MAINPANEL_INET = Utility.SetCrLf(Properties.Resources.MAINPANEL_INET);
            GUI_TEXTs.MAINPANEL_PHONE = Utility.SetCrLf(Properties.Resources.MAINPANEL_PHONE);
            GUI_TEXTs.MAINPANEL_MAIL = Utility.SetCrLf(Properties.Resources.MAINPANEL_MAIL);
            GUI_TEXTs.MAINPANEL_GROUPBOX = Utility.SetCrLf(Properties.Resources.MAINPANEL_GROUPBOX);
            GUI_TEXTs.MAINPANEL_WTS_GROUPBOX = Utility.SetCrLf(Properties.Resources.MAINPANEL_WTS_GROUPBOX);
            GUI_TEXTs.MAINPANEL_WTS_LICENCES_CNT = Utility.SetCrLf(Properties.Resources.MAINPANEL_WTS_LICENCES_CNT);

            GUI_TEXTs.INETPANEL_INFO1 = Utility.SetCrLf(Properties.Resources.INETPANEL_INFO1);
            GUI_TEXTs.CONFIRMPANEL_INFO1PHONE = Utility.SetCrLf(Properties.Resources.CONFIRMPANEL_INFO1PHONE);
            GUI_TEXTs.CONFIRMPANEL_INFO2PHONE = Utility.SetCrLf(Properties.Resources.CONFIRMPANEL_INFO2PHONE);

            GUI_TEXTs.CONFIRMPANEL_INFO1MAIL = Utility.SetCrLf(Properties.Resources.CONFIRMPANEL_INFO1MAIL);
            GUI_TEXTs.CONFIRMPANEL_INFO2MAIL = Utility.SetCrLf(Properties.Resources.CONFIRMPANEL_INFO2MAIL);

            GUI_TEXTs.INETPANEL_INFO1_DEA = Utility.SetCrLf(Properties.Resources.INETPANEL_INFO1_DEA);
            GUI_TEXTs.INETPANEL_INFO2 = Utility.SetCrLf(Properties.Resources.INETPANEL_INFO2);
            GUI_TEXTs.INETPANEL_INFO2_DEA = Utility.SetCrLf(Properties.Resources.INETPANEL_INFO2_DEA);
            GUI_TEXTs.PHONEPANEL_INFO1 = Utility.SetCrLf(Properties.Resources.PHONEPANEL_INFO1);
            GUI_TEXTs.PHONEPANEL_INFO1_DEA = Utility.SetCrLf(Properties.Resources.PHONEPANEL_INFO1_DEA);
            GUI_TEXTs.PHONEPANEL_INFO2 = Utility.SetCrLf(Properties.Resources.PHONEPANEL_INFO2);
            GUI_TEXTs.PHONEPANEL_INFO3 = Utility.SetCrLf(Properties.Resources.PHONEPANEL_INFO3);
            GUI_TEXTs.MAILPANEL_INFO1 = Utility.SetCrLf(Properties.Resources.MAILPANEL_INFO1);
            GUI_TEXTs.MAILPANEL_INFO1_DEA = Utility.SetCrLf(Properties.Resources.MAILPANEL_INFO1_DEA);
            GUI_TEXTs.MAILPANEL_INFO2 = Utility.SetCrLf(Properties.Resources.MAILPANEL_INFO2);
            GUI_TEXTs.MAILBODY = Utility.SetCrLf(Properties.Resources.MAILBODY);
            GUI_TEXTs.MAILBODY_DEA = Utility.SetCrLf(Properties.Resources.MAILBODY_DEA);
            GUI_TEXTs.MAILSUBJECT = Utility.SetCrLf(Properties.Resources.MAILSUBJECT);
            GUI_TEXTs.MAILSUBJECT_DEA = Utility.SetCrLf(Properties.Resources.MAILSUBJECT_DEA);

            GUI_TEXTs.ACTIVPANEL_INFO1 = Utility.SetCrLf(Properties.Resources.ACTIVPANEL_INFO1);
            GUI_TEXTs.ACTIVPANEL_ACTIVKEY = Utility.SetCrLf(Properties.Resources.ACTIVPANEL_ACTIVKEY);
            GUI_TEXTs.ACTIVPANEL_INFO2 = Utility.SetCrLf(Properties.Resources.ACTIVPANEL_INFO2);
            GUI_TEXTs.FINISHPANEL_INFO1 = Utility.SetCrLf(Properties.Resources.FINISHPANEL_INFO1);
            GUI_TEXTs.FINISHPANEL_INFO1_DEA = Utility.SetCrLf(Properties.Resources.FINISHPANEL_INFO1_DEA);
            GUI_TEXTs.FINISHPANEL_INFO2 = Utility.SetCrLf(Properties.Resources.FINISHPANEL_INFO2);
            GUI_TEXTs.FINISHPANEL_INFO2_DEA = Utility.SetCrLf(Properties.Resources.FINISHPANEL_INFO2_DEA);
            GUI_TEXTs.ACTIVATION_SUMMARY = Utility.SetCrLf(Properties.Resources.ACTIVATION_SUMMARY);
            GUI_TEXTs.ACTIVATION_SUMMARY_DEA = Utility.SetCrLf(Properties.Resources.ACTIVATION_SUMMARY_DEA);

            GUI_TEXTs.SAVE_AS_NAME = Utility.SetCrLf(Properties.Resources.SAVE_AS_NAME);
            GUI_TEXTs.SAVE_AS_NAME_DEA = Utility.SetCrLf(Properties.Resources.SAVE_AS_NAME_DEA);

            GUI_TEXTs.BTN_MAILSEND = Utility.SetCrLf(Properties.Resources.BTN_MAILSEND);
            GUI_TEXTs.BTN_MAILSAVE = Utility.SetCrLf(Properties.Resources.BTN_MAILSAVE);
            GUI_TEXTs.BTN_FWD = Utility.SetCrLf(Properties.Resources.BTN_FWD);
            GUI_TEXTs.BTN_FINISH = Utility.SetCrLf(Properties.Resources.BTN_FINISH);
            GUI_TEXTs.BTN_BCK = Utility.SetCrLf(Properties.Resources.BTN_BCK);
            GUI_TEXTs.BTN_CNC = Utility.SetCrLf(Properties.Resources.BTN_CNC);
            GUI_TEXTs.BTN_ACTIVSAVE = Utility.SetCrLf(Properties.Resources.BTN_ACTIVSAVE);
            GUI_TEXTs.BTN_ACTIVPRINT = Utility.SetCrLf(Properties.Resources.BTN_ACTIVPRINT);

            //Proxy-Support
            GUI_TEXTs.INETPANEL_USEPROXY = Utility.SetCrLf(Properties.Resources.INETPANEL_USEPROXY);
            // The proxy texts follow the same pattern and are reassigned on every InitTexts call
            // like the rest.
            GUI_TEXTs.PROXYPANEL_INFO1 = Utility.SetCrLf(Properties.Resources.PROXYPANEL_INFO1);
            GUI_TEXTs.PROXYPANEL_ADRESS = Utility.SetCrLf(Properties.Resources.PROXYPANEL_ADRESS);
            GUI_TEXTs.PROXYPANEL_PORT = Utility.SetCrLf(Properties.Resources.PROXYPANEL_PORT);
            GUI_TEXTs.PROXYPANEL_USER = Utility.SetCrLf(Properties.Resources.PROXYPANEL_USER);
            GUI_TEXTs.PROXYPANEL_PASSW = Utility.SetCrLf(Properties.Resources.PROXYPANEL_PASSW);

            //Verschiedenes
            GUI_TEXTs.ACTIVATION_CAPTION = Utility.SetCrLf(Properties.Resources.ACTIVATION_CAPTION);
            // This group and the next two are plain assignments like the ones above. Their format
            // items, such as {0} in INVALID_LICENCE, stay in the text for the caller to fill in.
            GUI_TEXTs.ACTIVATION_CAPTION_DEA = Utility.SetCrLf(Properties.Resources.ACTIVATION_CAPTION_DEA);
            GUI_TEXTs.INVALID_LICENCE_CAPTION = Utility.SetCrLf(Properties.Resources.INVALID_LICENCE_CAPTION);
            GUI_TEXTs.TEXT_FILE_FILTER = Utility.SetCrLf(Properties.Resources.TEXT_FILE_FILTER);
            GUI_TEXTs.ACTIVATION_EXCEPTION = Utility.SetCrLf(Properties.Resources.ACTIVATION_EXCEPTION);
            GUI_TEXTs.ACTIVATION_EXCEPTION_DEA = Utility.SetCrLf(Properties.Resources.ACTIVATION_EXCEPTION_DEA);
            GUI_TEXTs.REGKEY_NOTFOUND = Utility.SetCrLf(Properties.Resources.REGKEY_NOTFOUND);
            GUI_TEXTs.PRODID_CZ_NOTFOUND = Utility.SetCrLf(Properties.Resources.PRODID_CZ_NOTFOUND);
            GUI_TEXTs.PRODID_CZ_INVALID = Utility.SetCrLf(Properties.Resources.PRODID_CZ_INVALID);
            GUI_TEXTs.CUST_ID_MISSING = Utility.SetCrLf(Properties.Resources.CUST_ID_MISSING);
            GUI_TEXTs.ACTIVATION_KEY_INVALID = Utility.SetCrLf(Properties.Resources.ACTIVATION_KEY_INVALID);
            GUI_TEXTs.REG_WRITE_FAILED = Utility.SetCrLf(Properties.Resources.REG_WRITE_FAILED);
            GUI_TEXTs.INVALID_LICENCE_CNT = Utility.SetCrLf(Properties.Resources.INVALID_LICENCE_CNT);

            //Meldungen direkt von Server
            GUI_TEXTs.CUST_NOTFOUND = Utility.SetCrLf(Properties.Resources.CUST_NOTFOUND);
            GUI_TEXTs.ACTIVATION_NOTFOUND = Utility.SetCrLf(Properties.Resources.ACTIVATION_NOTFOUND);
            GUI_TEXTs.LICENCE_NOTFOUND = Utility.SetCrLf(Properties.Resources.LICENCE_NOTFOUND);
            GUI_TEXTs.OUT_OF_LICENCES = Utility.SetCrLf(Properties.Resources.OUT_OF_LICENCES);
            GUI_TEXTs.RK_WAS_USED = Utility.SetCrLf(Properties.Resources.RK_WAS_USED);
            GUI_TEXTs.PRODUCT_NOTFOUND = Utility.SetCrLf(Properties.Resources.PRODUCT_NOTFOUND);
            GUI_TEXTs.UNKNOWN_ERROR = Utility.SetCrLf(Properties.Resources.UNKNOWN_ERROR);

            //Meldungen direkt von der DLL - umgeschrieben
            GUI_TEXTs.INVALID_LICENCE = Utility.SetCrLf(Properties.Resources.INVALID_LICENCE);
            GUI_TEXTs.INVALID_LICENCE_SHORT = Utility.SetCrLf(Properties.Resources.INVALID_LICENCE_SHORT);
            GUI_TEXTs.NOT_MATCH_HW = Utility.SetCrLf(Properties.Resources.NOT_MATCH_HW);
            GUI_TEXTs.LICENCE_EXPIRED = Utility.SetCrLf(Properties.Resources.LICENCE_EXPIRED);
            GUI_TEXTs.LICENCE_EXPIRED_SHORT = Utility.SetCrLf(Properties.Resources.LICENCE_EXPIRED_SHORT);
            GUI_TEXTs.WRONG_PRODUCTID = Utility.SetCrLf(Properties.Resources.WRONG_PRODUCTID);
            GUI_TEXTs.WRONG_VERSION = Utility.SetCrLf(Properties.Resources.WRONG_VERSION);
            GUI_TEXTs.TOO_MANY_WTS_INSTANCES = Utility.SetCrLf(Properties.Resources.TOO_MANY_WTS_INSTANCES);
            GUI_TEXTs.LICENCE_EXPIRED_PENALTY = Utility.SetCrLf(Properties.Resources.LICENCE_EXPIRED_PENALTY);
            GUI_TEXTs.NOT_A_TEST_VERSION = Utility.SetCrLf(Properties.Resources.NOT_A_TEST_VERSION);
            GUI_TEXTs.LICENCE_TO_DELETE_IS_MISSING = Utility.SetCrLf(Properties.Resources.LICENCE_TO_DELETE_IS_MISSING);

            // These captions and texts are also loaded on every InitTexts call.
            // REACTIVATION_IS_COMING_TEXT and EXPIRY_IS_COMING_TEXT each carry one {0} item.
            GUI_TEXTs.REACTIVATION_IS_COMING_TEXT = Utility.SetCrLf(Properties.Resources.REACTIVATION_IS_COMING_TEXT);
            GUI_TEXTs.REACTIVATION_IS_COMING_CAPTION = Utility.SetCrLf(Properties.Resources.REACTIVATION_IS_COMING_CAPTION);
            GUI_TEXTs.EXPIRY_IS_COMING_TEXT = Utility.SetCrLf(Properties.Resources.EXPIRY_IS_COMING_TEXT);
            GUI_TEXTs.EXPIRY_IS_COMING_CAPTION = Utility.SetCrLf(Properties.Resources.EXPIRY_IS_COMING_CAPTION);

            // The last copy. After it, GUI_TEXTs reflects only the culture chosen in this call.
            GUI_TEXTs.TESTACTIVATION_PERIOD = Utility.SetCrLf(Properties.Resources.TESTACTIVATION_PERIOD);

        }

        #region Const-Variables

        /// <summary>
        /// These members are const, so the C# compiler copies their values into each assembly that
        /// uses them. After changing a value here, every such assembly must be rebuilt, or it keeps
        /// the old value.
        /// </summary>
        public const int SIZE_OF_REFERENCE_PARAMS = 3;
        public const int DEMO_PRODUCT_ID = 99999;
        public const int TEST_VERSION_EXPIRY = 30;
        /// <summary>
        /// The four licence-type codes are the distinct integers 0 to 3.
        /// </summary>
        public const int LIC_TYPE_NO_LIC = 0;
        public const int LIC_TYPE_FULL_LIC = 1;
        public const int LIC_TYPE_TEST_LIC = 2;
        public const int LIC_TYPE_OLD_LIC = 3;
        /// <summary>
        /// These three codes are likewise distinct, from 0 to 2, and form a separate set from the
        /// licence-type codes.
        /// </summary>
        public const int END_LIC_COMING_NO = 0;
        public const int END_LIC_COMING_REACTIVATION = 1;
        public const int END_LIC_COMING_EXPIRY = 2;
        /// <summary>
        /// The version-kind markers are char constants, not strings. They compare with == against
        /// single characters, not against strings such as TEST_PREFIX below.
        /// </summary>
        public const char coRegularVersionChar = 'R';
        public const char coTestVersionChar = 'T';
        public const char coOldVersionChar = 'O';
        public const int coMinorVersionPlaces = 2;
        public const char coVersionDecimalSeparator = '.';

        #region Ressourcen-Texte

        /// <summary>
        /// Unlike the const members above, these and the fields below are ordinary static fields.
        /// Any code can reassign them at run time, and callers read the current value rather than a
        /// compiled-in copy.
        /// </summary>
        public static string WINREGPATH_DATEVEG = @"Software\DATEVeG";
        public static string WINREGPATH_TORDEREL = @"Software\TORDEREL";

        public static string WINREGPATH_COMPONENTS = "Components";
        public static string WINREGPATH_VERSIONS = "Versions";
        public static string WINREGPATH_ADDITIONALINFOS = "AdditionalInfos";

        /// <summary>
        /// This literal contains the segment names COMPONENTS, VERSIONS and ADDITIONALINFOS
        /// declared above, written out in one string. Changing those fields does not change this
        /// path.
        /// </summary>
        public static string WINREGPATH_LICADDITIONALINFOS = @"Software\DATEVeG\Components\LINT0000\Versions\1.0\AdditionalInfos";

        /// <summary>
        /// Unlike the WINREGPATH_* values, these two paths have no leading "Software\".
        /// TORDERELCultureInfo is passed to Utility.ReadStringFromWinReg exactly as written here.
        /// </summary>
        public const string LicenceCultureInfo = @"DATEVeG\Components\LINT0000\Versions\1.0\AdditionalInfos\LanguageSettings";
        public const string TORDERELCultureInfo = @"DATEVeG\AdditionalInfos\ConfigDB\LanguageSettings\TORDERELPlattform";

        /// <summary>
        /// This is the only subkey InitTexts combines with WINREGPATH_LICADDITIONALINFOS.
        /// </summary>
        public static string WINREGPATH_LANGUAGES = @"LanguageSettings";

        public static string WINREG_PRODUCT_COMPVERSION = "CompVersion";

        public static string WINREG_PRODID_CZ = "ProdID_CZ";
        public static string WINREG_CUSTOMER_ID = "CustomerId";
        public static string WINREG_VERIFY_KEY = "VerifyKey";

        public static string WINREG_LAST_CONTINOUS_CHECKDATE = "LastContinousCheckDate";
        public static string WINREG_LICENCE_INFO_CZ = "LicenceInfos_CZ";
        public static string WINREG_LICENCE_REFERENCE_CZ = "Reference";

        public static string WINREG_MAIL = "Mail";

        public static string INFOVERSION_PREFIX = "V.";

        public static string WINREG_TEMPSETTINGSFILE = "TempSettingsFile";
        public static string WINREG_SETTINGSFILE = "SettingsFile";
        public static string WINREG_LICPARAMFILE = "LicParamFile";

        /// <summary>
        /// This value name is checked in the first pass of the InitTexts loop, ahead of
        /// WINREG_DEFLANG.
        /// </summary>
        public static string WINREG_TEMPLANG = "TempLang";
        /// <summary>
        /// InitTexts uses this value name in three places: the first read under the licence key,
        /// the read under TORDERELCultureInfo, and the second pass of the loop.
        /// </summary>
        public static string WINREG_DEFLANG = "";

        public static string RegInfoGUID = @"Software\Classes\CLSID\{A1775108-FB81-4f81-B41B-EDD196675E4B}\Version";

        public static string TEST_PREFIX = "T";
        public static string TESTLic_PREFIX = "L";
        public static string TIMESTAMP_PREFIX = "S";
        public static string MAIL_PREFIX = "M";

        //Anzahl der Tage, die die Lizenz für ein Internetlizenzierung haltbar ist,
        public static int ExpirationDays = 365;
        //Anzahl der Tage in ein Monat, die die Lizenz für ein Internetlizenzierung haltbar ist,
        public static int ExpirationDaysInMonth = 30;
        //Stafe für zurücksetzen des Systemdatum
        public static int ExpirationPenalty = -2;
        //Zeitunterschied den akzeptierbar ist, nach eine Änderung des Systemzeit
        public static int TimeChangeHoursAllowed = 1;

        /// <summary>
        /// These two fields start out empty and are not set by InitTexts. Any code that reads them
        /// gets whatever some other code assigned last.
        /// </summary>
        public static string COMPONENTNAME = "";
        public static string COMPVERSION = "";

        #endregion
        #endregion
        #region Anwendungstexte

        /// <summary>
        /// All members are static. The public constructor is empty, so an instance has no state of
        /// its own. The initializers are the English texts in force until Constants.InitTexts
        /// replaces them with localized ones.
        /// </summary>
        public class GUI_TEXTs
        {
            public GUI_TEXTs()
            {
            }

            /// <summary>
            /// The two captions each take two format items, {0} and {1}. Formatting them with fewer
            /// arguments makes string.Format throw a FormatException.
            /// </summary>
            public static string MAINFORM_CAPTION = "Application activation {0} Version {1}";
            public static string MAINFORM_CAPTION_DEA = "Application deactivation {0} Version {1}";
            public static string MAINFORM_HEAD1 = "Welcome to the assistant for activation of application \"{0}\"";
            public static string MAINFORM_HEAD1_DEA = "Welcome to the assistant for deactivation of application \"{0}\"";
            public static string MAINFORM_HEAD2 = "The assistant provides user during process of activation";
            public static string MAINFORM_HEAD2_DEA = "The assistant provides user during process of deactivation";
            public static string MAINPANEL_INFO1 = "Application \"{0}\" has not been activated. For use you have to activate it.";
            public static string MAINPANEL_INFO1_DEA = "Deactivation makes this licence available for activation on another computer.";
            public static string MAINPANEL_INFO2 = "Choose desired activation procedure: ";
            public static string MAINPANEL_INFO2_DEA = "Choose desired deactivation procedure:";
            public static string MAINPANEL_CUSTNUM = "Customer number";
            /// <summary>
            /// InitTexts has no assignment for this field, so it keeps the literal here in every
            /// culture.
            /// </summary>
            public static string MAINPANEL_VERIFYKEY = "VerifyKey";
            public static string MAINPANEL_REGKESY = "Registration code";
            public static string MAINPANEL_INET = "via internet";
            public static string MAINPANEL_PHONE = "by telephone";
            public static string MAINPANEL_MAIL = "Email";
            public static string MAINPANEL_GROUPBOX = "Activation";
            public static string MAINPANEL_WTS_GROUPBOX = "Terminal Services";
            public static string MAINPANEL_WTS_LICENCES_CNT = "Count of licences:";

            public static string INETPANEL_INFO1 = "The activation via Internet was choosen. This needs a connection to the Internet.";
            public static string INETPANEL_INFO1_DEA = "Most comfortable kind of deactivation was choosen. The automatic deactivation via Internet needs a connection to the Internet,  for searching www. pages.";
            public static string INETPANEL_INFO2 = "Click on button 'Next' starts activation of the application on this computer. During activation you will be connected to the activation center. ";
            public static string INETPANEL_INFO2_DEA = "Click on button 'Next' starts deactivation of the application on this computer. During activation you will be connected to the activation center.";
            public static string INETPANEL_USEPROXY = "Use proxy server";
            public static string PROXYPANEL_INFO1 = "Type in proxy server, port, user name and password:";
            public static string PROXYPANEL_ADRESS = "Address:";
            public static string PROXYPANEL_PORT = "Port:";
            public static string PROXYPANEL_USER = "User name:";
            public static string PROXYPANEL_PASSW = "Password:";
            /// <summary>
            /// This text contains two format items and an embedded \r\n. PHONEPANEL_INFO1_DEA and
            /// CONFIRMPANEL_INFO2PHONE also take two items each.
            /// </summary>
            public static string PHONEPANEL_INFO1 = "For activation via telephone call {0} (Service time - {1}).\r\nIf a telephone connection not possible use activation via email.";
            public static string PHONEPANEL_INFO1_DEA = "To perform a deactivation via telephone you should call the phone number: {0} (Service time - {1}). If no service time  you should perform deactivation via email.";
            public static string PHONEPANEL_INFO2 = "Contact system administrator and give him following information:";
            public static string PHONEPANEL_INFO3 = "The system administrator tells you an activation code which is to be inserted in the next window.";
            public static string CONFIRMPANEL_INFO1PHONE = "Deactivation via telephone was choosen. Click on button 'Next' to start the deactvation of the application.";
            public static string CONFIRMPANEL_INFO2PHONE = "To perform a deactivation via telephone you should call the phone number: {0} (Service - {1}). If no service time  you should perform deactivation via email.";
            public static string CONFIRMPANEL_INFO1MAIL = "Deactivation via email is choosen. Click on button 'Next' starts deactivation of the application on this computer.";
            /// <summary>
            /// This text is an empty literal. InitTexts still overwrites it with the resource of
            /// the same name.
            /// </summary>
            public static string CONFIRMPANEL_INFO2MAIL = "";
            public static string MAILPANEL_DEACTKEY = "Deactivation code:";
            public static string MAILPANEL_INFO1 = "Option to send activation code via email is choosen. Click on button 'Send' to create and send an email autoatically   or copy the information and send it to  {0}:";
            public static string MAILPANEL_INFO1_DEA = "By clicking button 'Send' an email wil be send by this computer. Information can also be saved as text file and can be send to  {0} using an other mail account:";
            public static string MAILPANEL_INFO2 = "If you already received the activation code click button Next to proceed to next window.";
            /// <summary>
            /// The mail body takes seven format items, {0} through {6}, and each line ends in \r\n.
            /// A caller passing six arguments gets a FormatException from string.Format.
            /// </summary>
            public static string MAILBODY = "Registration of application: {0}    \r\nVersion of application: {1}    \r\nCustomer number: {2}    \r\nComputername: {3}    \r\nDate: {4}    \r\nRegistration number: {5}    \r\nCount of licences: {6}    \r\n";
            public static string MAILBODY_DEA = "Deaktivation application: {0}    \r\nVersion of application: {1}    \r\nCustomer number: {2}    \r\nComputername: {3}    \r\nDate: {4}    \r\nActivation code: {5}    \r\nCount of licences: {6}    \r\n";
            public static string MAILSUBJECT = "Registration {0}";
            public static string MAILSUBJECT_DEA = "Deaktivation {0}";
            public static string ACTIVPANEL_INFO1 = "Activation of full version of application has been choosen on this computer {0}. Insert activation code you received from system administrator.";
            public static string ACTIVPANEL_ACTIVKEY = "Activation code:";
            public static string ACTIVPANEL_INFO2 = "In order to activate the complete version of the application {0} on this computer click on 'Next' button.";
            public static string FINISHPANEL_INFO1 = "The application {0} has been activated on this computer.";
            public static string FINISHPANEL_INFO1_DEA = "The application {0} has been deactivated on this computer.";
            public static string FINISHPANEL_INFO2 = "Information to activation:";
            public static string FINISHPANEL_INFO2_DEA = "Information to deactivation:";
            /// <summary>
            /// ACTIVATION_SUMMARY takes seven items, {0} to {6}. The deactivation variant below
            /// stops at {5}, so the two need different argument lists.
            /// </summary>
            public static string ACTIVATION_SUMMARY = "Activation of application: {0}\r\nVersion of application: {1}\r\nCustomer number: {2}\r\nComputername: {3}\r\nDatum: {4}   \r\nRegistration number: {5}\r\nCount of licences: {6}\r\n";
            public static string ACTIVATION_SUMMARY_DEA = "Deaktivation of application: {0}\r\nVersion of application: {1}\r\nCustomer number: {2}\r\nComputername: {3}\r\nDatum: {4}   \r\nCount of licences: {5}\r\n";

            public static string SAVE_AS_NAME = "-aktivation ";
            public static string SAVE_AS_NAME_DEA = "-deaktivation ";

            /// <summary>
            /// The &amp; before a letter marks the mnemonic key that Windows Forms controls
            /// underline. For example, "&amp;Next" is reached with Alt+N, and "S&amp;end" with
            /// Alt+E.
            /// </summary>
            public static string BTN_MAILSEND = "S&end";
            public static string BTN_MAILSAVE = "&Save";
            public static string BTN_FWD = "&Next";
            public static string BTN_FINISH = "E&xit";
            public static string BTN_BCK = "&Back";
            public static string BTN_CNC = "&Cancel";
            public static string BTN_ACTIVSAVE = "&Save";
            public static string BTN_ACTIVPRINT = "&Print";

            public static string ACTIVATION_CAPTION = "Activation";
            public static string ACTIVATION_CAPTION_DEA = "Deactivation";
            public static string INVALID_LICENCE_CAPTION = "Invalid application";
            /// <summary>
            /// A file-dialog filter is written as description|pattern pairs. This one has a single
            /// pair, so the dialog offers only *.txt files.
            /// </summary>
            public static string TEXT_FILE_FILTER = "Text file (*.txt)|*.txt";
            public static string TESTACTIVATION_PERIOD = "Test ({0} days)"; 
            public static string ACTIVATION_EXCEPTION = "Error during activation:\n";
            public static string ACTIVATION_EXCEPTION_DEA = "Error during deactivation:\n";
            public static string REGKEY_NOTFOUND = "Code not found.";
            public static string PRODID_CZ_NOTFOUND = "ProdID not found:";
            public static string PRODID_CZ_INVALID = "Invalid ProdID:";
            public static string CUST_ID_MISSING = "Insert valid customer number. ";
            /// <summary>
            /// Like MAINPANEL_VERIFYKEY, this field is not reassigned by InitTexts and keeps its
            /// English literal.
            /// </summary>
            public static string VERIFY_KEY_MISSING = "Insert valid VerifyKey. ";
            public static string ACTIVATION_KEY_INVALID = "Insert valid activation code.";
            public static string REG_WRITE_FAILED = "Error writing to windows directory:\n";
            public static string INVALID_LICENCE_CNT = "Invalid count of licences has been inserted: ";
            public static string CUST_NOTFOUND = "Customer number not found.";
            public static string ACTIVATION_NOTFOUND = "Activation was not found on the server(s).";
            public static string LICENCE_NOTFOUND = "Licence not found.";
            public static string OUT_OF_LICENCES = "No more licences available. ";
            public static string RK_WAS_USED = "This registration code is already in use.";
            public static string PRODUCT_NOTFOUND = "Product not found.";
            public static string UNKNOWN_ERROR = "Unknown error";
            /// <summary>
            /// This text has an embedded \n before and after {0}, so the substituted value appears
            /// on its own line.
            /// </summary>
            public static string INVALID_LICENCE = "Invalid activation code:\n{0}\nRepeat activation procedure.";
            public static string INVALID_LICENCE_SHORT = "Invalid activation code";
            public static string NOT_MATCH_HW = "Invalid code HW";
            public static string LICENCE_EXPIRED = "The licence is invalid since: ";
            public static string LICENCE_EXPIRED_SHORT = "Licence expired";
            public static string WRONG_PRODUCTID = "Invalid application ID: ";
            public static string WRONG_VERSION = "No licence for this version of the product: ";
            /// <summary>
            /// This message takes two format items, {0} and {1}. A caller that supplies only one
            /// gets a FormatException.
            /// </summary>
            public static string TOO_MANY_WTS_INSTANCES = "Too much application installations {0}.\n/Not enough licences available {1} ";
            public static string LICENCE_EXPIRED_PENALTY = "Licence is invalid (due to system date changes) since:";
            public static string NOT_A_TEST_VERSION = "Application is not used as trial version.";
            public static string LICENCE_TO_DELETE_IS_MISSING = "Deactivation of licence is not possible. ";
            /// <summary>
            /// This text has one format item and a \n that splits the question onto a second line.
            /// The matching caption has no format items.
            /// </summary>
            public static string REACTIVATION_IS_COMING_TEXT = "Licence should be reactivated on {0}.\nDo you want to renew the licence now?";
            public static string REACTIVATION_IS_COMING_CAPTION = "Reactivation should be performed within next days ";
            public static string EXPIRY_IS_COMING_TEXT = "Licence expires at {0}.";
            public static string EXPIRY_IS_COMING_CAPTION = "Licence expires in a few days ";
        }

        #endregion
    }
}
