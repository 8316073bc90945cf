/*
 * Exposes PerfLogs entities, keyed by int, through the shared manager decorator; it adds nothing
 * beyond supplying no extra filter expression.
 */
using System;
using System.Linq.Expressions;
using ZALNETIA.Common;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain;
using ZALNETIA.Common.Domain.Security;
using ZALNETIA.Core.Contracts.Manager;
using ZALNETIA.Core.Contracts.Repository;

namespace ZALNETIA.Core.Manager
{
	public class PerfLogsManager : ManagerDecoratorBase<PerfLogs, int>, IPerfLogsManager
	{
		public PerfLogsManager(IManagerContract<PerfLogs, int> baseManager) : base(baseManager)
		{

		}

		protected override Expression<Func<PerfLogs, bool>> Filter => null;
	}
}
