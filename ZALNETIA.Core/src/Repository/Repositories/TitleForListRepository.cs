/*
 * Adds entries to the list of titles through a stored procedure. Reading and the other standard
 * operations come from the int-keyed mapping base class, which uses TableTitleForList as its
 * database model.
 */
using ServiceStack.OrmLite;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain;
using ZALNETIA.Core.Contracts.Repository;
using ZALNETIA.Core.Repository.Entity.DbModels;
using ZALNETIA.Core.Repository.StoredProcedures;
using System.Linq.Expressions;

namespace ZALNETIA.Core.Repository.Repositories
{
    public class TitleForListRepository : DataRepositoryBaseWithIntIdWithMapping<TitleForList, TableTitleForList>, ITitleForListRepository
    {
        #region [Fields]
        private readonly IConnectionProvider _connectionProvider;
        #endregion [Fields]

        #region Constructor

        public TitleForListRepository(IConnectionProvider connectionProvider, IDomainMapper mapper, Contracts.Caching.IQacRepositoryCache qacRepositoryCache) : base(connectionProvider, mapper, qacRepositoryCache)
        {
            _connectionProvider = connectionProvider;
        }
        #endregion Constructors

        #region Data Update Methods

        /// <summary>
        /// Passes the list type code, department id, the seven values and the updating user id to
        /// the stored procedure, in that order. Nothing is returned, so a caller that needs the new
        /// row must read it separately.
        /// </summary>
        public void SpAddTitleForList(TitleForList titleForList)
        {
            using (var connection = _connectionProvider.GetWriteConnection())
            {
                // The command is built on the open write connection. It runs only at
                // ExecuteNonQuery below, before the using block disposes the connection.
                var visit = StoredProcedures.StoredProcedures.SpAddTitleForLists(connection, titleForList.ListTypeCode, titleForList.DeptId, titleForList.Value1, titleForList.Value2
                    , titleForList.Value3, titleForList.Value4, titleForList.Value5, titleForList.Value6, titleForList.Value7, titleForList.UpdateUserId);
                visit.DbCommand.ExecuteNonQuery();
            }
        }

        #endregion Data Update Methods
    }
}
