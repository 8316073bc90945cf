/*
 * Exposes IDbQueueManager operations from an object that keeps no scoped manager itself. Each call
 * opens a scope from IScopeSupportProvider, resolves an IDbQueueManager inside it, runs one
 * operation and disposes the scope before returning.
 */
using evsaRio.Contracts;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Core.Contracts.Manager;

namespace evsaRio
{
	public class DbQueueManagerSingleton : IDbQueueManagerSingleton, IDbQueueManager
	{
		private readonly IScopeSupportProvider _scopeSupportProvider;

		public DbQueueManagerSingleton(IScopeSupportProvider scopeSupportProvider)
		{
			_scopeSupportProvider = scopeSupportProvider;
		}
		
		public void Enqueue(string queueKey, string content)
		{
			// The manager is resolved and used inside the same scope, so it never outlives the
			// using block.
			using (_scopeSupportProvider.GetScope())
			{
				var dbQueueManager = _scopeSupportProvider.GetInstance<IDbQueueManager>();
				dbQueueManager.Enqueue(queueKey, content);
			}
		}

		public string Dequeue(string queueKey)
		{
			using (_scopeSupportProvider.GetScope())
			{
				var dbQueueManager = _scopeSupportProvider.GetInstance<IDbQueueManager>();
				// The result is returned from inside the using, so the scope is disposed only
				// after Dequeue has produced its value.
				return dbQueueManager.Dequeue(queueKey);
			}
		}

		public string Peek(string queueKey)
		{
			using (_scopeSupportProvider.GetScope())
			{
				var dbQueueManager = _scopeSupportProvider.GetInstance<IDbQueueManager>();
				return dbQueueManager.Peek(queueKey);
			}
		}

		public void Clear(string queueKey)
		{
			using (_scopeSupportProvider.GetScope())
			{
				var dbQueueManager = _scopeSupportProvider.GetInstance<IDbQueueManager>();
				dbQueueManager.Clear(queueKey);
			}
		}

		public int GetQueueCount(string queueKey)
		{
			using (_scopeSupportProvider.GetScope())
			{
				var dbQueueManager = _scopeSupportProvider.GetInstance<IDbQueueManager>();
				return dbQueueManager.GetQueueCount(queueKey);
			}
		}
	}
}
