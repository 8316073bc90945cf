/*
 * Describes one department: its numeric ID, its name, its company name and its creation time.
 * Every field is marked not required in the API metadata.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using ServiceStack.ServiceHost;
using AlmeVia.Service.Entity.Common.Interfaces;

namespace AlmeVia.AutomationService.DTO.Common.Dept
{
    public class ResponseSingleDept : IResponseDto
    {
        /// <summary>
        /// Id is an int, so an unset Id reads 0, not null.
        /// </summary>
        [ApiMember(Name = "Id", Description = "The department ID", ParameterType = "body", DataType = "int", IsRequired = false)]
        public int Id { get; set; }

        [ApiMember(Name = "Name", Description = "The department name", ParameterType = "body", DataType = "string", IsRequired = false)]
        public string Name { get; set; }

        [ApiMember(Name = "Company", Description = "The company name", ParameterType = "body", DataType = "string", IsRequired = false)]
        public string Company { get; set; }

        /// <summary>
        /// Coverage exclusion applies to this property only, not the class. As a non-nullable
        /// DateTime it reads default(DateTime), DateTime.MinValue, when not set.
        /// </summary>
        [ExcludeFromCodeCoverage]
        [ApiMember(Name = "DateCreated", Description = "The date and time the department was created", ParameterType = "body", DataType = "datetime", IsRequired = false)]
        public DateTime DateCreated { get; set; }        
    }
}
