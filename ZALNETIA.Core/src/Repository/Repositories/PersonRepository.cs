/*
 * Stores and looks up person records and manages their department and address links. Inserts,
 * deletes, password checks, activity tracking and department-admin flags run through stored
 * procedures. Lookups by global id, email and id use the inherited GetCollection. Add maps the
 * domain object to the table model, inserts it and re-reads the view row. Both relation interfaces
 * are implemented explicitly. Reads of departments are delegated to the injected relation,
 * department links are added or removed by id only, and several address and department operations
 * throw NotSupportedException.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ZALNETIA.Common.Domain;
using ZALNETIA.Common.Domain.Security;
using ZALNETIA.Core.Contracts.Caching;
using ZALNETIA.Core.Contracts.Repository;
using ZALNETIA.Core.Repository.Entity.DbModels;
using ZALNETIA.Core.Repository.StoredProcedures;
using ServiceStack.OrmLite;

namespace ZALNETIA.Core.Repository.Repositories
{
    public class PersonRepository 
        : DataRepositoryBaseWithIntIdWithMapping<Person, ViewPerson, TablePerson>
            , IPersonRepository
            , IHasRelationWith<Dept>
            , IHasRelationWith<PersonAddress>
    {
        private readonly IConnectionProvider _connectionProvider;
        private readonly IDomainMapper _mapper;
        private readonly IHasRelationWith<Dept> _deptRelation;
        /// <summary>
        /// Passed as the final argument of SpDeletePersons in Remove.
        /// </summary>
        private const int RETURN_NOTHING = 0;

        public PersonRepository(IConnectionProvider connectionProvider, IDomainMapper mapper, IHasRelationWith<Dept> deptRelation, IQacRepositoryCache zalnetiaRepositoryCache) : base(connectionProvider, mapper, zalnetiaRepositoryCache)
        {
            _connectionProvider = connectionProvider;
            _mapper = mapper;
            _deptRelation = deptRelation;
        }

        /// <summary>
        /// Goes through the table-model overload below, so a failed insert yields the mapping of a
        /// null view row.
        /// </summary>
        public override Person Add(Person entity)
        {
            var newPersonDb = _mapper.Map<Person, TablePerson>(entity);
            var resultViewPerson = Add(newPersonDb);
            return _mapper.Map<ViewPerson, Person>(resultViewPerson);
        }

        public override ViewPerson Add(TablePerson entity)
        {
            using (var dbConnection = _connectionProvider.GetWriteConnection())
            {
                // The procedure's return value is the new person id, and 0 means no row was
                // created, in which case null is returned.
                var newId = dbConnection.SpAddPersons(entity.Password, entity.FirstName, entity.MI,
                    entity.LastName, entity.HomePhone, entity.WorkPhone, entity.CellPhone, entity.OtherPhone,
                    entity.Pager, entity.Fax, entity.Title, entity.CompanyName, entity.Grouping, entity.SubGrouping,
                    entity.Email, entity.Email2, entity.WebSite, entity.WebSite2, entity.IsSecurityAdmin, 0,
                    entity.UpdateUserId, entity.Custom1, entity.Custom2, entity.Custom3, entity.Custom4,
                    entity.Custom5, entity.Custom6, entity.Custom7, entity.Custom8, entity.Custom9,
                    entity.Custom10, entity.Newsletters, entity.SpouseName, entity.ContactPerson,
                    entity.DateOfAnniv.ToString(), entity.Comments, entity.IsSelected, entity.TimeZoneCode,
                    entity.PrimaryDeptId, entity.IsADAccount, entity.ADSearchValue, entity.GlobalID).ExecuteReturnRetval();

                if (newId != 0)
                {
                    // Reloading from the view returns the stored row, including any columns the
                    // database fills in.
                    return dbConnection.GetById<ViewPerson>(newId);
                }
            }

            return null;
        }

        public Person GetByGlobalId(string globalId)
        {
            // If several persons share the global id, the first returned is used. If none do, the
            // result is null. The same holds for GetByEmail.
            return GetCollection(p => p.GlobalID == globalId).FirstOrDefault();
        }

        public Person GetByEmail(string email)
        {
            return GetCollection(p => p.Email == email).FirstOrDefault();
        }

        public Person GetByUserId(int userId)
        {
            return GetCollection(p => p.Id == userId).FirstOrDefault();
        }

        public IEnumerable<Person> GetByDeptId(int deptId)
        {
            using (var reaConn = _connectionProvider.GetReadConnection())
            {
                // The two trailing nulls are left unset, so only the department filters the
                // persons.
                var persons = reaConn.SpGetPersonbyDeptId(deptId, null, null).DbCommand.ExecuteReader().ConvertToList<ViewPerson>();
                return _mapper.Map<IEnumerable<ViewPerson>, IEnumerable<Person>>(persons);
            }
        }

        public int CompareCurrentPassword(int userId, string password)
        {
            using (var dbConnection = _connectionProvider.GetWriteConnection())
            {
                // The raw procedure return value is passed back unchanged, and its meaning is left
                // to the caller.
                var pr = dbConnection.SpCompareCurrPassword(userId, password).ExecuteReturnRetval();
                return pr;
            }
        }

        public void Remove(int userId, int projId, int deptId)
        {
            using (var conn = _connectionProvider.GetWriteConnection())
            {
                // The procedure takes department before project, so the arguments are reordered
                // relative to this method's parameters.
                conn.SpDeletePersons(userId, deptId, projId, RETURN_NOTHING).Statement.ExecuteNonQuery();
            }
        }

        public void UpdateLastUserActivity(int userId, int deptId, string sessionId)
        {
            using (var conn = _connectionProvider.GetWriteConnection())
            {
                conn.SpUpdateUserActivity(userId, deptId, sessionId).Statement.ExecuteNonQuery();
            }
        }

        public bool IsDeptAdmin(int userId, int deptId)
        {
            using (var conn = _connectionProvider.GetWriteConnection())
            {
                var pr = conn.SpGetPersonDeptAdmin(userId, deptId).ExecuteReturnRetval();
                // Only a return value of exactly 1 counts as admin. Any other value, including
                // errors reported as other codes, gives false.
                return pr == 1;
            }
        }

        public void SetDeptAdmin(int userId, int deptId, bool isAdmin)
        {
            using (var conn = _connectionProvider.GetWriteConnection())
            {
                conn.SpSetPersonDeptAdmin(userId, deptId, isAdmin).Statement.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Department reads are not implemented here but forwarded to the injected relation.
        /// </summary>
        IEnumerable<Dept> IHasRelationWith<Dept>.GetEntitiesForId(int leftEntityId) => _deptRelation.GetEntitiesForId(leftEntityId);

        void IHasRelationWith<PersonAddress>.AddEntityForId(int leftEntityId, PersonAddress rightEntity)
        {
            // Sets UserId on the caller's own PersonAddress object, so the change is visible to
            // the caller after the call.
            rightEntity.UserId = leftEntityId;

            using (var conn = _connectionProvider.GetWriteConnection())
            {
                var result = StoredProcedures.StoredProcedures.SpAddPersonAddresses(conn,
                    rightEntity.UserId,
                    rightEntity.AddressTypeCode,
                    rightEntity.Address1,
                    rightEntity.Address2,
                    rightEntity.Address3,
                    rightEntity.City,
                    rightEntity.State,
                    rightEntity.PostalCode,
                    rightEntity.Country,
                    0).Statement.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Public, so it also serves as the implicit implementation of
        /// IHasRelationWith&lt;PersonAddress&gt;.RemoveEntityForId. The address is identified by
        /// the person id and its Seq, not by its other fields.
        /// </summary>
        public void RemoveEntityForId(int leftEntityId, PersonAddress rightEntity)
        {
            using (var conn = _connectionProvider.GetWriteConnection())
            {
                var result = StoredProcedures.StoredProcedures.SpDeletePersonAddresses(conn, leftEntityId, rightEntity.Seq).Statement.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Addresses belong to one person, so linking or unlinking by separate ids is not supported
        /// and throws.
        /// </summary>
        void IHasRelationWith<PersonAddress>.ConnectExistingEntities(int leftEntityId, int rightEntityId) => throw new NotSupportedException();

        void IHasRelationWith<PersonAddress>.RemoveExistingConnection(int leftEntityId, int rightEntityId) => throw new NotSupportedException();

        /// <summary>
        /// Removes only the person-department link identified by the two ids.
        /// </summary>
        void IHasRelationWith<Dept>.RemoveExistingConnection(int leftEntityId, int rightEntityId)
        {
            using (var dbConnection = _connectionProvider.GetWriteConnection())
            {
                var result = dbConnection.SpDeletePersonDepts(leftEntityId, rightEntityId).Statement.ExecuteNonQuery();
            }
        }

        void IHasRelationWith<Dept>.AddEntityForId(int leftEntityId, Dept rightEntity) => throw new NotSupportedException();

        /// <summary>
        /// Public, so it is also the implicit implementation of
        /// IHasRelationWith&lt;Dept&gt;.RemoveEntityForId, and it throws whichever way it is
        /// called.
        /// </summary>
        public void RemoveEntityForId(int leftEntityId, Dept rightEntity) => throw new NotSupportedException();

        /// <summary>
        /// Links an existing person to an existing department by id, with fixed values for the
        /// remaining procedure arguments.
        /// </summary>
        void IHasRelationWith<Dept>.ConnectExistingEntities(int leftEntityId, int rightEntityId)
        {
            using (var dbConnection = _connectionProvider.GetWriteConnection())
            {
                var result = dbConnection.SpAddPersonDepts(leftEntityId, rightEntityId, 0, "N").Statement.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Address listing through the relation interface is not supported and throws.
        /// </summary>
        IEnumerable<PersonAddress> IHasRelationWith<PersonAddress>.GetEntitiesForId(int leftEntityId) => throw new NotSupportedException();
    }
}
