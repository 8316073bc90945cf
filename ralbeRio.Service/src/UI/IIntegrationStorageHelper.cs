using System;
using System.Collections.Generic;
using System.Linq.Expressions;

namespace ralbeRio.Service.Contracts
{
	using Integration = ZALNETIA.Common.Domain.Integration;

	/// <summary>
	/// Reads and stores integration instances together with their connections; implemented by
	/// ralbeRio.Service.UI.IntegrationStorageHelper.
	/// </summary>
	public interface IIntegrationStorageHelper
	{
		IEnumerable<Integration> GetCollection(Expression<Func<Integration, bool>> whereExpression);

		Integration Get(Guid id);

		Integration Post(Integration integration);

		Integration Patch(Integration integration, string newUrl, string newLogin, string newPassword, bool? isActive);

		void Delete(Guid id);

		Guid GetIntegrationTypeId(string type);
	}
}
