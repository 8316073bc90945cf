/*
 * Exposes HTTP-style Put, Get and Post handlers for the sidebar fields, listings and creation of
 * items linked to lists, defects, releases, requirements, tests, project plans and similar
 * records. Every handler hands its request to ExecuteRequest together with a callback, and the
 * callback forwards the request to a shared helper: SaveLinkedItemsFields, GetLinkedItemsListing
 * or AddLinkedItem. The handlers differ only in their request type, which selects the overload.
 * The Post handlers also rewrite the request's LinkedEntityCode before the callback runs, and the
 * list Post builds the new item's EntityCode from the request context.
 */
using ralbeRio.Service.Contracts;
using ralbeRio.Service.Entity;
using ralbeRio.Service.Entity.UI.LinkedItem;
using ralbeRio.Service.Entity.UI.LinkedItem.Contact;
using ralbeRio.Service.Entity.UI.LinkedItem.Defect;
using ralbeRio.Service.Entity.UI.LinkedItem.List;
using ralbeRio.Service.Entity.UI.LinkedItem.Fields.List;
using ralbeRio.Service.Entity.UI.LinkedItem.ProjectPlan;
using ralbeRio.Service.Entity.UI.LinkedItem.Fields.ProjectPlan;
using ralbeRio.Service.Entity.UI.LinkedItem.ProjectTask;
using ralbeRio.Service.Entity.UI.LinkedItem.Release;
using ralbeRio.Service.Entity.UI.LinkedItem.Fields.Release;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Core.Contracts;
using ZALNETIA.Common.Domain;
using ralbeRio.Service.Entity.UI.LinkedItem.Requirement;
using ralbeRio.Service.Entity.UI.LinkedItem.Fields.Requirement;
using ralbeRio.Service.Entity.UI.LinkedItem.Test;
using ralbeRio.Service.Entity.UI.LinkedItem.Fields.Test;
using ralbeRio.Service.Entity.UI.LinkedItem.TestConfiguration;
using ralbeRio.Service.Entity.UI.LinkedItem.Fields.TestConfiguration;
using ralbeRio.Service.Entity.UI.LinkedItem.TestHost;
using ralbeRio.Service.Entity.UI.LinkedItem.Fields.TestHost;
using ralbeRio.Service.Entity.UI.LinkedItem.TestSchedule;
using ralbeRio.Service.Entity.UI.LinkedItem.Fields.TestSchedule;
using ralbeRio.Service.Entity.UI.LinkedItem.TestSet;
using ralbeRio.Service.Entity.UI.LinkedItem.Fields.TestSet;

namespace ralbeRio.Service.UI
{
    public partial class LinkedItemService : SecureRequestServiceBase
    {
        #region LinkedItemsListing

        /// <summary>
        /// The ten Put overloads make the same call and differ only in request type. Each passes
        /// the linked entity code, the submitted field set and the constant true to
        /// SaveLinkedItemsFields. None returns a value, so a caller learns of a failure only
        /// through whatever ExecuteRequest does with it.
        /// </summary>
        public void Put(ListLinkedItemSidebarFieldsPutRequest request)
        {
            // The call happens inside the callback, so it runs under ExecuteRequest and receives
            // the request as r rather than reading the outer parameter.
            this.ExecuteRequest(request, r => { SaveLinkedItemsFields(r.LinkedEntityCode, r.Fields, true); });
        }

        public void Put(ProjectPlanLinkedItemSidebarFieldsPutRequest request)
        {
            this.ExecuteRequest(request, r => { SaveLinkedItemsFields(r.LinkedEntityCode, r.Fields, true); });
        }

        public void Put(ProjectTaskLinkedItemSidebarFieldsPutRequest request)
        {
            this.ExecuteRequest(request, r => { SaveLinkedItemsFields(r.LinkedEntityCode, r.Fields, true); });
        }

