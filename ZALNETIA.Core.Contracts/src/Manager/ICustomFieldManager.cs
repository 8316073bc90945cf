/*
 * Declares the manager contract for CustomField entities keyed by int. It adds reads of custom
 * fields by entity type, entity code or list type code, and reads of combobox values for lookups.
 * Field-based value queries take an entity code or list type code with a column name and project
 * id. Lookup queries take SQL text directly. Add and update each have a short overload and a
 * longer one carrying extra options.
 */
using System.Collections.Generic;
using ZALNETIA.Common.Constants;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain;

namespace ZALNETIA.Core.Contracts.Manager
{
    public interface ICustomFieldManager : IManagerContract<CustomField, int>
    {
        /// <summary>
        /// Get custom fields by concrete entity
        /// </summary>
        /// <param name="pagingParams"></param>
        /// <param name="sorting"></param>
        /// <typeparam name="TEntity"></typeparam>
        /// <returns></returns>
        IEnumerable<CustomField> GetCustomFields<TEntity>(IPagingParams pagingParams = null,
            List<ISortingParams<CustomField>> sorting = null) where TEntity : IEntity;
        
        /// <summary>
        /// Get custom fields by entity code
        /// </summary>
        /// <param name="entityCode"></param>
        /// <param name="pagingParams"></param>
        /// <param name="sorting"></param>
        IEnumerable<CustomField> GetCustomFields(EntityCode entityCode, IPagingParams pagingParams = null,
            List<ISortingParams<CustomField>> sorting = null);
        
        /// <summary>
        /// Get custom fields by list type code
        /// </summary>
        /// <param name="listTypeCode"></param>
        /// <returns></returns>
        IEnumerable<CustomField> GetCustomFieldsForLists(string listTypeCode);

        IEnumerable<Combobox> GetFieldBasedValues(EntityCode entityCode, string colName, int projId);

        IEnumerable<Combobox> GetLookUpValues(string sql);

        IEnumerable<Combobox> GetSubLookUpValues(string sql);

        /// <summary>
        /// Takes SQL text plus a value and returns a single Combobox rather than a collection.
        /// </summary>
        Combobox GetSubLookUpLastNodeValue(string sql, string value);

        CustomField AddCustomField(CustomField entity);

        /// <summary>
        /// Beyond the entity, this overload carries a clone flag, custom SQL, a grid-update flag
        /// and a target screen and field; the one-argument overload takes only the entity.
        /// </summary>
        CustomField AddCustomField(CustomField entity, bool isCloned, string customSql, bool isUpdateGrids, string targetScreen, string targetField);

        CustomField UpdateCustomField(CustomField entity);

        void DeleteCustomField(CustomField entity);

        CustomField UpdateCustomField(CustomField entity, string customSql, string targetScreen, string targetField);

        IEnumerable<Combobox> GetFieldBasedValuesForLists(string listTypeCode, string colName, int projId);

        /// <summary>
        /// Same parameter shape as the generic GetCollection with select fields, except that every
        /// parameter after the filter defaults to null.
        /// </summary>
        IEnumerable<CustomField> GetCollectionWithoutBizLogic(System.Linq.Expressions.Expression<System.Func<CustomField, bool>> whereExpression, IPagingParams queryParams = null, IEnumerable<ISortingParams<CustomField>> sorting = null, IEnumerable<IFieldParam<CustomField>> selectFields = null);
    }
}
