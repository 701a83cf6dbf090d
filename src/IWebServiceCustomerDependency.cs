/*
 * Customer identity values: key, customer id and numeric verify key.
 */
namespace PrinoVo
{
    internal interface IWebServiceCustomerDependency
    {
        string Key { get; set; }

        string CustomerId { get; set; }

        int VerifyKey { get; set; }
    }//end interface
}//end namespace
