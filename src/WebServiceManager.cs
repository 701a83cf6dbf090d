using System;
using System.Net;
using PrinoVo.PrinoVoWS;

namespace PrinoVo
{
    /// <summary>
    /// Calls the activation server for the wizard and the continuous licence check. The answer goes
    /// to WsReturnValue; a refusal calls WebServiceNotOkReturnValue, an exception
    /// WebServiceExceptionOccured.
    /// </summary>
    internal class WebServiceManager
    {
        /// <summary>
        /// The client with the address from Utility.GetWSUrl and, when UseProxy, the proxy.
        /// </summary>
        private ActivationWS CreateWebService(IWebServiceProxyDependency proxyDependency)
        {
            string sURL;
            Utility.GetWSUrl(out sURL);
            ActivationWS webService = new ActivationWS();
            webService.Url = sURL;
            if (proxyDependency.UseProxy)
            {
                WebProxy proxy = new WebProxy(proxyDependency.HostName, proxyDependency.Port);
                proxy.Credentials = new NetworkCredential(proxyDependency.User, proxyDependency.Pwd);
                webService.Proxy = proxy;
            }
            return webService;
        }

        /// <summary>
        /// On OK the returned activation key is checked and stored, with the customer number and
        /// the VerifyKey that a later continuous check sends.
        /// </summary>
        public void CallActivationWebServiceAux(IWebServiceActivateDependency dependency)
        {
            try
            {
                string sActivationKey;
                dependency.WsReturnValue = CreateWebService(dependency).AkWithCustomerVerification(dependency.CustomerId,
                    dependency.VerifyKey, dependency.CzechProdId, Utility.RemoveHyphens(dependency.Key), dependency.LicencesCnt,
                    dependency.VerNum, out sActivationKey);
                if (dependency.WsReturnValue != ReturnValueActivationWS.OK)
                {
                    dependency.WebServiceNotOkReturnValue();
                    return;
                }
                bool bTestLic;
                sActivationKey = Utility.RemoveHyphens(sActivationKey);
                if (!Utility.IsValidActivationKey(sActivationKey, dependency.CzechProdId, dependency.VerNum, false, out bTestLic, true))
                    return;
                Utility.WriteLicKey(dependency.CzechProdId, sActivationKey);
                Utility.CheckLastStartInit(dependency.CzechProdId, sActivationKey);
                Utility.WriteLastContinousCheckDate(dependency.CzechProdId, DateTime.Now);
                Utility.WriteCustomerId(dependency.CustomerId);
                Utility.WriteVerifyKey(dependency.VerifyKey);
                dependency.IsActivated = true;
            }
            catch (Exception e)
            {
                dependency.WebServiceExceptionOccured(e);
            }
        }

        /// <summary>
        /// Sends the deactivation code of the installed licence; on OK the licence is removed.
        /// </summary>
        public void CallDeactivationWebServiceAux(IWebServiceDeactivateDependency dependency)
        {
            try
            {
                dependency.WsReturnValue = CreateWebService(dependency).DeAk(dependency.CustomerId, dependency.VerifyKey,
                    dependency.CzechProdId, Utility.CalculateDeactivationKey(dependency.CzechProdId), dependency.LicencesCnt);
                if (dependency.WsReturnValue != ReturnValueActivationWS.OK)
                {
                    dependency.WebServiceNotOkReturnValue();
                    return;
                }
                Utility.DeleteLicKey(dependency.CzechProdId);
                dependency.IsDeactivated = true;
            }
            catch (Exception e)
            {
                dependency.WebServiceExceptionOccured(e);
            }
        }

        /// <summary>
        /// The continuous check's call with the installed licence key; false when it failed.
        /// </summary>
        public bool CallAkCheck(IWebServiceCheckAkDependency dependency)
        {
            try
            {
                dependency.WsReturnValue = CreateWebService(dependency).CheckAk(dependency.CustomerId, dependency.VerifyKey,
                    dependency.CzechProdId, dependency.Key);
                if (dependency.WsReturnValue != ReturnValueActivationWS.OK)
                    dependency.WebServiceNotOkReturnValue();
                return true;
            }
            catch (Exception e)
            {
                dependency.WebServiceExceptionOccured(e);
                return false;
            }
        }
    }//end class
}//end namespace
