/*
 * Data-contract metadata for a list response, pairing pagination details with the caller's access
 * rights.
 */
using ServiceStack.ServiceHost;
using System.Runtime.Serialization;

namespace AlmeVia.Service.Entity.Common
{
    [DataContract]
    public class CollectionResponseMetadata
    {
        /// <summary>
        /// A null permissions argument becomes read, update and delete all allowed, which is Acl 1
        /// + 2 + 4 = 7. resultSet is stored as given, even if it is null.
        /// </summary>
        public CollectionResponseMetadata(ResultSetMetadata resultSet, Permissions premissions = null)
        {
            ResultSet = resultSet;
            Permissions = premissions ?? new Permissions(true, true, true);
        }

        [DataMember]
        [ApiMember(Name = "ResultSet",
            Description = "Pagination information for the result set",
            ParameterType = "body",
            DataType = "ResultSet",
            IsRequired = true)]
        public ResultSetMetadata ResultSet { get; set; }

        [DataMember]
        [ApiMember(Name = "Permissions",
            Description = "The authenticating user's access rights for the returned items",
            ParameterType = "body",
            DataType = "Permissions",
            IsRequired = true)]
        public Permissions Permissions { get; set; }
    }
}
