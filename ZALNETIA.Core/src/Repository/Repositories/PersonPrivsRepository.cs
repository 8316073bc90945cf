/*
 * Reads and writes a user's privilege rows, scoped to the configured application code, and builds
 * the list of projects a user may open. GetAllowedProjects chains GetAllowedProjectsByUserId
 * (privilege rows ranked by permission flags) with the project repository (names and departments)
 * and the department repository (active-department filter), so its result depends on all three
 * sources. Detailed privilege reads, bulk updates from security groups and inserts go through
 * stored procedures. Deletes are built as OrmLite expressions. Each method opens and disposes its
 * own connection, so the repository holds no state between calls beyond its injected services.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using ZALNETIA.Common;
using ZALNETIA.Common.Constants;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain;
using ZALNETIA.Common.Domain.Security;
using ZALNETIA.Common.Security;
using ZALNETIA.Core.Contracts.Caching;
using ZALNETIA.Core.Contracts.Repository;
using ZALNETIA.Core.Repository.Entity.DbModels;
using ZALNETIA.Core.Repository.StoredProcedures;
using ServiceStack.OrmLite;
using ViewPersonPriv = ZALNETIA.Core.Repository.Entity.DbModels.ViewPersonPriv;

namespace ZALNETIA.Core.Repository.Repositories
{
    public class PersonPrivsRepository : DataRepositoryBaseWithIntIdWithMapping<PersonPrivs, ViewPersonPriv, TablePersonPriv>, IPersonPrivsRepository
    {
        private readonly IGlobalSettingsProvider _globalSettingsProvider;
        private readonly IConnectionProvider _connectionProvider;
        private readonly IDomainMapper _mapper;
        private readonly IProjectRepository _projectRepository;
        private readonly IDeptAppRepository _deptAppRepository;

        public PersonPrivsRepository(IConnectionProvider connectionProvider,
            IDomainMapper mapper,
            IGlobalSettingsProvider globalSettingsProvider,
            IQacRepositoryCache zalnetiaRepositoryCache,
            IProjectRepository projectRepository,
            IDeptAppRepository deptAppRepository) : base(connectionProvider, mapper, zalnetiaRepositoryCache)
        {
            _globalSettingsProvider = globalSettingsProvider.CheckNullDependency();
            _connectionProvider = connectionProvider;
            _mapper = mapper;
            _projectRepository = projectRepository;
            _deptAppRepository = deptAppRepository;
        }

        public IEnumerable<int> GetAllowedProjectsByUserId(int userId)
        {
            // This overload fixes the entity code to PROJECT, so callers of it see only
            // project-level privileges.
            return GetAllowedProjectsByUserId(userId, EntityCode.PROJECT);
        }

        /// <summary>
        /// Select projects with CanRead = 'Y' for given user.
        /// The projects are ordered by CanRead desc, CanAdd desc, CanUpdate desc, CanDelete desc
        /// </summary>
        /// <param name="userId"></param>
        /// <returns></returns>
        public IEnumerable<int> GetAllowedProjectsByUserId(int userId, EntityCode entityCode)
        {
            // Rows of other applications that share the privilege table are excluded by matching
            // the current AppCode.
            var appCode = _globalSettingsProvider.AppCode;
            // Because the filter already requires CanRead = "Y", the first sort key is constant,
            // and the effective order is CanAdd, CanUpdate, then CanDelete, each descending. "Y"
            // sorts above "N", so with project 4 (Y,N,N,N) and project 9 (Y,Y,N,N), the result is
            // [9, 4]. The list is materialized, so callers get a snapshot rather than a live
            // query.
            return GetCollection(pp => pp.UserId == userId && pp.EntityCode == entityCode.ToString() && pp.CanRead == "Y" && pp.AppCode == appCode).OrderByDescending(i => i.CanRead)
                .ThenByDescending(i => i.CanAdd)
                .ThenByDescending(i => i.CanUpdate)
                .ThenByDescending(i => i.CanDelete)
                .Select(priv => priv.ProjectId)
                .ToList();
        }


        /// <summary>
        /// Return all projects available for the user
        /// </summary>
        /// <param name="userId"></param>
        /// <param name="deptId"></param>
        /// <returns></returns>
        public IEnumerable<ProjectShortInfo> GetAllowedProjects(int userId, int? deptId = null)
        {
            // Materialized once so that the same ids feed the SQL Contains filter and supply the
            // top-ranked project.
            var personPrivs = GetAllowedProjectsByUserId(userId).ToArray();
            const int currentProjectPriority = 1;
            const int otherProjectsPriority = 2;
            // This is the project the user holds the strongest rights on. With no privileges it is
            // 0, the int default, and no project receives the higher priority.
            var firstAllowedProject = personPrivs.FirstOrDefault();

            List<Project> allowedProjects;
            // Without a department every allowed project is loaded; with one, only allowed
            // projects in that department are loaded.
            if (deptId.HasValue == false)
            {
                // Only DeptId, Id and ProjName are selected, which are the three fields the result
                // needs.
                allowedProjects = _projectRepository.GetCollection(q => personPrivs.Contains(q.Id),
                    selectFields: new List<IFieldParam<Project>>
                    {
                            new FieldParam<Project> {Field = x => x.DeptId},
                            new FieldParam<Project> {Field = x => x.Id},
                            new FieldParam<Project> {Field = x => x.ProjName},
                    }).OrderBy(x => x.Id == firstAllowedProject ? currentProjectPriority : otherProjectsPriority).ToList();
            }
            else
            {
                allowedProjects = _projectRepository.GetCollection(q => personPrivs.Contains(q.Id) && q.DeptId == deptId,
                    selectFields: new List<IFieldParam<Project>>
                    {
                        new FieldParam<Project> {Field = x => x.DeptId},
                        new FieldParam<Project> {Field = x => x.Id},
                        new FieldParam<Project> {Field = x => x.ProjName},
                    }).OrderBy(x => x.Id == firstAllowedProject ? currentProjectPriority : otherProjectsPriority).ToList();
            }

            // Each department is looked up once, and projects whose department is not reported
            // active are dropped. The returned sequence is a deferred LINQ projection over the
            // in-memory list.
            var activeDepts = _deptAppRepository.GetActiveDepts(allowedProjects.Select(x => x.DeptId).Distinct());
            return allowedProjects.Where(p => activeDepts.Contains(p.DeptId)).Select(p => new ProjectShortInfo
            {
                ProjectId = p.Id,
                DeptId = p.DeptId,
                ProjectName = p.ProjName
            });
        }

        /// <summary>
        /// fullinfo is passed straight to the procedure. The public two-argument overload always
        /// asks for full info.
        /// </summary>
        private IEnumerable<PersonPrivs> GetUserPrivs(int userId, int projectId, bool fullinfo)
        {
            List<SecurityPrivilegeEntity> privs;
            using (var reaConn = _connectionProvider.GetWriteConnection())
            {
                privs = StoredProcedures.StoredProcedures.SpGetSecurityPriviledges(reaConn, userId, projectId, fullinfo).ExecuteReturnList<SecurityPrivilegeEntity>();
            }
            return _mapper.Map<IEnumerable<SecurityPrivilegeEntity>, IEnumerable<PersonPrivs>>(privs);
        }

        /// <summary>
        /// distinct is forwarded to the procedure, which does the de-duplication. The mapping below
        /// converts the rows to domain objects.
        /// </summary>
        public IEnumerable<PersonPrivs> GetUserEntityPrivs(int userId, EntityCode entityCode, bool distinct = false)
        {
            List<SecurityPrivilegeEntity> privs;
            using (var reaConn = _connectionProvider.GetWriteConnection())
            {
                privs = StoredProcedures.StoredProcedures.SpGetEntitySecurityPrivileges(reaConn, userId, entityCode.ToString(), distinct).ExecuteReturnList<SecurityPrivilegeEntity>();
            }
            return _mapper.Map<IEnumerable<SecurityPrivilegeEntity>, IEnumerable<PersonPrivs>>(privs);
        }

        /// <summary>
        /// projId 0 means every privilege row of the user is deleted. Any other value limits the
        /// delete to that project.
        /// </summary>
        public void DeleteUserPrivs(int userId, int projId = 0)
        {
            using (var reaConn = _connectionProvider.GetWriteConnection())
            {
                var tpp = OrmLiteConfig.DialectProvider.ExpressionVisitor<TablePersonPriv>();
                tpp.Where(x => x.UserId == userId);
                if (projId != 0)
                {
                    tpp.And(x => x.ProjId == projId);
                }

                reaConn.Delete(tpp);
            }
        }

        public void DeleteUserPrivs(int userId, int[] projectsIds)
        {
            using (var reaConn = _connectionProvider.GetWriteConnection())
            {
                var tpp = OrmLiteConfig.DialectProvider.ExpressionVisitor<TablePersonPriv>();
                // Builds one delete covering all the listed projects for the user, translated to
                // an IN clause.
                tpp.Where(x => x.UserId == userId && projectsIds.Contains(x.ProjId));

                reaConn.Delete(tpp);
            }
        }

        public void UpdatePersonPrivsFromSecGroupPrivs(int secGroupId, int updateUserId)
        {
            using (var reaConn = _connectionProvider.GetWriteConnection())
            {
                // The affected-row count is read but not returned, so callers cannot tell whether
                // any rows changed.
                var result = StoredProcedures.StoredProcedures.SpUpdatePersonPrivsFromSecGroupPrivs(reaConn, secGroupId, updateUserId).DbCommand.ExecuteNonQuery();
            }
        }

        public IEnumerable<PersonPrivs> GetUserPrivs(int userId, int projectId)
        {
            return GetUserPrivs(userId, projectId, true);
        }

        public override PersonPrivs Add(PersonPrivs entity)
        {
            PersonPrivs result = null;
            using (var dbConnection = _connectionProvider.GetWriteConnection())
            {
                // A FolderId or ForumId of 0 is sent as NULL, so 0 acts as "no folder/forum".
                dbConnection.SpAddPersonPrivs(entity.UserId,
                    entity.ProjectId,
                    entity.EntityCode,
                    entity.CanRead,
                    entity.CanAdd,
                   entity.CanUpdate,
                   entity.CanDelete,
                   entity.UpdateUserId,
                   entity.FolderId != 0 ? entity.FolderId : (int?)null,
                  entity.ForumId != 0 ? entity.ForumId : (int?)null).Statement.ExecuteNonQuery();

                // The inserted row is re-read from the view by user, project and entity code, so
                // the returned object carries the view's columns rather than just the input. If
                // several rows match, the first is taken. If none match, null is passed to the
                // mapper.
                var viewdb = dbConnection.Select<ViewPersonPriv>(vpp =>
                           vpp.UserId == entity.UserId
                           && vpp.ProjId == entity.ProjectId
                           && vpp.EntityCode == entity.EntityCode).FirstOrDefault();
                result = _mapper.Map<ViewPersonPriv, PersonPrivs>(viewdb);
            }
            return result;
        }

        public void UpdatePersonPrivsCurrProject(int projId, int userId, int securityGroupId, int updateUserId)
        {
            using (var reaConn = _connectionProvider.GetWriteConnection())
            {
                var result = StoredProcedures.StoredProcedures.SpUpdatePersonPrivsCurrProject(reaConn, projId, userId, securityGroupId, updateUserId).DbCommand.ExecuteNonQuery();
            }
        }

        public DateTime SpGetLastPersonPrivsUpdates(int userId, int projectId)
        {
            using (var dbConnection = _connectionProvider.GetReadConnection())
            {
                var result = StoredProcedures.StoredProcedures.SpGetLastPersonPrivsUpdates(dbConnection, userId, projectId)
                    .DbCommand.ExecuteScalar();

                // If the procedure returns null or DBNull, for example when there are no privilege
                // rows to date, DateTime.MinValue is returned.
                if (result == null || result == DBNull.Value)
                {
                    return DateTime.MinValue;
                }
                // A non-null result is cast directly, so the procedure must return a datetime
                // value.
                return (DateTime)result;
            }
        }
    }

}
