/*
 * Combines product, proxy, result and customer data with activation outputs: activated flag and
 * version number.
 */
namespace PrinoVo
{
    internal interface IWebServiceActivateDependency : IWebServiceProductDependency
        , IWebServiceProxyDependency
        , IWebServiceResultDependency
        , IWebServiceCustomerDependency
    {
        bool IsActivated { get; set; }

        int VerNum { get; set; }
    }//end interface
}//end namespace
