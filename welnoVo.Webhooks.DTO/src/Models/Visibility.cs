/*
 * Pairs a visibility kind, group or role, with its value string.
 */
namespace welnoVo.Webhooks.DTO.Models
{
    public enum VisibilityType
    {
        group,
        role
    }

    public class Visibility
    {
        #region Properties
        public VisibilityType type { get; set; }
        /// <summary>
        /// Names the group or role that type selects.
        /// </summary>
        public string value { get; set; }
        #endregion
    }
}
