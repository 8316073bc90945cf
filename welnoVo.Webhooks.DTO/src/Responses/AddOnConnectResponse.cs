using System;

namespace welnoVo.Webhooks.DTO.Responses
{
    /// <summary>
    /// A connect as the add-on service stores it; Fields is the JSON text of the field id list.
    /// </summary>
    public class AddOnConnectResponse
    {
        public Guid Id { get; set; }
        public Guid AddOnId { get; set; }
        public Guid ConnectId { get; set; }
        public string Title { get; set; }
        public string Url { get; set; }
        public string Filter { get; set; }
        public string Fields { get; set; }
        public bool Active { get; set; }
        public string LinkTemplate { get; set; }
    }
}