        public void Put(ReleaseLinkedItemSidebarFieldsPutRequest request)
        {
            this.ExecuteRequest(request, r => { SaveLinkedItemsFields(r.LinkedEntityCode, r.Fields, true); });
        }

        public void Put(RequirementLinkedItemSidebarFieldsPutRequest request)
        {
            this.ExecuteRequest(request, r => { SaveLinkedItemsFields(r.LinkedEntityCode, r.Fields, true); });
        }

        /// <summary>
        /// This has the same shape as the other sidebar Put overloads. Only the request type used
        /// to pick the overload differs.
        /// </summary>
        public void Put(TestLinkedItemSidebarFieldsPutRequest request)
        {
            this.ExecuteRequest(request, r => { SaveLinkedItemsFields(r.LinkedEntityCode, r.Fields, true); });
        }

        public void Put(TestConfigurationLinkedItemSidebarFieldsPutRequest request)
        {
            this.ExecuteRequest(request, r => { SaveLinkedItemsFields(r.LinkedEntityCode, r.Fields, true); });
        }

        public void Put(TestHostLinkedItemSidebarFieldsPutRequest request)
        {
            this.ExecuteRequest(request, r => { SaveLinkedItemsFields(r.LinkedEntityCode, r.Fields, true); });
        }

        public void Put(TestScheduleLinkedItemSidebarFieldsPutRequest request)
        {
            this.ExecuteRequest(request, r => { SaveLinkedItemsFields(r.LinkedEntityCode, r.Fields, true); });
        }

        public void Put(TestSetLinkedItemSidebarFieldsPutRequest request)
        {
            this.ExecuteRequest(request, r => { SaveLinkedItemsFields(r.LinkedEntityCode, r.Fields, true); });
        }

        /// <summary>
        /// The twelve listing Get overloads share one body. They return object because
        /// GetLinkedItemsListing's result is passed back as an untyped value.
        /// </summary>
        public object Get(ContactLinkedItemListingGetRequest request)
        {
            // The result starts as null and is filled from inside the lambda through the closure.
            // If the callback is never invoked, the method returns null instead of a listing.
            object result = null;

            // The assignment must stay inside the callback so the listing is built under
            // ExecuteRequest. The captured local carries it out, because this ExecuteRequest
            // overload's return value is not used here.
            this.ExecuteRequest(request, r => { result = GetLinkedItemsListing(r); });

            // This returns whatever the callback stored, or the initial null.
            return result;
        }

        public object Get(DefectLinkedItemListingGetRequest request)
        {
            object result = null;

            this.ExecuteRequest(request, r => { result = GetLinkedItemsListing(r); });

            return result;
        }

        public object Get(ListLinkedItemListingGetRequest request)
        {
            object result = null;

            this.ExecuteRequest(request, r => { result = GetLinkedItemsListing(r); });

            return result;
        }

        public object Get(ProjectPlanLinkedItemListingGetRequest request)
        {
            object result = null;

            this.ExecuteRequest(request, r => { result = GetLinkedItemsListing(r); });

            return result;
        }

        public object Get(ProjectTaskLinkedItemListingGetRequest request)
        {
            object result = null;

            this.ExecuteRequest(request, r => { result = GetLinkedItemsListing(r); });

            return result;
        }

        public object Get(ReleaseLinkedItemListingGetRequest request)
        {
            object result = null;

            this.ExecuteRequest(request, r => { result = GetLinkedItemsListing(r); });

            return result;
        }

        public object Get(RequirementLinkedItemListingGetRequest request)
        {
            object result = null;

            this.ExecuteRequest(request, r => { result = GetLinkedItemsListing(r); });

            return result;
        }

        /// <summary>
        /// The same capture-and-return pattern is used here. The request type alone selects this
        /// overload.
        /// </summary>
        public object Get(TestLinkedItemListingGetRequest request)
        {
            object result = null;

            this.ExecuteRequest(request, r => { result = GetLinkedItemsListing(r); });

            return result;
        }

        public object Get(TestConfigurationLinkedItemListingGetRequest request)
        {
            object result = null;

