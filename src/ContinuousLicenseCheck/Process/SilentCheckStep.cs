/*
 * Runs the automatic license check when few days remain: within 14 days it calls the check-key web
 * service in silent mode and, on an OK answer, records the check date. RunStep leaves a failure
 * flag and the service's return value in the shared WebServiceDependency. HasNextStep, GetNextStep
 * and GetReturnValue read only that state, so they are meaningful only after RunStep. A non-OK
 * answer leads to a follow-up step. A failed call leads to one only when GetLeftDaysToEndOfYear is
 * 14 or less; otherwise the step ends with true.
 */
using PrinoVo.PrinoVoWS;
using System;

namespace PrinoVo.ContinuousLicenseCheck.Process
{
    internal class SilentCheckStep : AbstractStep, IStep
    {
        public SilentCheckStep(WebServiceDependency wsd) : base(wsd)
        {
        }

        public void RunStep()
        {
            int leftDays = GetLeftDays(_wsd.CzechProdId);
            // Example: with 20 days left this returns without calling the service and does not set
            // the failure flag. If WsReturnValue was never set, it stays OK (the enum's first
            // member), so HasNextStep gives false and GetReturnValue gives true.
            if (leftDays > 14) return; //not 14 days or less to end of year
            Utility.Trace("SilentCheckStep");

            _wsd.ConnectInSilentMode = false;
            _wsd.CustomerId = Utility.GetCustomerId();
            _wsd.VerifyKey = Utility.GetVerifyKey();
            WebServiceManager wsm = new WebServiceManager();
            // Silent mode is on when the call is made, so WebServiceDependency's error callbacks
            // only trace and show no error.
            _wsd.ConnectInSilentMode = true;
            // The call's result is negated: false from CallAkCheck counts as an exception or other
            // failure.
            _exceptionOrOtherOccured = !wsm.CallAkCheck(_wsd);
            if (_exceptionOrOtherOccured) return;
            if (_wsd.WsReturnValue == ReturnValueActivationWS.OK)
            {
                Utility.WriteLastContinousCheckDate(_wsd.CzechProdId, DateTime.Now);
            }
        }

        public IStep GetNextStep()
        {
            // A failed call always continues with the non-silent check, whatever the days left.
            if (_exceptionOrOtherOccured) return new NonSilentCheckStep(_wsd);

            switch (_wsd.WsReturnValue)
            {
                case ReturnValueActivationWS.OK:
                    // HasNextStep returns false for OK, so this is reached only if a caller asks
                    // for a next step anyway.
                    throw new ApplicationException("Not possible.");

                case ReturnValueActivationWS.ActivationExpired:
                    return new DeactivateStep(_wsd);

                case ReturnValueActivationWS.ActivierungskeyRenew:
                    return new RenewStep(_wsd);

                default:
                    return new NonSilentCheckStep(_wsd);
            }
        }

        public bool GetReturnValue()
        {
            if (_exceptionOrOtherOccured)
            {
                // This branch uses GetLeftDaysToEndOfYear, not GetLeftDays; at 14 or less
                // HasNextStep is true, so no result is defined and it throws.
                int leftDays = GetLeftDaysToEndOfYear(_wsd.CzechProdId);
                if (leftDays <= 14)//silent check failed and year ended
                {
                    throw new ApplicationException("Not possible.");
                }
                else
                {
                    return true;
                }
            }

            switch (_wsd.WsReturnValue)
            {
                case ReturnValueActivationWS.OK:
                    return true;

                default:
                    // Every non-OK answer has a next step, so a result is not defined here.
                    throw new ApplicationException("Not possible.");
            }//END switch
        }

        public bool HasNextStep()
        {

            if (_exceptionOrOtherOccured)
            {
                // Example: a failed call with 10 days left returns true and leads to
                // NonSilentCheckStep; with 30 days left it returns false and GetReturnValue gives
                // true.
                int leftDays = GetLeftDaysToEndOfYear(_wsd.CzechProdId);
                if (leftDays <= 14)//silent check failed and year ended
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }

            switch (_wsd.WsReturnValue)
            {
                case ReturnValueActivationWS.OK:
                    return false;

                case ReturnValueActivationWS.ActivationExpired:
                    return true;

                case ReturnValueActivationWS.ActivierungskeyRenew:
                    return true;

                default:
                    return true;
            }//END switch
        }

    }//END class
}//END namespace
