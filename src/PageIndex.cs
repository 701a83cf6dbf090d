/*
 * Page indexes count up from 1, so Main is 1 and Proxy is 12; none is 0.
 */
namespace PrinoVo
{
    public enum PageIndex
    {
        Main=1,
        Inet,
        Phone,
        Mail,
        PhoneActivation,
        MailActivation,
        PhoneFinish,
        MailFinish,
        InetFinish,
        ConfirmPhone,
        ConfirmMail,
        Proxy
    };

}//end namespace
