using ZALNETIA.Common.Contracts;

namespace ZALNETIA.Common
{
	/// <summary>
	/// Offset and limit of one page of a collection; null leaves the value unset.
	/// </summary>
	public class PagingParams : IPagingParams
	{
		public int? Offset { get; set; }
		public int? Limit { get; set; }
	}
}
