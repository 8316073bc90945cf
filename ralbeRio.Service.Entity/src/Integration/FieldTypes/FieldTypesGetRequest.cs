/*
 * Declares the body-less GET request for /integration/fieldtypes. ServiceStack routes it, and
 * IReturn ties the reply to ResponseFieldTypesCollection, so typed clients deserialize that type.
 */
using System.Runtime.Serialization;
using ralbeRio.Service.Entity.Common;
using ralbeRio.Service.Entity.Common.Interfaces;
using ServiceStack.ServiceHost;

namespace ralbeRio.Service.Entity.Integration.FieldTypes
{
    [DataContract]
    [Route("/integration/fieldtypes", HttpMethods.Get, Summary = "Returns a list of field's types",
         Notes = "")]
    [Api]
    public class FieldTypesGetRequest : IRequestDto, IReturn<ResponseFieldTypesCollection>
    {
    }
}
