namespace zenriVia.Application
{
    /// <summary>
    /// Enumeration for types of Data that could be used in a condition structure
    /// </summary>
    public enum enumConditionType
    {
        /// <summary>
        /// Constant Value. Declared fixed in the wscondition object itself.
        /// </summary>
        tConst = 0,
        /// <summary>
        /// String Type, used to search an entire string in the Attribute Value.
        /// </summary>
        tString = 1,

        /// <summary>
        /// This type will generate the string from the string itself, ex: for table Grid, FieldName "Title", tSQLstring: Search for a title like 'XYZ'
        /// </summary>
        tSQLstring = 2,
        /// <summary>
        /// Another field included in the search, ex: Value and LowerLimitValue.
        /// </summary>
        tField = 3,
        /// <summary>
        /// Use: Any Date Value, will be formatted correctly if necessary
        /// </summary>
        tDate = 4,
        /// <summary>
        /// Field values for tArray hold several elements, as used with opIN and opNOTIN.
        /// </summary>
        tArray = 5,
        /// <summary>
        /// Used when a Complex ConditionArray will be stored inside the FieldValue property.
        /// </summary>
        tConditionItem = 6
    }
    /// <summary>
    /// Basic create, read, update and delete contract for one entity type T.
    /// </summary>
    public interface IGenericService<T>
    {
        T CreateEntity();
        /// <summary>
        /// The entity is looked up by its integer id.
        /// </summary>
        T LoadById(int EntityId);
        /// <summary>
        /// SendEmailAlert chooses whether users are notified of the change.
        /// </summary>
        void Update(T Entity, bool SendEmailAlert);
        /// <summary>
        /// Returns the id of the new entity; NewNotes is saved along with it.
        /// </summary>
        int Add(T Entity, bool SendEmailAlert, string NewNotes);
        void Delete(int EntityId);
        /// <summary>
        /// PageSize and PageNumber are nullable, so paging can be left off.
        /// </summary>
        CollectionOfEntities<T> LoadByCriteria(string Condition, string Sorting, int? PageSize, int? PageNumber);
    }
    /// <summary>
    /// Multiples operations that you can perform with a condition, depending on the field type, this operation is valid or not.
    /// </summary>
    public enum enumOperation
    {
        /// <summary>
        /// Symbol AND. Use in compound with 2 specific condition arrays
        /// </summary>
        opAND = 0,
        /// <summary>
        /// Symbol OR. Use on compound with 2 specific condition arrays
        /// </summary>
        opOR = 1,
        /// <summary>
        /// Symbol NOT. Use for reverse the one condition condition
        /// </summary>
        opNOT = 2,
        /// <summary>
        /// Symbol Lesser than
        /// </summary>
        opLT = 3,
        /// <summary>
        /// Symbol Lesser than or equal to
        /// </summary>
        opLTE = 4,
        /// <summary>
        /// Symbol Equal
        /// </summary>
        opEQU = 5,
        /// <summary>
        /// Symbol Diferent
        /// </summary>
        opNOTEQU = 6,
        /// <summary>
        /// Symbol Greater Than
        /// </summary>
        opGT = 7,
        /// <summary>
        /// Symbol Greater than or Equal To
        /// </summary>
        opGTE = 8,
        /// <summary>
        /// Use in combination with an IndexArray containing the field elements
        /// </summary>
        opIN = 9,
        /// <summary>
        /// Use in combination with an IndexArray containing the field elements
        /// </summary>
        opNOTIN = 10,
        /// <summary>
        /// Use with a string I the right side of the comparison (Field.Like '%XYZ%')
        /// </summary>
        opLIKE = 11,
        /// <summary>
        /// Use with a string I the right side of the comparison (Field.NOT.Like '%XYZ%')
        /// </summary>
        opNOTLIKE = 12,
        /// <summary>
        /// IS NULL on the field
        /// </summary>
        opNULL = 13,
        /// <summary>
        /// IS NOT NULL on the field
        /// </summary>
        opNOTNULL = 14

    }

}
