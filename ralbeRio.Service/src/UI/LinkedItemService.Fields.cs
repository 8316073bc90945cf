/*
 * Exposes the HTTP GET and PUT handlers that read and save the field settings of linked items for
 * each kind of entity, in a normal view and in a sidebar view. ServiceStack picks the overload
 * whose parameter type matches the incoming request DTO. Every handler passes its request and a
 * lambda to ExecuteRequest. The lambda uses only the request's LinkedEntityCode, and on PUT its
 * Fields, and forwards them to the shared GetLinkedItemsFields or SaveLinkedItemsFields helpers.
 * The sidebar handlers differ from the others only in passing true as an extra argument to those
 * same helpers.
 */
using ralbeRio.Service.Entity.UI.LinkedItem.Fields;
using ralbeRio.Service.Entity.UI.LinkedItem.Fields.Contact;
using ralbeRio.Service.Entity.UI.LinkedItem.Fields.Defect;
using ralbeRio.Service.Entity.UI.LinkedItem.Fields.List;
using ralbeRio.Service.Entity.UI.LinkedItem.Fields.ProjectPlan;
using ralbeRio.Service.Entity.UI.LinkedItem.Fields.Release;
using ralbeRio.Service.Entity.UI.LinkedItem.Fields.Requirement;
using ralbeRio.Service.Entity.UI.LinkedItem.Fields.Test;
using ralbeRio.Service.Entity.UI.LinkedItem.Fields.TestConfiguration;
using ralbeRio.Service.Entity.UI.LinkedItem.Fields.TestHost;
using ralbeRio.Service.Entity.UI.LinkedItem.Fields.TestSchedule;
using ralbeRio.Service.Entity.UI.LinkedItem.Fields.TestSet;
using ServiceStack.Common;
using ServiceStack.ServiceHost;
using ralbeRio.Service.Entity.UI;
using ralbeRio.Service.Entity;

namespace ralbeRio.Service.UI 
{
    public partial class LinkedItemService : SecureRequestServiceBase 
    {
        # region Linked Item Service

        /// <summary>
        /// Test host, test schedule and test set each have their own request type. Each type needs
        /// a separate overload, but all three bodies are the same: the request type only decides
        /// which overload runs, and no other part of the request reaches the helper.
        /// </summary>
        public LinkedItemsFieldsResponse Get(TestHostLinkedItemFieldsGetRequest request) 
        {
            // The lambda receives the request typed as its own DTO, so r.LinkedEntityCode resolves
            // on that type. Its result becomes the response that ExecuteRequest returns.
            return ExecuteRequest(request, r => GetLinkedItemsFields(r.LinkedEntityCode));
        }
        public LinkedItemsFieldsResponse Get(TestScheduleLinkedItemFieldsGetRequest request) 
        {
            return ExecuteRequest(request, r => GetLinkedItemsFields(r.LinkedEntityCode));
        }
        public LinkedItemsFieldsResponse Get(TestSetLinkedItemFieldsGetRequest request) 
        {
            return ExecuteRequest(request, r => GetLinkedItemsFields(r.LinkedEntityCode));
        }

        /// <summary>
        /// Save handlers return void, so the client gets no field list back. To read the fields
        /// after a save, it must send a separate GET request.
        /// </summary>
        public void Put(ContactLinkedItemFieldsPutRequest request) 
        {
            // Fields is handed to SaveLinkedItemsFields exactly as it came in the request, with no
            // filtering here. Sending the same Fields twice calls the helper twice with the same
            // values.
            ExecuteRequest(request, r => SaveLinkedItemsFields(r.LinkedEntityCode, r.Fields));
        }
        public void Put(DefectLinkedItemFieldsPutRequest request) 
        {
            ExecuteRequest(request, r => SaveLinkedItemsFields(r.LinkedEntityCode, r.Fields));
        }
        public void Put(ListLinkedItemFieldsPutRequest request) 
        {
            ExecuteRequest(request, r => SaveLinkedItemsFields(r.LinkedEntityCode, r.Fields));
        }
        public void Put(ProjectPlanLinkedItemFieldsPutRequest request) 
        {
            ExecuteRequest(request, r => SaveLinkedItemsFields(r.LinkedEntityCode, r.Fields));
        }
        public void Put(ProjectTaskLinkedItemFieldsPutRequest request) 
        {
            ExecuteRequest(request, r => SaveLinkedItemsFields(r.LinkedEntityCode, r.Fields));
        }
        public void Put(ReleaseLinkedItemFieldsPutRequest request) 
        {
            ExecuteRequest(request, r => SaveLinkedItemsFields(r.LinkedEntityCode, r.Fields));
        }
        public void Put(RequirementLinkedItemFieldsPutRequest request) 
        {
            ExecuteRequest(request, r => SaveLinkedItemsFields(r.LinkedEntityCode, r.Fields));
        }
        public void Put(TestLinkedItemFieldsPutRequest request) 
        {
            ExecuteRequest(request, r => SaveLinkedItemsFields(r.LinkedEntityCode, r.Fields));
        }
        public void Put(TestConfigurationLinkedItemFieldsPutRequest request)
        {
            ExecuteRequest(request, r => SaveLinkedItemsFields(r.LinkedEntityCode, r.Fields));
        }
        public void Put(TestHostLinkedItemFieldsPutRequest request) 
        {
            ExecuteRequest(request, r => SaveLinkedItemsFields(r.LinkedEntityCode, r.Fields));
        }
        public void Put(TestScheduleLinkedItemFieldsPutRequest request) 
        {
            ExecuteRequest(request, r => SaveLinkedItemsFields(r.LinkedEntityCode, r.Fields));
        }
        public void Put(TestSetLinkedItemFieldsPutRequest request) 
        {
            // To add a handler for another entity, copy one of these bodies and change only the
            // request type. The helper and its arguments stay the same for every entity.
            ExecuteRequest(request, r => SaveLinkedItemsFields(r.LinkedEntityCode, r.Fields));
        }
        
