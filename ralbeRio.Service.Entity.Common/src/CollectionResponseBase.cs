using System.Runtime.Serialization;
using ralbeRio.Service.Entity.Common.Interfaces;
using ServiceStack.ServiceHost;

namespace ralbeRio.Service.Entity.Common
{
    /// <summary>
    /// Collection results are designed to have a Results container to separate metadata from data, and for later extensibility.
    /// </summary>
    /// <typeparam name="T">The type of collection result, which must inherit from BaseResponse</typeparam>
    public class CollectionResponseBase<T>: IResponseDto where T : class, IResponseDto
    {
        /// <summary>
        /// The collection's results container
        /// </summary>
        [ApiMember(Name = "Metadata", Description = "Metadata about the test list", ParameterType = "body", DataType = "Metadata", IsRequired = true)]
        public virtual CollectionResponseMetadata Metadata { get; set; }

        /// <summary>
        /// The collection's result set
        /// </summary>
        [ApiMember(Name = "Results", ParameterType = "body", DataType = "List", IsRequired = true)]
        public virtual T[] Results { get; set; }

        /// <summary>
        /// Every new collection response starts with a non-null Metadata and ResultSet holding
        /// Count 0 and Total 0, so an empty result still serializes its pagination block. Offset
        /// and Limit keep their defaults of 0 and null until a handler fills them in.
        /// </summary>
        public CollectionResponseBase()
        {
            this.Metadata = new CollectionResponseMetadata() {ResultSet = new ResultSetMetadata() {Count = 0, Total = 0}};
        }
    }   

    /// <summary>
    /// Only members carrying DataMember take part in DataContract serialization. ResultSet is the
    /// only one here and is marked required.
    /// </summary>
    [DataContract]
    [Api(Description = "Metadata about the user mapping list")]
    public class CollectionResponseMetadata
    {
        [DataMember(Name = "ResultSet", IsRequired = true)]
        public ResultSetMetadata ResultSet { get; set; }
    }
}
