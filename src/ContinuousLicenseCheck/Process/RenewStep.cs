using System;

namespace PrinoVo.ContinuousLicenseCheck.Process
{
    /// <summary>
    /// The server asks for a renewed activation key: a new registration key goes to the
    /// activation call, which stores the new key.
    /// </summary>
    internal class RenewStep : AbstractStep, IStep
    {
        public RenewStep(WebServiceDependency wsd) : base(wsd)
        {
        }

        public void RunStep()
        {
            Utility.Trace("RenewStep");
            SetNewRegistrationKey(_wsd);
            _wsd.ActivationMode = true;
            _wsd.ConnectInSilentMode = false;
            WebServiceManager wsm = new WebServiceManager();
            wsm.CallActivationWebServiceAux(_wsd);
        }

        private static void SetNewRegistrationKey(IWebServiceregKeyDependency dependency)
        {
            CRegKey regKey = new CRegKey(dependency.CustomerId, dependency.CzechProdId, Utility.GetActHWId(),
                dependency.LicencesCnt, DateTime.Now, dependency.VerNum, Constants.coRegularVersionChar);
            dependency.Key = regKey.Encode();
        }

        public IStep GetNextStep()
        {
            throw new ApplicationException("Not possible.");
        }

        public bool HasNextStep()
        {
            return false;
        }

        public bool GetReturnValue()
        {
            return _wsd.IsActivated;
        }
    }//END class
}//END namespace
