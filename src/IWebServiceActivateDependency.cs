namespace PrinoVo
{
    /// <summary>
    /// Parameters needed to activate a licence, with the activation result.
    /// </summary>
    internal interface IWebServiceActivateDependency : IWebServiceC1Dependency
        , IWebServiceProxyDependency
        , IWebServiceRc1Dependency
        , IWebServiceC2Dependency
    {
        bool IsActivated { get; set; }

        int VerNum { get; set; }
    }//end interface
}//end namespace
