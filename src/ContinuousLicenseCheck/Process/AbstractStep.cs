using System;

namespace PrinoVo.ContinuousLicenseCheck.Process
{
    /// <summary>
    /// What the steps of the continuous licence check share: the call's parameters and whether
    /// the last call failed.
    /// </summary>
    internal abstract class AbstractStep
    {
        protected WebServiceDependency _wsd;

        protected bool _exceptionOrOtherOccured = false;

        protected AbstractStep(WebServiceDependency wsd)
        {
            _wsd = wsd;
        }

        /// <summary>
        /// Days left to the installed key's LicenceDate.
        /// </summary>
        protected int GetLeftDays(int prodId)
        {
            string sLicKey;
            Utility.GetLicKey(prodId, out sLicKey);
            CActivKey licKey = new CActivKey();
            licKey.Decode(sLicKey);
            return (licKey.LicenceDate - DateTime.Now).Days;
        }

        /// <summary>
        /// Days left of the year (ExpirationDays) since the last continuous check; none recorded
        /// gives no days left.
        /// </summary>
        protected int GetLeftDaysToEndOfYear(int prodId)
        {
            DateTime lastCheck;
            if (!Utility.GetLastContinousCheckDate(prodId, out lastCheck))
                return 0;
            return (lastCheck.AddDays(Constants.ExpirationDays) - DateTime.Now).Days;
        }
    }//END class
}//END namespace
