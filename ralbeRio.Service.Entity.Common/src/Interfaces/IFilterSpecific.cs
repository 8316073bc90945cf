namespace ralbeRio.Service.Entity.Common.Interfaces
{
    /// <summary>
    /// DTO specific to entities that have an search filter, such as Test Cases or Tests
    /// </summary>

    public interface IFilterDto
    {
        /// <summary>
        /// The search filter that we want to use for filtering the result of this request.
        /// The same filter usually in the left top filter widget in QAComplete.
        /// </summary>
        string Filter { get; set; }
    }
    
    /// <summary>
    /// DTO specific to entities that have an search filter, such as Test Cases or Tests
    /// </summary>
    public interface IFilterIdDto
    {
        /// <summary>
        /// The search filter that we want to use for filtering the result of this request.
        /// The same filter usually in the left top filter widget in QAComplete.
        /// </summary>
        int? FilterId { get; set; }
    }
}
