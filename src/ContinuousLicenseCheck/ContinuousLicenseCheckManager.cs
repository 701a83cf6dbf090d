using PrinoVo.ContinuousLicenseCheck.Process;

namespace PrinoVo.ContinuousLicenseCheck
{
    /// <summary>
    /// Runs the continuous licence check for a licence that is not a test licence: the silent
    /// check first, then each next step; the last step's return value is the answer.
    /// </summary>
    internal static class ContinuousLicenseCheckManager
    {
        public static bool Check(string sComponentID)
        {
            int nProductID;
            if (!Utility.GetProductID(sComponentID, out nProductID))
            {
                throw new System.ApplicationException(Constants.GUI_TEXTs.PRODID_CZ_NOTFOUND + sComponentID);
            }

            string sLicKey;
            Utility.GetLicKey(nProductID, out sLicKey);
            CActivKey licKey = new CActivKey();
            licKey.Decode(sLicKey);

            WebServiceDependency wsd = new WebServiceDependency();
            wsd.ActivationMode = true;
            wsd.CzechProdId = nProductID;
            wsd.Key = sLicKey;
            wsd.LicencesCnt = licKey.LicenceNum;
            wsd.VerNum = licKey.VerNum;

            IStep step = new SilentCheckStep(wsd);
            step.RunStep();
            while (step.HasNextStep())
            {
                step = step.GetNextStep();
                step.RunStep();
            }
            return step.GetReturnValue();
        }
    }//END class
}//END namespace
