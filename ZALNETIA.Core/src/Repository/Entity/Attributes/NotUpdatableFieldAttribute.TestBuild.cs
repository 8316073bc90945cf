namespace ZALNETIA.Core.Repository.Entity.Attributes
{
    using System;

    /// <summary>
    /// All fields with this attribute will ignored during update operation
    /// to obtain dataBase table.
    /// </summary>
#if !UNIT_TESTS
    [AttributeUsage(AttributeTargets.Property)]
    public class NotUpdatableFieldAttribute : Attribute
    {
        
    }
#else

    [AttributeUsage(AttributeTargets.Property)]
    public class NotUpdatableFieldAttribute : FakeAttribute
    {

    }
#endif
}
