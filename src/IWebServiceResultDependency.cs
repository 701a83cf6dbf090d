/*
 * Result channel of a web service call: the returned status plus callbacks for exceptions and
 * non-OK answers.
 */
using System;
using PrinoVo.PrinoVoWS;

namespace PrinoVo
{
    internal interface IWebServiceResultDependency
    {
        void WebServiceExceptionOccured(Exception exception);

        void WebServiceNotOkReturnValue();

        ReturnValueActivationWS WsReturnValue { get; set; }
    }//end interface
}//end namespace
