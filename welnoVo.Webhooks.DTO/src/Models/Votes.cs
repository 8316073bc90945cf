/*
 * Holds a vote summary with link, count and hasVoted flag; nullable fields stay null when absent.
 */
using System;

namespace welnoVo.Webhooks.DTO.Models
{
    public class Votes
    {
        #region Properties
        public Uri self { get; set; }
        public int? votes { get; set; }
        public bool? hasVoted { get; set; }
        #endregion
    }
}
