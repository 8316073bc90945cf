using ServiceStack.ServiceHost;
using AlmeVia.Service.Entity.Common;

namespace AlmeVia.Service.Entity.ProjectTask
{
    /// <summary>
    /// The definition for the Response body in the Service model
    /// for services that return agile tasks list
    /// </summary>
    /// <remarks>
    /// Attribute descriptions:
    /// No attribute is required for response type classes.
    /// </remarks>
    public class ResponseProjectTaskCollection : CollectionResponseBase<ResponseSingleProjectTask>
    {
        // ReSharper disable once AutoPropertyCanBeMadeGetOnly.Global
        /// <summary>
        /// The metadata describing the collection of agile tasks, information needed
        /// when the collection needs to be paginated. If the entire collection is
        /// returned in a single response, indicates how the collection has been filtered
        /// and the related sorting (the paginations information will be
        /// set with dummy values). It includes the total number of items in the list.
        /// <seealso cref="CollectionResponseMetadata"/>
        /// </summary>
        /// <example>
        /// This is the result when the collection is paginated. The metadata includes
        /// an array of custom fields that are included in each item from the
        /// results collection:
        /// <para>
        ///{ ... <b>"Metadata":</b> {"StartingIndex":0,"TotalCount":2, "Parameters":
        /// [{"Name": "userName", "Value":"user01"},{"Name": "filterDescription", "Value":"Description '47'"},
        /// {"Name": "sortColumns"},{"Name":"locationIdVersionStamp","Value":"REYXQTljP0so2l5NTdKzFnwtDy0="}],
        /// "CustomFields":[{"Name":"contactBusinessTitle","Label":"Business Title","FieldOrder":0,
        /// "DataType":9,"SizeInSource":0,Indicator":0},
        /// {"Name":"contactManagerId","Label":"Manager User ID","FieldOrder":1,"DataType":4,"SizeInSource":0,"Indicator":0},
        /// {"Name":"lastLogOn","Label":"Last Log On","FieldOrder":2,"DataType":8,"SizeInSource":0,"Indicator":0}, ... ]
        /// },
        /// <b>"Results":</b> [{<i>agile task information</i>},
        /// ... ],
        /// ...}
        /// </para>
        /// </example>
        [ApiMember(Name = "Metadata", Description = "Metadata about the agile task list",
            ParameterType = "body", DataType = "Metadata", IsRequired = true)]
        public override CollectionResponseMetadata Metadata { get; set; }

        // ReSharper disable once AutoPropertyCanBeMadeGetOnly.Global
        /// <summary>
        /// Gets or sets the array of agile tasks returned from the database.
        /// </summary>
        [ApiMember(Name = "Results", Description = "An array of agile tasks",
            ParameterType = "body", DataType = "List", IsRequired = true)]
        public override ResponseSingleProjectTask[] Results { get; set; }
    }
}
