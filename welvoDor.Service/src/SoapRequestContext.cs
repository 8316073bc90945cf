/*
 * Request context that adds an email alert flag and a set of project ids.
 */
namespace welvoDor.Service
{
    using ZALNETIA.Common;
    using ZALNETIA.Common.Contracts;

    public class SoapRequestContext : LorbevelRequestContext, IHasSendEmailAlert, IHasProjectIds
    {
        public bool SendEmailAlert { get; set; }

        public int[] ProjIds { get; set; }
    }
}
