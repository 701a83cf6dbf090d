/*
 * Holds all inputs and outputs of a license web service call in one object that implements each
 * dependency interface, so the same instance fits whichever interface a web service routine
 * expects. Proxy use, host, port and user are stored in the application's settings and saved on
 * every assignment. The password and all other values live only in this instance. WsReturnValue
 * traces each assignment. The two error callbacks trace and, unless ConnectInSilentMode is true,
 * show an error whose prefix depends on ActivationMode.
 */
using Microsoft.Win32;
using System;
using PrinoVo.PrinoVoWS;

namespace PrinoVo.ContinuousLicenseCheck.Process
{
    internal class WebServiceDependency : IWebServiceCheckAkDependency
        , IWebServiceProxyDependency
        , IWebServiceResultDependency
        , IWebServiceCustomerDependency
        , IWebServiceActivateDependency
        , IWebServiceProductDependency
        , IWebServiceDeactivateDependency
        , IWebServiceregKeyDependency

    {
        public bool ConnectInSilentMode { get; set; }

        //proxy start
        public bool UseProxy 
        {
            get { return Properties.Settings.Default.UseProxy; }
            // Save runs on every set, so each change is persisted at once; assigning all four
            // proxy values writes the settings four times.
            set { Properties.Settings.Default.UseProxy = value; Properties.Settings.Default.Save(); }
        }
        public string HostName
        {
            get { return Properties.Settings.Default.ProxyHostName; }
            set { Properties.Settings.Default.ProxyHostName = value; Properties.Settings.Default.Save(); }
        }

        public int Port
        {
            get { return Properties.Settings.Default.ProxyPort; }
            set { Properties.Settings.Default.ProxyPort = value; Properties.Settings.Default.Save(); }
        }

        public string User
        {
            get { return Properties.Settings.Default.ProxyUserName; }
            set { Properties.Settings.Default.ProxyUserName = value; Properties.Settings.Default.Save(); }
        }

        /// <summary>
        /// Unlike the other proxy values, Pwd is not written to settings, so a new instance starts
        /// with null.
        /// </summary>
        public string Pwd { get; set;}
        //proxy end
        public string Key { get; set; }

        public string CustomerId{ get; set; }

        public int VerifyKey { get; set; }

        //ws return value
        private ReturnValueActivationWS _wsReturnValue;

        public ReturnValueActivationWS WsReturnValue
        {
            get 
            {
                return _wsReturnValue;
            }
            set 
            { 
                // Traces on each assignment, even when the value is unchanged.
                Utility.Trace("WebServiceDependency.WsReturnValue" + Enum.GetName(typeof(ReturnValueActivationWS), value));
                _wsReturnValue = value; 
            }
        }

        /// <summary>
        /// Chooses between the ACTIVATION_EXCEPTION and ACTIVATION_EXCEPTION_DEA prefixes in both
        /// error callbacks.
        /// </summary>
        public bool ActivationMode { get; set; }

        public int CzechProdId{ get; set; }

        public int LicencesCnt{ get; set; }

        public bool IsDeactivated { get; set; }
        public bool IsActivated { get; set; }
        public int VerNum { get; set; }

        public void WebServiceExceptionOccured(Exception exception)
        {
            Utility.Trace("WebServiceDependency.WebServiceExceptionOccured: " + exception.Message);
            // The trace runs before this return, so failures are logged even when nothing is
            // shown.
            if(ConnectInSilentMode)return;
            string sMsgToShow = exception.Message;
            if (ActivationMode)
            {
                Utility.ShowError(Constants.GUI_TEXTs.ACTIVATION_EXCEPTION + sMsgToShow, ActivationMode);
            }
            else
            {
                Utility.ShowError(Constants.GUI_TEXTs.ACTIVATION_EXCEPTION_DEA + sMsgToShow, ActivationMode);
            }
        }

        public void WebServiceNotOkReturnValue()
        {
            Utility.Trace("WebServiceDependency.WebServiceNotOkReturnValue: " + Enum.GetName(typeof(ReturnValueActivationWS), _wsReturnValue));
            if(ConnectInSilentMode)return;
            // The message comes from Utility.RetValueToString for the stored return value, not
            // from an exception.
            string sMsgToShow = Utility.RetValueToString(WsReturnValue);
            if (ActivationMode)
            { 
                Utility.ShowError(Constants.GUI_TEXTs.ACTIVATION_EXCEPTION + sMsgToShow, ActivationMode);
            }
            else
            {
                Utility.ShowError(Constants.GUI_TEXTs.ACTIVATION_EXCEPTION_DEA + sMsgToShow, ActivationMode);
            }
            
    
        }

    }//end class
}//end namespace
