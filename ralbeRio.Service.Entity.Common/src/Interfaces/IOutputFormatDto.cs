namespace ralbeRio.Service.Entity.Common.Interfaces
{
    /// <summary>
    /// The value is usually turned into the OutputFormat enum with ToOutputFormat. Unrecognised
    /// text becomes Unknown.
    /// </summary>
    public interface IOutputFormatDto
    {
        /// <summary>
        /// The desired format for this endpoint (for example: CSV, XML)
        /// </summary>
        string OutputFormat { get; set; }
    }
}
