namespace PrinoVo
{
    /// <summary>
    /// Parameters needed to deactivate a licence, with its result.
    /// </summary>
    internal interface IWebServiceDeactivateDependency : IWebServiceC1Dependency
        , IWebServiceProxyDependency
        , IWebServiceRc1Dependency
        , IWebServiceC2Dependency
    {
        bool IsDeactivated { get; set; }
    }//end interface
}//end namespace
