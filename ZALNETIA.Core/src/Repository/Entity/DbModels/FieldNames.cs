namespace ZALNETIA.Core.Repository.Entity.DbModels
{
    /// <summary>
    /// Column names shared by the udb* dashboard models (tables and views), used in their
    /// [Alias] attributes.
    /// </summary>
    public static class FieldNames
    {
        /// <summary>
        /// The Guid key column of the udb* tables and views.
        /// </summary>
        public const string Id = "Id";
    }
}
