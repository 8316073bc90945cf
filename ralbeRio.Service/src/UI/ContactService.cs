/*
 * Declares empty request classes that close generic base request types over Contact, one for each
 * of eight operations: get by id, get all, drag all, delete, patch, post, sync items and combobox.
 * They add no members, so all of their behavior comes from the generic bases.
 */
using System.Linq.Expressions;
using ServiceStack.Common.Web;
using ServiceStack.ServiceHost;
using ralbeRio.Service.Common.NoRequest;
using ralbeRio.Service.Contracts;
using ZALNETIA.Core.Contracts.Business;
using ZALNETIA.Common;
using ZALNETIA.Common.Constants;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain;
using ZALNETIA.Common.Extensions;
using ZALNETIA.Core.Contracts.Caching;
using ZALNETIA.Core.Contracts.Manager;
using ralbeRio.Service.Entity.Common;
using ralbeRio.Service.Entity.Common.Interfaces;
using ralbeRio.Service.Entity.UI.Contact;


namespace ralbeRio.Service.UI
{
    /// <summary>
    /// The GetById, Patch and Post bases also take ContactResponse as a type argument; the others
    /// take only Contact.
    /// </summary>
    public class NoGetByIdContactRequest : NoGetByIdRequest<ContactResponse, Contact>
    {
    }
    public class NoGetAllContactRequest : NoGetAllRequest<Contact>
    {
    }
    public class NoDragAllContactRequest : NoDragAll<Contact>
    {
    }
    public class NoDeleteContactRequest : NoDeleteRequest<Contact>
    {
    }
    public class NoPatchContactRequest : NoPatchRequest<ContactResponse, Contact>
    {
    }
    public class NoPostContactRequest : NoPostRequest<ContactResponse, Contact>
    {
    }
    public class NoSyncItemsContactRequest : NoSyncItemsRequest<Contact>
    {
    }
    public class NoComboboxContactRequest : NoComboboxRequest<Contact>
    {
    }
}
