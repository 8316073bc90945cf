/*
 * Builds paging parameters, passing the offset through unchanged and filling a missing limit from
 * the global DefaultLimit setting.
 */
using ZALNETIA.Common;
using ZALNETIA.Common.Contracts;

namespace ZALNETIA.Common
{
	public class PagingParamsFactory : IPagingParamsFactory
	{
		private readonly IGlobalSettingsProvider _globalSettingProvider;

		public PagingParamsFactory(IGlobalSettingsProvider globalSettingProvider)
		{
			_globalSettingProvider = globalSettingProvider.CheckNullDependency();
		}

		public IPagingParams CreatePagingParam(int? offset, int? limit)
		{
			// Only a null limit is replaced; an explicit 0 is kept as 0.
			if (!limit.HasValue)
			{
				limit = _globalSettingProvider.DefaultLimit;
			}

			return new PagingParams { Offset = offset, Limit = limit };
		}
	}
}
