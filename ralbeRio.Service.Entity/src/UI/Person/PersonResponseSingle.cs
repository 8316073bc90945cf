/*
 * Adds no members: it is PersonResponseBase plus the IRelatedTo<Person> marker, and it is the
 * element type of PersonResponseCollection.Results.
 */
using ralbeRio.Service.Entity.Common.Interfaces;
using ServiceStack.ServiceHost;
using System.Runtime.Serialization;

namespace ralbeRio.Service.Entity.UI.Person
{
    [DataContract]
    [Api]
    public class PersonResponseSingle : PersonResponseBase, IRelatedTo<ZALNETIA.Common.Domain.Security.Person>
    {
    }
}
