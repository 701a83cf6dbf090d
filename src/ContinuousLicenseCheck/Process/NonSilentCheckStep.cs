/*
 * Runs one interactive round of the continuous check. The dialog collects the customer number,
 * verify key and proxy settings into the shared WebServiceDependency, and then CallAkCheck is made
 * with messages allowed. A successful OK records the check date. ActivationExpired or
 * ActivierungskeyRenew leads to a DeactivateStep or a RenewStep, and any other outcome ends the
 * chain, returning true only for OK.
 */
using System;
using System.Windows.Forms;
using PrinoVo.ContinuousLicenseCheck.Forms;
using PrinoVo.PrinoVoWS;

namespace PrinoVo.ContinuousLicenseCheck.Process
{
    /// <summary>
    /// The check that asks the user: RequestDlg with the stored customer number and VerifyKey,
    /// then the call with messages. Cancel counts as a failed call.
    /// </summary>
    internal class NonSilentCheckStep : AbstractStep, IStep
    {
        public NonSilentCheckStep(WebServiceDependency wsd) : base(wsd)
        {
        }

        public void RunStep()
        {
            Utility.Trace("NonSilentCheckStep");
            using (RequestDlg dlg = new RequestDlg())
            {
                // The dialog starts with the stored customer number and verify key; a missing
                // verify key shows as 0.
                dlg.CustomerNr = Utility.GetCustomerId();
                dlg.VerifyKey = Utility.GetVerifyKey().ToString();
                // Returning here before any call makes both HasNextStep and GetReturnValue false,
                // so the check fails without a server request.
                if (dlg.ShowDialog() != DialogResult.OK)
                {
                    _exceptionOrOtherOccured = true;
                    return;
                }

                int nVerifyKey;
                // A verify key that isn't a number is sent as 0, since TryParse leaves 0 on
                // failure.
                Int32.TryParse(dlg.VerifyKey, out nVerifyKey);
                _wsd.CustomerId = dlg.CustomerNr;
                _wsd.VerifyKey = nVerifyKey;
                _wsd.UseProxy = dlg.UseProxy;
                // Proxy fields are overwritten only when a proxy is chosen; otherwise the earlier
                // values stay in _wsd.
                if (dlg.UseProxy)
                {
                    _wsd.HostName = dlg.ProxyAddress;
                    _wsd.Port = dlg.ProxyPort;
                    _wsd.User = dlg.ProxyUser;
                    _wsd.Pwd = dlg.ProxyPwd;
                }
            }

            _wsd.ConnectInSilentMode = false;
            WebServiceManager wsm = new WebServiceManager();
            // A false return from CallAkCheck marks the round failed, and that outweighs any
            // WsReturnValue in HasNextStep and GetReturnValue.
            _exceptionOrOtherOccured = !wsm.CallAkCheck(_wsd);
            if (!_exceptionOrOtherOccured && _wsd.WsReturnValue == ReturnValueActivationWS.OK)
            {
                // Only a successful OK writes the date that GetLeftDaysToEndOfYear counts from.
                Utility.WriteLastContinousCheckDate(_wsd.CzechProdId, DateTime.Now);
            }
        }

        public IStep GetNextStep()
        {
            // The manager calls this only after HasNextStep was true, so any value other than
            // ActivationExpired here is ActivierungskeyRenew.
            if (_wsd.WsReturnValue == ReturnValueActivationWS.ActivationExpired)
                return new DeactivateStep(_wsd);
            return new RenewStep(_wsd);
        }

        public bool HasNextStep()
        {
            return !_exceptionOrOtherOccured
                && (_wsd.WsReturnValue == ReturnValueActivationWS.ActivationExpired
                    || _wsd.WsReturnValue == ReturnValueActivationWS.ActivierungskeyRenew);
        }

        public bool GetReturnValue()
        {
            return !_exceptionOrOtherOccured && _wsd.WsReturnValue == ReturnValueActivationWS.OK;
        }
    }//END class
}//END namespace
