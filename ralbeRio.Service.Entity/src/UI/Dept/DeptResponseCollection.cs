namespace ralbeRio.Service.Entity.UI.Dept
{
    using System.Collections.Generic;
    using System.Runtime.Serialization;

    using ralbeRio.Service.Entity.Common;
    using ralbeRio.Service.Entity.Common.Interfaces;

    using ServiceStack.ServiceHost;

    /// <summary>
    /// The dept response collection.
    /// </summary>
    [DataContract]
    [Api]
    public class DeptResponseCollection : IResponseDto
    {
        ///<summary>
        /// Gets or sets general data about the collection. <see cref="CollectionResponseMetadata"/>
        ///</summary>
        [DataMember(Name = "Metadata", IsRequired = true)]
        public CollectionResponseMetadata Metadata { get; set; }

        ///<summary>
        /// Gets or sets the depts list
        ///</summary>
        [DataMember(Name = "Results",IsRequired = true)]
        public List<DeptResponseSingle> Results { get; set; }  
    }
}
