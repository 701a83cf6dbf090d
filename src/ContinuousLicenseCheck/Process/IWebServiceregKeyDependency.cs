namespace PrinoVo
{
    /// <summary>
    /// What a new registration key is made of; the key goes to Key.
    /// </summary>
    internal interface IWebServiceregKeyDependency : IWebServiceProductDependency
        , IWebServiceCustomerDependency
    {
        int VerNum { get; set; }
    }//end interface
}//end namespace
