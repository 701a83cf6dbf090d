/*
 * Proxy connection settings: whether to use one, host, port, user and password.
 */
namespace PrinoVo
{
    internal interface IWebServiceProxyDependency
    {
        bool UseProxy { get; set; }

        string HostName { get; set; }

        int Port { get; set; }

        string User { get; set; }

        string Pwd { get; set; }
    }//end interface
}//end namespace
