namespace ZALNETIA.Common.Contracts
{
    public interface IPagingParams
    {

		/// <summary>
		/// Number of records to skip
		/// </summary>
        int? Offset { get; set; }

		/// <summary>
		/// Maximum number of records to return
		/// </summary>
        int? Limit { get; set; }
    }
}
