using System;

namespace PrinoVo.ContinuousLicenseCheck.Process
{
    /// <summary>
    /// The server says the activation has expired: the licence is removed and the check fails.
    /// </summary>
    internal class DeactivateStep : AbstractStep, IStep
    {
        public DeactivateStep(WebServiceDependency wsd) : base(wsd)
        {
        }

        public void RunStep()
        {
            Utility.Trace("DeactivateStep");
            Utility.DeleteLicKey(_wsd.CzechProdId);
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
            return false;
        }
    }//END class
}//END namespace
