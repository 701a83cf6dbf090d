namespace PrinoVo
{
    /// <summary>
    /// Parameters of the continuous licence check's call, with its result.
    /// </summary>
    internal interface IWebServiceCheckAkDependency : IWebServiceProductDependency
        , IWebServiceProxyDependency
        , IWebServiceResultDependency
        , IWebServiceCustomerDependency
    {
    }//end interface
}//end namespace
