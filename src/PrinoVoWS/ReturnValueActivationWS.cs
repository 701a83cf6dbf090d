namespace PrinoVo.PrinoVoWS {
    using System.Xml.Serialization;

    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1067.0")]
    public enum ReturnValueActivationWS {
        
        /// <remarks/>
        OK,
        
        /// <remarks/>
        OtherError,
        
        /// <remarks/>
        CustomerNotFound,
        
        /// <remarks/>
        BadParameters,
        
        /// <remarks/>
        NotEnoughLicences,
        
        /// <remarks/>
        NoCustomerProduct,
        
        /// <remarks/>
        NoProduct,
        
        /// <remarks/>
        RKWasUsed,
        
        /// <remarks/>
        ActivationNotFound,
        
        /// <remarks/>
        RenewActivNotPossible,
        
        /// <remarks/>
        ActivationExpired,
        
        /// <remarks/>
        ReadFromDBFailed,
        
        /// <remarks/>
        DecryptFailed,
        
        /// <remarks/>
        ConnectToDBFailed,
        
        /// <remarks/>
        VerifyKeyDosNotMatch,
        
        /// <remarks/>
        ActivierungskeyRenew,
    }
}
