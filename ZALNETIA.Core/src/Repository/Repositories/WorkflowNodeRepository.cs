/*
 * Replaces all stored workflow nodes for one connect id: domain nodes are mapped to table rows,
 * each stamped with a new Guid and the connect id, then old rows are deleted and new ones inserted
 * in one transaction.
 */
using System.Collections.Generic;
using ZALNETIA.Common.Domain.Connector;
using ZALNETIA.Core.Contracts.Caching;
using ZALNETIA.Core.Contracts.Repository;
using ZALNETIA.Core.Repository.Entity.DbModels;
using ServiceStack.OrmLite;

namespace ZALNETIA.Core.Repository.Repositories
{
    public class WorkflowNodeRepository : DataRepositoryBaseWithMapping<WorkflowNode, TableItgWorkflowNode, System.Guid>, IWorkflowNodeRepository
    {
        private readonly IConnectionProvider _connectionProvider;
        private readonly IDomainMapper _mapper;

        /// <summary>
        /// Static, so saves are serialized across every instance of this repository in the process,
        /// not just one.
        /// </summary>
        private static readonly object Locker = new object();

        public WorkflowNodeRepository(IConnectionProvider connectionProvider, IDomainMapper mapper, IQacRepositoryCache qacRepositoryCache)
            : base(connectionProvider, mapper, qacRepositoryCache)
        {
            _connectionProvider = connectionProvider;
            _mapper = mapper;

        }

        public void SaveWorkflow(System.Guid connectId, IEnumerable<WorkflowNode> workflowNodes)
        {
            //Map down to storage model
            var nodes = _mapper.Map<IEnumerable<WorkflowNode>, IEnumerable<TableItgWorkflowNode>>(workflowNodes);
            foreach (var node in nodes)
            {
                // Incoming ids are overwritten with new ones.
                node.Id = System.Guid.NewGuid();
                node.ConnectId = connectId;
            }

            //Save to DB with Transaction
            using (var dbConn = _connectionProvider.GetWriteConnection())
            {
                lock (Locker)
                {
                    using (var trans = dbConn.BeginTransaction())
                    {
                        // Delete and insert share one transaction that commits only after both
                        // succeed; the delete runs even when the incoming list is empty.
                        dbConn.Delete<TableItgWorkflowNode>(x => x.ConnectId == connectId);
                        dbConn.InsertAll(nodes);
                        trans.Commit();
                    }
                }
            }                
        }
    }
}
