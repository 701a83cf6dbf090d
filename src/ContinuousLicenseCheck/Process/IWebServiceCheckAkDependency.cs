namespace PrinoVo
{
    /// <summary>
    /// Parameters of the continuous licence check's call, with its result.
    /// </summary>
    internal interface IWebServiceCheckAkDependency : IWebServiceC1Dependency
        , IWebServiceProxyDependency
        , IWebServiceRc1Dependency
        , IWebServiceC2Dependency
    {
    }//end interface
}//end namespace
