using System;

namespace evsaRio.Jira.DTO
{
    /// <summary>
    /// Sprint as returned by the service; dates are null until the sprint reaches that stage.
    /// </summary>
    public class SprintDTO
    {
        public string Id { get; set; } // Numeric in the JSON; kept as text like the epic ids.
        public Uri Self { get; set; }
        public string State { get; set; }
        public string Name { get; set; }
        public DateTimeOffset? StartDate { get; set; }
        public DateTimeOffset? EndDate { get; set; }
        public DateTimeOffset? CompleteDate { get; set; }
        /// <summary>
        /// Nullable because a sprint may have no originating board.
        /// </summary>
        public int? OriginBoardId { get; set; }
        public string Goal { get; set; }
    }
}
