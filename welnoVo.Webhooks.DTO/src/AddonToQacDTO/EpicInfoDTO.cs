/*
 * Carries an epic's Id and Key as a plain data object.
 */
namespace welnoVo.Webhooks.DTO.AddonToQacDTO
{
    public class EpicInfoDTO
    {
        #region Properties
        public string Id { get; set; }
        public string Key { get; set; }
        #endregion
    }
}
