/*
 * Holds a watch summary with link, watchCount and isWatching; nullable fields stay null when
 * absent.
 */
using System;

namespace welnoVo.Webhooks.DTO.Models
{
    public class Watches
    {
        #region Properties
        public Uri self { get; set; }
        public int? watchCount { get; set; }
        public bool? isWatching { get; set; }
        #endregion
    }
}
