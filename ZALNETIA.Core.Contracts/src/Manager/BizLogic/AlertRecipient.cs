/*
 * Plain field bag describing one alert recipient; it has no behavior.
 */
namespace ZALNETIA.Core.Contracts.Manager.BizLogic
{
    public class AlertRecipient
    {
        public int UserId;
        public string Email;
        public string UserName;
        public string ColName;
        public string OnUpdateValue;
    }
}
