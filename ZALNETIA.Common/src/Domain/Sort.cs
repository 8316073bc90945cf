/*
 * Sort is a saved, identifiable ordering for one entity code, with the whole order kept in a
 * single OrderBy string. SortOrderBy describes one field and its direction, and it has no id of
 * its own.
 */
using System;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain.Interface;

namespace ZALNETIA.Common.Domain
{
    public class Sort:IEntity,IIdentifiableEntity<int>,IEntityCodeSpecificEntity,IHasUpdateUser
    {
        public int Id { get; set; }
        public string EntityCode { get; set; }
        public string Title { get; set; }
        public string OrderBy { get; set; }
        public int UpdateUserId { get; set; }
        public string UserName { get; set; }
        public DateTime DateCreated { get; set; }
        public DateTime DateUpdated { get; set; }
    }

    public class SortOrderBy : IEntity
    {
        public string FieldName { get; set; }
        public SortDirection Direction { get; set; }
    }
}
