/*
 * Session keys built with nameof, so each value equals its field name. Renaming a field changes
 * the key string too, and values stored under the old key would no longer be found.
 */
namespace ZALNETIA.Common
{
    public static class SessionKeys
    {
        public const string Email = nameof(Email);
        public const string EntityCode = nameof(EntityCode);
        public const string FormName = nameof(FormName);
        public const string NotesEntityCode = nameof(NotesEntityCode);
        public const string ProjId = nameof(ProjId);
        public const string UserId = nameof(UserId);
        public const string ListTypeCode = nameof(ListTypeCode);
        public const string AppCode = nameof(AppCode);
        public const string DeptId = nameof(DeptId);
        public const string ProductName = nameof(ProductName);
        public const string IsSecurityAdmin = nameof(IsSecurityAdmin);
    }
}
