/*
 * Generic list response made of a Metadata block and a Results array of response DTOs. The
 * constructor sets Metadata to a zero count and zero total with default permissions, so Metadata
 * is never null after construction. Results stays null until a caller sets it.
 */
using AlmeVia.Service.Entity.Common.Interfaces;
using ServiceStack.ServiceHost;

namespace AlmeVia.Service.Entity.Common
{
    public class CollectionResponseBase<T> : IResponseDto where T: class, IResponseDto
    {
        [ApiMember(Name = "Metadata",
            Description = "Metadata about the item list",
            ParameterType = "body",
            DataType = "Metadata",
            IsRequired = true)]
        public virtual CollectionResponseMetadata Metadata { get; set; }

        [ApiMember(Name = "Results",
            Description = "An array of items",
            ParameterType = "body",
            DataType = "List",
            IsRequired = true)]
        public virtual T[] Results { get; set; }

        public CollectionResponseBase()
        {
            var resultSet = new ResultSetMetadata
            {
                Count = 0,
                Total = 0,
            };

            // No permissions argument is passed, so Acl becomes 7 (read, update and delete).
            Metadata = new CollectionResponseMetadata(resultSet);
        }
    }
}
