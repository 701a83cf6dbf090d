/*
 * Combines product, proxy, result and customer data, adding an IsDeactivated flag.
 */
namespace PrinoVo
{
    internal interface IWebServiceDeactivateDependency : IWebServiceProductDependency
        , IWebServiceProxyDependency
        , IWebServiceResultDependency
        , IWebServiceCustomerDependency
    {
        bool IsDeactivated { get; set; }
    }//end interface
}//end namespace
