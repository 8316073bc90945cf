namespace ZALNETIA.Common.Domain.Interface
{
    /// <summary>
    /// Object is aware about related AllNotes field
    /// </summary>
    public interface IHasAllNotes
    {
        /// <summary>
        /// Combined notes text kept on the object.
        /// </summary>
        string AllNotes { get; set; }
    }
}