        # endregion Linked Item Service

        # region Sidebar Linked Item Service
        /// <summary>
        /// The sidebar GET handlers mirror the plain ones but use separate request types. This
        /// keeps the sidebar field layout apart from the main one even for the same
        /// LinkedEntityCode.
        /// </summary>
        public LinkedItemsFieldsResponse Get(ContactLinkedItemSidebarFieldsGetRequest request)
        {
            // The true argument is the only difference from the plain GET path. Dropping it would
            // make the sidebar request return the main view's fields.
            return this.ExecuteRequest(request, r => GetLinkedItemsFields(r.LinkedEntityCode, true));
        }
        public LinkedItemsFieldsResponse Get(DefectLinkedItemSidebarFieldsGetRequest request)
        {
            return this.ExecuteRequest(request, r => GetLinkedItemsFields(r.LinkedEntityCode, true));
        }
        public LinkedItemsFieldsResponse Get(ListLinkedItemSidebarFieldsGetRequest request)
        {
            return this.ExecuteRequest(request, r => GetLinkedItemsFields(r.LinkedEntityCode, true));
        }
        public LinkedItemsFieldsResponse Get(ProjectPlanLinkedItemSidebarFieldsGetRequest request)
        {
            return this.ExecuteRequest(request, r => GetLinkedItemsFields(r.LinkedEntityCode, true));
        }
        public LinkedItemsFieldsResponse Get(ProjectTaskLinkedItemSidebarFieldsGetRequest request)
        {
            return this.ExecuteRequest(request, r => GetLinkedItemsFields(r.LinkedEntityCode, true));
        }
        public LinkedItemsFieldsResponse Get(ReleaseLinkedItemSidebarFieldsGetRequest request)
        {
            return this.ExecuteRequest(request, r => GetLinkedItemsFields(r.LinkedEntityCode, true));
        }
        public LinkedItemsFieldsResponse Get(RequirementLinkedItemSidebarFieldsGetRequest request)
        {
            return this.ExecuteRequest(request, r => GetLinkedItemsFields(r.LinkedEntityCode, true));
        }
        public LinkedItemsFieldsResponse Get(TestLinkedItemSidebarFieldsGetRequest request)
        {
            return this.ExecuteRequest(request, r => GetLinkedItemsFields(r.LinkedEntityCode, true));
        }
        public LinkedItemsFieldsResponse Get(TestConfigurationLinkedItemSidebarFieldsGetRequest request)
        {
            return this.ExecuteRequest(request, r => GetLinkedItemsFields(r.LinkedEntityCode, true));
        }
        public LinkedItemsFieldsResponse Get(TestHostLinkedItemSidebarFieldsGetRequest request)
        {
            return this.ExecuteRequest(request, r => GetLinkedItemsFields(r.LinkedEntityCode, true));
        }
        public LinkedItemsFieldsResponse Get(TestScheduleLinkedItemSidebarFieldsGetRequest request)
        {
            return this.ExecuteRequest(request, r => GetLinkedItemsFields(r.LinkedEntityCode, true));
        }
        public LinkedItemsFieldsResponse Get(TestSetLinkedItemSidebarFieldsGetRequest request)
        {
            // Sidebar fields are read through twelve request types here. Each one resolves to the
            // same helper call with true.
            return this.ExecuteRequest(request, r => GetLinkedItemsFields(r.LinkedEntityCode, true));
        }

        /// <summary>
        /// The sidebar save forwards the flag as well, so that what it writes lands where the
        /// sidebar GET with true reads it.
        /// </summary>
        public void Put(ContactLinkedItemSidebarFieldsPutRequest request)
        {
            // The argument order is code, then fields, then flag, and matches the plain save call
            // plus the trailing true. Swapping or removing the flag would write the sidebar layout
            // over the main one.
            ExecuteRequest(request, r => SaveLinkedItemsFields(r.LinkedEntityCode, r.Fields, true));
        }
        public void Put(DefectLinkedItemSidebarFieldsPutRequest request)
        {
            // The defect sidebar save is identical to the contact one apart from its request type.
            ExecuteRequest(request, r => SaveLinkedItemsFields(r.LinkedEntityCode, r.Fields, true));
        }
        # endregion Sidebar Linked Item Service


    }
}
