using ZALNETIA.Common;
using ZALNETIA.Common.Contracts;

namespace ZALNETIA.Common.Contracts
{
	/// <summary>
	/// Paging params factory
	/// </summary>
	public interface IPagingParamsFactory
	{
		/// <summary>
		/// Creates the paging param.
		/// </summary>
		/// <param name="offset">The offset.</param>
		/// <param name="limit">The limit.</param>
		IPagingParams CreatePagingParam(int? offset, int? limit);
	}

}
