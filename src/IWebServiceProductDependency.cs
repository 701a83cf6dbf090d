/*
 * Product data: numeric product id, licence count and an ActivationMode flag.
 */
namespace PrinoVo
{
    internal interface IWebServiceProductDependency
    {
        bool ActivationMode { get; set; }

        int CzechProdId { get; set; }

        int LicencesCnt { get; set; }
    }//end interface
}//end namespace
