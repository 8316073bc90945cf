/*
 * Holds one version record: its link, id, name and two status flags.
 */
using System;

namespace welnoVo.Webhooks.DTO.Models
{
    public class Version
    {
        #region Properties

        public Uri self { get; set; }
        public string id { get; set; }
        public string name { get; set; }
        /// <summary>
        /// Null means the flag was absent, not false.
        /// </summary>
        public bool? archived { get; set; }
        public bool? released { get; set; }
        #endregion
    }
}
