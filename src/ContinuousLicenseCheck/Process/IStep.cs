/*
 * One license-check step: run it, then get a next step or a result.
 */
namespace PrinoVo.ContinuousLicenseCheck.Process
{
    internal interface IStep
    {
        void RunStep();

        IStep GetNextStep();

        bool HasNextStep();

        bool GetReturnValue();
    }//END interface
}//END namespace
