namespace PrinoVo
{
    /// <summary>
    /// What a new registration key is made of; the key goes to Key.
    /// </summary>
    internal interface IWebServiceregKeyDependency : IWebServiceC1Dependency
        , IWebServiceC2Dependency
    {
        int VerNum { get; set; }
    }//end interface
}//end namespace
