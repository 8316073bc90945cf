/*
 * Manages projects and copies setup from one project to another. Add and Remove call stored
 * procedures on a write connection. They then invalidate two "Projects" cache entries: the one
 * keyed 0 and the one keyed by the project id. The copy methods each run one stored procedure from
 * a source to a destination project. Integer arrays are passed as comma-joined strings and
 * EntityCode values by their enum name. Every method opens and disposes its own write connection.
 */
using ZALNETIA.Common.Constants;
using ZALNETIA.Common.Domain;
using ZALNETIA.Core.Contracts.Caching;
using ZALNETIA.Core.Contracts.Repository;
using ZALNETIA.Core.Repository.Entity.DbModels;
using ZALNETIA.Core.Repository.StoredProcedures;
using ServiceStack.OrmLite;

namespace ZALNETIA.Core.Repository.Repositories
{
    public class ProjectRepository : DataRepositoryBaseWithIntIdWithMapping<Project, ViewProject, TableProject>, IProjectRepository
    {
        private readonly IConnectionProvider _connectionProvider;
        private readonly IDomainMapper _mapper;
        /// <summary>
        /// Kept here as well as passed to the base, because Add and Remove invalidate cache entries
        /// themselves.
        /// </summary>
        private readonly IQacRepositoryCache _qacRepositoryCache;

        public ProjectRepository(IConnectionProvider connectionProvider, IDomainMapper mapper, IQacRepositoryCache qacRepositoryCache)
            : base(connectionProvider, mapper, qacRepositoryCache)
        {
            _connectionProvider = connectionProvider;
            _mapper = mapper;
            _qacRepositoryCache = qacRepositoryCache;
        }

        public override Project Add(Project entity)
        {
            Project project = null;

            using (var connection = _connectionProvider.GetWriteConnection())
            {
                // Booleans are passed to the procedure as "Y" or "N" strings, the form it takes
                // for these flags.
                var id = connection.SpAddProjects(entity.DeptId, entity.ProjName, entity.UpdateUserId, entity.DateBeginScheduled, entity.DateBeginActual,
                    entity.DateEndScheduled, entity.DateEndActual, entity.EstHrs, entity.ActualHrs, entity.EstCost, entity.ActualCost,
                    entity.IsAutoCalc ? "Y" : "N", 
                    entity.IsActive ? "Y" : "N",
                    entity.Custom1, entity.Custom2, entity.Custom3, entity.Custom4, entity.Custom5, entity.Custom6,
                    entity.Custom7, entity.Custom8, entity.Custom9, entity.Custom10).ExecuteReturnRetval();

                // A returned id of 0 is taken as a failed insert: the cache is left alone and null
                // is returned.
                if (id != 0)
                {
                    // Both the entry keyed 0 and the entry for the new id are cleared, so cached
                    // data under either key is dropped after an insert.
                    _qacRepositoryCache.Invalidate("Projects", 0, null);
                    _qacRepositoryCache.Invalidate("Projects", id, null);
                    // The new project is reloaded from the view, not the table, so the result
                    // carries the view's fields.
                    project = _mapper.Map<ViewProject, Project>(connection.GetById<ViewProject>(id));
                }
            }
            return project;
        }

        public override void Remove(int entityId)
        {
            using (var connection = _connectionProvider.GetWriteConnection())
            {
                // The project's custom field values are deleted first, then the project row.
                connection.SpDeleteCustomFieldValues("Projects", entityId).Statement.ExecuteNonQuery();
                connection.SpDeleteProjects(entityId, 0).Statement.ExecuteNonQuery();
                // Invalidation runs only after both delete statements; if either throws, the cache
                // entries are left as they were.
                _qacRepositoryCache.Invalidate("Projects", 0, null);
                _qacRepositoryCache.Invalidate("Projects", entityId, null);
            }
        }

        public void SpCopyUsersToProject(int sourceProjectId, int destinationProjectId, int updateUserId, int[] usersIds)
        {
            using (var connection = _connectionProvider.GetWriteConnection())
            {
                // The ids are joined with commas, e.g. {3, 7, 12} becomes "3,7,12"; an empty array
                // gives an empty string.
                string userIdString = string.Join(",", usersIds);
                connection.SpCopyUsersToProject(sourceProjectId, destinationProjectId, userIdString, updateUserId).Statement.ExecuteNonQuery();
            }
        }

        public void SpCopyFoldersToProject(int sourceProjectId, int destinationProjectId, EntityCode entityCode, int updateUserId)
        {
            using (var connection = _connectionProvider.GetWriteConnection())
            {
                // EntityCode is sent as the enum member's name.
                connection.SpCopyFoldersToProject(sourceProjectId, destinationProjectId, entityCode.ToString(), updateUserId).Statement.ExecuteNonQuery();
            }
        }

        public void SpCopyChoiceListsToProject(int sourceProjectId, int destinationProjectId, string validationType, int updateUserId)
        {
            using (var connection = _connectionProvider.GetWriteConnection())
            {
                // The validation type is wrapped in square brackets before it is sent, e.g.
                // "Status" becomes "[Status]".
                connection.SpCopyChoiceListsToProject(sourceProjectId, destinationProjectId, $"[{validationType}]", updateUserId).Statement.ExecuteNonQuery();
            }
        }

        public void SpCopyCustomFieldsToProject(int sourceProjectId, int destinationProjectId, EntityCode entityCode, int[] fieldsNumbersToCopy, int updateUserId)
        {
            using (var connection = _connectionProvider.GetWriteConnection())
            {
                // Field numbers are joined with commas like the user ids, e.g. {1, 4} becomes
                // "1,4".
                string fieldNumbersString = string.Join(",", fieldsNumbersToCopy);

                connection.SpCopyCustomFieldsToProject(sourceProjectId, destinationProjectId, entityCode.ToString(), fieldNumbersString, updateUserId).Statement.ExecuteNonQuery();
            }
        }

        public void SpCopyWorkflowToProject(int sourceProjectId, int destinationProjectId, EntityCode entityCode, int updateUserId)
        {
            using (var connection = _connectionProvider.GetWriteConnection())
            {
                connection.SpCopyWorkflowToProject(sourceProjectId, destinationProjectId, entityCode.ToString(), updateUserId).Statement.ExecuteNonQuery();
            }
        }

        public void SpCopyEscalationRulesToProject(int sourceProjectId, int destinationProjectId, int[] ruleIdsToCopy, int updateUserId)
        {
            using (var connection = _connectionProvider.GetWriteConnection())
            {
                // Rule ids are joined with commas in the same way before the procedure call.
                string ruleIdsString = string.Join(",", ruleIdsToCopy);

                connection.SpCopyEscalationRulesToProject(sourceProjectId, destinationProjectId, ruleIdsString, updateUserId).Statement.ExecuteNonQuery();
            }
        }
    }
}