            this.ExecuteRequest(request, r => { result = GetLinkedItemsListing(r); });

            return result;
        }

        public object Get(TestHostLinkedItemListingGetRequest request)
        {
            object result = null;

            this.ExecuteRequest(request, r => { result = GetLinkedItemsListing(r); });

            return result;
        }

        public object Get(TestScheduleLinkedItemListingGetRequest request)
        {
            object result = null;

            this.ExecuteRequest(request, r => { result = GetLinkedItemsListing(r); });

            return result;
        }

        /// <summary>
        /// This is the last listing overload. Like the others, it returns null unless the callback
        /// assigns a result.
        /// </summary>
        public object Get(TestSetLinkedItemListingGetRequest request)
        {
            object result = null;

            this.ExecuteRequest(request, r => { result = GetLinkedItemsListing(r); });

            return result;
        }

        #endregion

        #region LinkedItemAdd

        /// <summary>
        /// Creates a link from a list item. Unlike the other Post handlers, it sets the new item's
        /// EntityCode itself instead of keeping what the mapper produced.
        /// </summary>
        public LinkedItemResponse Post(ListLinkedItemPostRequest request)
        {

            // LinkedEntityCode is normalised by PrepareEntityCode on the request before the
            // request is given to ExecuteRequest. This step therefore runs outside the callback,
            // and the request object holds the prepared value from then on.
            request.LinkedEntityCode = ZALNETIA.Common.Constants.EntityCodeUtilities.PrepareEntityCode(request.LinkedEntityCode);

            // This ExecuteRequest overload returns the callback's value, so the LinkedItemResponse
            // from AddLinkedItem becomes the method's result.
            return this.ExecuteRequest(request, r =>
            {
                //linked items
                var item = _mapper.MapFromRequest<LinkedItem, ListLinkedItemPostRequest>(r);
                // The code is the ListItem entity-code constant, a hyphen, and then the
                // ListTypeCode taken from the request context rather than from the request body.
                // It replaces any EntityCode the mapper set, so changing the context's list type
                // changes which entity the new link is recorded against.
                item.EntityCode = string.Format("{0}-{1}", ZALNETIA.Common.Constants.EntityCode.ListItem,
                    _requestContext.ListTypeCode);
                // The item is saved only after its EntityCode has been overwritten. Moving this
                // call above the assignment would store the mapper's value instead.
                return AddLinkedItem(item);
            });
        }

        /// <summary>
        /// The defect Post and the Post handlers after it follow the list version, except that they
        /// keep the EntityCode the mapper produced.
        /// </summary>
        public LinkedItemResponse Post(DefectLinkedItemPostRequest request)
        {

            // The prepared code is written back onto the request, so mapping inside the callback
            // works with the changed request rather than the raw client value.
            request.LinkedEntityCode = ZALNETIA.Common.Constants.EntityCodeUtilities.PrepareEntityCode(request.LinkedEntityCode);

            return this.ExecuteRequest(request, r =>
            {
                //linked items
                var item = _mapper.MapFromRequest<LinkedItem, DefectLinkedItemPostRequest>(r);
                // The mapped item goes to AddLinkedItem unchanged, and its response is returned
                // through ExecuteRequest.
                return AddLinkedItem(item);
            });
        }

        public LinkedItemResponse Post(ReleaseLinkedItemPostRequest request)
        {

            request.LinkedEntityCode = ZALNETIA.Common.Constants.EntityCodeUtilities.PrepareEntityCode(request.LinkedEntityCode);

            return this.ExecuteRequest(request, r =>
            {
                //linked items
                var item = _mapper.MapFromRequest<LinkedItem, ReleaseLinkedItemPostRequest>(r);
                return AddLinkedItem(item);
            });
        }


