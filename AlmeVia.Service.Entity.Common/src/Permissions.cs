/*
 * Stores a caller's access rights as a bit-flag integer, Acl, built from a private flag enum. The
 * constructors set only the read, update and delete bits.
 */
using ServiceStack.ServiceHost;

namespace AlmeVia.Service.Entity.Common
{
    public class Permissions
    {
        /// <summary>
        /// Each value is a distinct power of two, so flags combine by addition without overlap.
        /// Values from Add (8) upward are defined here, but no constructor sets them.
        /// </summary>
        private enum PermissionType
        {
            None = 0,
            Read = 1,
            Update = 2,
            Delete = 4,
            Add = 8,
            AccessAll = 16,
            AllowAssign = 32,
            AllowApprove = 64,
            AllowClose = 128
        }

        public Permissions()
        {
            Acl = 0; // No access
        }

        /// <summary>
        /// Example: canRead and canDelete true with canUpdate false gives Acl 1 + 4 = 5.
        /// </summary>
        public Permissions(bool canRead, bool canUpdate, bool canDelete)
        {
            Acl = 0; // No access

            if (canRead)
            {
                Acl += (int)PermissionType.Read;
            }

            if (canUpdate)
            {
                Acl += (int)PermissionType.Update;
            }

            if (canDelete)
            {
                Acl += (int)PermissionType.Delete;
            }
        }

        [ApiMember(
            Name = "Acl",
            Description = "['None = 0, Read = 1, Update = 2, Delete = 4, Read and update = 3, Read and delete = " +
                          "5, Full access = 7']: The authenticating user's access rights for the returned items",
            ParameterType = "body",
            DataType = "int",
            IsRequired = true)]
        [ApiAllowableValues("Acl", typeof(int))]
        public int Acl { get; set; }
    }
}
