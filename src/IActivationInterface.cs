using System;
using System.Runtime.InteropServices;

namespace PrinoVo
{

	// NOTE: If you change this interface's name or GUID you must also update the 
	// reference in the registration file AND in the registration command-line in the installation package.

	[Guid("c953c7f6-25b9-33fd-a236-a803ac4a3106")]
	public interface IActivationInterface
	{
        //BEGIN METHODS USED BY JaldaTro (mainly)

        ///<summary>
        ///CheckAk is called by a Czech Product to start the license control for the 
        ///current start (we don't need ComponentID, VersionNumber and FutureOptionsID
        ///Czech should supply reference to a DWORD variable, change in 
        ///this variable (0 - 1073741823) by calls during execution defines validity of license
        ///change to at most 1073741823 - license is valid
        ///change to at most 0 - license control failed.
        ///In case of failure, call of ReleaseLicence before terminating the application
        ///is required to terminate threads which periodically check license validity.
        ///
        ///
        ///ComponentID, VersionNumber and FutureOptionsID are parameters needed for getting proper informations from daisi files
        ///(daisi8543a.bin for JaldaTro). Licensing files for specific product
        ///are searched for in EOProgramPath. Telefonic activation on JaldaTro
        ///is supported only for the latest version - 9.0 or newer, ComponentID is 1.
        ///Last parameter, iCheckNum has to hold the highest number returned from possible previous
        ///calls, when first called, must be set to 1073741823.
        ///</summary>
        ///<param name="sComponentID">Product specific identifier, not used now.</param>
        ///<param name="sVersion">Version, size of database and similar. For JaldaTro: "9.2,db-size,3,0,S,".</param>
        ///<param name="sFutureOptionID">Other options to identify licensing files. For JaldaTro: "a,save-charset,".</param>
        ///<param name="iCheckNum">Highest ever returned check value + 1.</param>
        ///<APIType>Me</APIType>
        ulong CheckStartApp(string sComponentID, string sVersion,
        string sFutureOptionID, ulong iCheckNum);

        ///<summary>
        ///Call of method Releaselicence signals to the activation object, that
        ///license is no longer needed.
        ///
        ///ComponentID, VersionNumber, FutureOptionsID with fields have same meaning as in other self-sufficient methods.
        ///</ summary>
        ///<param name="sVersion">Version and other version related info belonging to the previous call of CheckStart method.</param>
        ///<param name="sFutureOptionID">Internal specification for Czech programs belonging to the previous call of CheckStart method, for JaldaTro - 'a'.</param>
        ///<param name="sFutureOptionID">Internal specification, can be arbitrary string belonging to the previous call of CheckStart method, for JaldaTro - modular configuration: "a,save-charset,".</param>
        ///<APIType>Me</APIType>
        bool ReleaseLicence(string sComponentID, string sVersion,
        string sFutureOptionID);

        ///<summary>
        ///Product specific codetag for JaldaTro.
        ///</ summary>
        ///<param name="nProductID">Product specific codetag.</param>
        ///<APIType>Not for Czech programs</APIType>
        bool ReleaseLicence_Internal(int nProductID);

        ///<summary>
        ///This method is usually not called by Czech programs.
        ///Effectively this method performes the same function as following bunch of commands:
        ///<code>
        /// ulong finalResult;
        /// int iLicTypeArg = 0;
        /// finalResult = 1073741823;
        /// while(finalResult > 0)
        /// {
        /// finalResult = mCTXP.CheckStartApp(sComponentID,sVersion,sFutureOptionID,finalResult);
        /// }
        /// // for hidden multiinstance: iLicNum*2
        /// finalResult =
        /// pSEC.GetNoLicenses(sComponentID,sVersion,sFutureOptionID, out iLicNum, finalResult);
        /// </code>
        ///Actually, iLicNum, returned from either this method or GetNoLicenses, if it
        ///is called with finalResult after loop from ealier code-- these values should match.
        ///
        ///ComponentID, VersionNumber, FutureOptionsID with fields have same meaning as in other self-sufficient methods.
        ///</ summary>
        ///<param name="sVersion">Version, size of database and similar. For JaldaTro: "9.2,db-size,3,0,S,".</param>
        ///<param name="sFutureOptionID">For JaldaTro: "a,save-charset,".</param>
        ///<param name="iLicNum">Number of chargeable workplaces.</param>
        ///<APIType>Internal.</APIType>
        bool GetLicenceInfo(string sComponentID, string sVersion,
        string sFutureOptionID, out int iLicNum, out string sExpireDate, out int iVerNum, out char cVerChar);

        ///<summary>
        ///This method is usually not called by Czech programs.
        ///</ summary>
        ///<param name="iLicNum">Number of chargeable workplaces in the appropriate daisi file.</param>
        ///<APIType>Czechs</APIType>
        ulong GetNoLicenses(string sComponentID, string sVersion,
        string sFutureOptionID, out int iLicNum, ulong iCheckNum);

        ///<summary>
        ///Returns license information.
        ///ComponentID and FutureOptionID have the same meaning as in other
        ///self-sufficient methods.
        ///</summary>
        ///<param name="sComponentID">Component ID not used.</param>
        ///<param name="sFutureOptionID">Future option ID not used.</param>
        ///<param name="resultsOfLimitedLicenseCheck">Results of last checks returned by GetNoLicenses (should be the lowest value) and GetLicenseType.</param>
        ///<param name="iLicType">Returned license value.</param>
        ///<APIType>Czechs</APIType>
        ulong GetLicenseType(string sComponentID, string sVersion,
        string sFutureOptionID, out int iLicType, ulong iCheckNum);

        ///<summary>
        ///Product specific GetLicenseInfo for JaldaTro.
        ///
        ///nProductID has the same meaning as ComponentID in self-sufficient methods.
        ///</summary>
        ///<param name="nProductID">Product specific codetag.</param>
        ///<APIType>Not for Czech programs</APIType>
        bool GetLicenceInfo_Internal(int nProductID, out int iLicNum, out string sExpireDate, out int iVerNum, out char cVerChar);

        ///<summary>
        ///Product specific InstTL for JaldaTro.
        ///
        ///nProductID has the same meaning as ComponentID in self-sufficient methods.
        ///</summary>
        ///<param name="nProductID">Product specific codetag.</param>
        ///<APIType>Not for Czech programs</APIType>
        bool InstTL_Internal(int nProductID, int nVersion, int nDays);

        ///<summary>
        ///Installs licences locally for JaldaTro. NOT USED.
        /// </summary>
        ///<param name="nDays">Number of extra days.</param>
        ///<APIType>Externals.</APIType>
        bool InstallTE(string sComponent, int nVersion, int nDays);

        ///<summary>
        ///Sets version number identifying JaldaTro components.  NOT USED.
        ///</summary>
        ///<param name="nProductID">Reference number in database Chettos (tblProdukty.FNbr, 1 for JaldaTro).</param>
        ///<param name="nVersion">Four-digit number presenting version, for example,
        ///numbering systemwide/pc/accounting 12/9/2035 as 12093535.</param>
        ///<APIType>Not for Czech programs</APIType>
        bool SetProductInfoInternal(int nProductID, string sComponent, int nVersion, string sDescription);

        ///<summary>
        ///Get server URL for license check.
        /// </summary>
        ///<param name="sURL">URL, for example, http://licenses.example/licensemanager.</param>
        ///<APIType>Czech programs</APIType>
        bool SetServerURL(string sURL);

	}
}//end namesapce