        /// <summary>
        /// The requirement link uses the same prepare, map and add sequence, with the request type
        /// as the only difference.
        /// </summary>
        public LinkedItemResponse Post(RequirementLinkedItemPostRequest request)
        {

            request.LinkedEntityCode = ZALNETIA.Common.Constants.EntityCodeUtilities.PrepareEntityCode(request.LinkedEntityCode);

            return this.ExecuteRequest(request, r =>
            {
                //linked items
                var item = _mapper.MapFromRequest<LinkedItem, RequirementLinkedItemPostRequest>(r);
                return AddLinkedItem(item);
            });
        }

        public LinkedItemResponse Post(TestLinkedItemPostRequest request)
        {

            request.LinkedEntityCode = ZALNETIA.Common.Constants.EntityCodeUtilities.PrepareEntityCode(request.LinkedEntityCode);

            return this.ExecuteRequest(request, r =>
            {
                //linked items
                var item = _mapper.MapFromRequest<LinkedItem, TestLinkedItemPostRequest>(r);
                return AddLinkedItem(item);
            });
        }

        /// <summary>
        /// This is the project plan variant of the same prepare, map and add steps.
        /// </summary>
        public LinkedItemResponse Post(ProjectPlanLinkedItemPostRequest request)
        {

            request.LinkedEntityCode = ZALNETIA.Common.Constants.EntityCodeUtilities.PrepareEntityCode(request.LinkedEntityCode);

            return this.ExecuteRequest(request, r =>
            {
                //linked items
                var item = _mapper.MapFromRequest<LinkedItem, ProjectPlanLinkedItemPostRequest>(r);
                return AddLinkedItem(item);
            });
        }

        public LinkedItemResponse Post(TestHostLinkedItemPostRequest request)
        {

            request.LinkedEntityCode = ZALNETIA.Common.Constants.EntityCodeUtilities.PrepareEntityCode(request.LinkedEntityCode);

            return this.ExecuteRequest(request, r =>
            {
                //linked items
                var item = _mapper.MapFromRequest<LinkedItem, TestHostLinkedItemPostRequest>(r);
                return AddLinkedItem(item);
            });
        }

        /// <summary>
        /// The test set variant has the same steps. Only the request type given to the mapper
        /// differs.
        /// </summary>
        public LinkedItemResponse Post(TestSetLinkedItemPostRequest request)
        {

            request.LinkedEntityCode = ZALNETIA.Common.Constants.EntityCodeUtilities.PrepareEntityCode(request.LinkedEntityCode);

            return this.ExecuteRequest(request, r =>
            {
                //linked items
                var item = _mapper.MapFromRequest<LinkedItem, TestSetLinkedItemPostRequest>(r);
                return AddLinkedItem(item);
            });
        }

        public LinkedItemResponse Post(TestConfigurationLinkedItemPostRequest request)
        {

            request.LinkedEntityCode = ZALNETIA.Common.Constants.EntityCodeUtilities.PrepareEntityCode(request.LinkedEntityCode);

            return this.ExecuteRequest(request, r =>
            {
                //linked items
                var item = _mapper.MapFromRequest<LinkedItem, TestConfigurationLinkedItemPostRequest>(r);
                return AddLinkedItem(item);
            });
        }

        /// <summary>
        /// This overload is chosen by the TestSheduleLinkedItemPostRequest type, and the same type
        /// is passed to the mapper.
        /// </summary>
        public LinkedItemResponse Post(TestSheduleLinkedItemPostRequest request)
        {

            // As in the other Post handlers, the entity code is prepared on the request before
            // ExecuteRequest is entered.
            request.LinkedEntityCode = ZALNETIA.Common.Constants.EntityCodeUtilities.PrepareEntityCode(request.LinkedEntityCode);

            return this.ExecuteRequest(request, r =>
            {
                //linked items
                var item = _mapper.MapFromRequest<LinkedItem, TestSheduleLinkedItemPostRequest>(r);
                // The result of AddLinkedItem is the response for the whole request, returned
                // through ExecuteRequest.
                return AddLinkedItem(item);
            });
        }

        #endregion
    }
}
