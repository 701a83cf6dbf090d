namespace PrinoVo.PrinoVoWS {
    using System.Web.Services;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.1055.0")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="ActivationWSSoap", Namespace="http://tempuri.org/")]
    public partial class ActivationWS : System.Web.Services.Protocols.SoapHttpClientProtocol {

        /// <remarks/>
        public ActivationWS() {
            this.Url = "http://localhost/PrinoVoWS/ActivationWS.asmx";
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/AkWithCustomerVerification", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public ReturnValueActivationWS AkWithCustomerVerification(string customerId, int verifyKey, int prodId, string regKey, int licencesCnt, int verNum, out string activationKey) {
            object[] results = this.Invoke("AkWithCustomerVerification", new object[] {
                        customerId,
                        verifyKey,
                        prodId,
                        regKey,
                        licencesCnt,
                        verNum});
            activationKey = ((string)(results[1]));
            return ((ReturnValueActivationWS)(results[0]));
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/DeAk", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public ReturnValueActivationWS DeAk(string customerId, int verifyKey, int prodId, string deactivationKey, int licencesCnt) {
            object[] results = this.Invoke("DeAk", new object[] {
                        customerId,
                        verifyKey,
                        prodId,
                        deactivationKey,
                        licencesCnt});
            return ((ReturnValueActivationWS)(results[0]));
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/CheckAk", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public ReturnValueActivationWS CheckAk(string customerId, int verifyKey, int prodId, string activationKey) {
            object[] results = this.Invoke("CheckAk", new object[] {
                        customerId,
                        verifyKey,
                        prodId,
                        activationKey});
            return ((ReturnValueActivationWS)(results[0]));
        }
    }

    /// <remarks/>
    public partial class AkCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        internal AkCompletedEventArgs(System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { }
    }

    /// <remarks/>
    public partial class AkTestCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        internal AkTestCompletedEventArgs(System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { }
    }

    /// <remarks/>
    public partial class AkWithCustomerVerificationCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        internal AkWithCustomerVerificationCompletedEventArgs(System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { }
    }

    /// <remarks/>
    public partial class DeAkCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        internal DeAkCompletedEventArgs(System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { }
    }

    /// <remarks/>
    public partial class AkWithInfoCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        internal AkWithInfoCompletedEventArgs(System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { }
    }

    /// <remarks/>
    public partial class CheckAkCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        internal CheckAkCompletedEventArgs(System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { }
    }
}
