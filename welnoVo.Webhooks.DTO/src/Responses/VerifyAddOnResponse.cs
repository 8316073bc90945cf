namespace welnoVo.Webhooks.DTO.Responses
{
    /// <summary>
    /// Whether the add-on service knows the tracker instance and whether its link is active.
    /// </summary>
    public class VerifyAddOnResponse
    {
        public bool IsExist { get; set; }
        public bool IsActive { get; set; }
    }
}
