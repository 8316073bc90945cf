/*
 * Attaches linked items to an owning record for several entity kinds. The two single-item handlers
 * normalize the linked entity code, map the request to a LinkedItem, and return what AddLinkedItem
 * produces through ExecuteRequest. The array handlers normalize each item's linked entity code and
 * reject a null or empty Items collection inside ExecuteRequest. They then map each body to a
 * LinkedItem and overwrite its FKId, EntityCode and ProjectId with values from the request and the
 * shared _requestContext. Finally they pass the whole list to AddLinkedItems in one call.
 * Normalization always runs before ExecuteRequest, so mapping only sees prepared codes.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Linq;
using ralbeRio.Service.Contracts;
using ralbeRio.Service.Entity.UI.LinkedItem;
using ralbeRio.Service.Entity.UI.LinkedItem.Common;
using ralbeRio.Service.Entity.UI.LinkedItem.List;
using ralbeRio.Service.Entity.UI.LinkedItem.Defect;
using ralbeRio.Service.Entity.UI.LinkedItem.Release;
using ralbeRio.Service.Entity.UI.LinkedItem.Requirement;
using ralbeRio.Service.Entity.UI.LinkedItem.Test;
using ralbeRio.Service.Entity.UI.LinkedItem.TestConfiguration;
using ralbeRio.Service.Entity.UI.LinkedItem.Contact;
using ralbeRio.Service.Entity.UI.LinkedItem.ProjectPlan;
using ralbeRio.Service.Entity.UI.LinkedItem.ProjectTask;
using ralbeRio.Service.Entity.UI.LinkedItem.TestHost;
using ralbeRio.Service.Entity.UI.LinkedItem.TestSet;
using ServiceStack.Common.Extensions;
using ServiceStack.Common.Web;
using ZALNETIA.Common;
using ZALNETIA.Common.Constants;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain;
using EntityCode = ZALNETIA.Common.Constants.EntityCode;

#endregion

namespace ralbeRio.Service.UI
{

    public partial class LinkedItemService : SecureRequestServiceBase
    {
        #region ProjectTask Methods

        public LinkedItemResponse Post(ProjectTaskLinkedItemPostRequest request)
        {
            // The prepared code is written back onto the incoming request object before mapping,
            // so the mapper copies the normalized value into the LinkedItem.
            request.LinkedEntityCode = EntityCodeUtilities.PrepareEntityCode(request.LinkedEntityCode);

            // The handler's response is whatever AddLinkedItem returns, passed back through
            // ExecuteRequest.
            return ExecuteRequest(request, r =>
            {
                var linkedItem = _mapper.MapFromRequest<LinkedItem, ProjectTaskLinkedItemPostRequest>(r);
                return AddLinkedItem(linkedItem);
            });
        }

        #endregion

        #region Contact Methods

        /// <summary>
        /// Same flow as the project task handler: normalize the code on the request, map it, then
        /// add one item and return its response.
        /// </summary>
        public LinkedItemResponse Post(ContactLinkedItemPostRequest request)
        {
            request.LinkedEntityCode = EntityCodeUtilities.PrepareEntityCode(request.LinkedEntityCode);

            return ExecuteRequest(request, r =>
            {
                var linkedItem = _mapper.MapFromRequest<LinkedItem, ContactLinkedItemPostRequest>(r);
                return AddLinkedItem(linkedItem);
            });
        }

        #endregion

        #region List Methods

        /// <summary>
        /// Unlike the other array handlers, the entity code stamped here combines the List constant
        /// with the list type code from the request context.
        /// </summary>
        public void Post(ListLinkedItemPostArrayRequest request)
        {
            // The null-conditional skips normalization when Items is null, so the empty check
            // inside ExecuteRequest reports the problem instead of a NullReferenceException being
            // raised here.
            request.Items?.ForEach(x => x.LinkedEntityCode = EntityCodeUtilities.PrepareEntityCode(x.LinkedEntityCode));

            ExecuteRequest(request, r =>
            {
                // A null or empty collection fails the whole request before any mapping, so
                // nothing is added.
                if (r.Items == null || r.Items.Any() == false)
                {
                    throw new Exception("No Items were provided");
                }

                // Every item in the request gets the same code: the List constant's text, a
                // hyphen, then the context's list type code. For example, with hypothetical values
                // LST and 3 the result is LST-3.
                var entityCode = string.Format("{0}-{1}", ZALNETIA.Common.Constants.EntityCode.List, _requestContext.ListTypeCode);

                // ToList materializes the mapped items. The ForEach below then changes the same
                // objects that AddLinkedItems receives; a deferred Select would build fresh
                // objects on each enumeration and lose the stamped values.
                var list = r.Items.Select(x =>
                {
                    return _mapper.MapFromRequest<LinkedItem, LinkedItemPostBody>(x);
                }).ToList();

                // These three fields are overwritten for every item, whatever the mapper set, so
                // per-item values for them in the request bodies have no effect.
                list.ForEach(x =>
                {
                    x.FKId = r.Id;
                    x.EntityCode = entityCode;
                    x.ProjectId = r.ProjectId;
                });

                // All mapped items are handed over together in a single call.
                AddLinkedItems(list);
            });
        }

        #endregion

        #region Defect Methods

        /// <summary>
        /// Follows the list handler's steps, but the entity code comes straight from the request
        /// context instead of being built with a list type suffix.
        /// </summary>
        public void Post(DefectLinkedItemPostArrayRequest request)
        {
            request.Items?.ForEach(x => x.LinkedEntityCode = EntityCodeUtilities.PrepareEntityCode(x.LinkedEntityCode));

            ExecuteRequest(request, r =>
            {
                if (r.Items == null || r.Items.Any() == false)
                {
                    throw new Exception("No Items were provided");
                }

                var list = r.Items.Select(x =>
                    {
                        return _mapper.MapFromRequest<LinkedItem, LinkedItemPostBody>(x);
                    })
                    .ToList();

                list.ForEach(x =>
                {
                    x.FKId = r.Id;
                    // The owner kind recorded on each item is taken from
                    // _requestContext.EntityCode as text, not from the request type this handler
                    // accepts.
                    x.EntityCode = _requestContext.EntityCode.ToString();
                    x.ProjectId = r.ProjectId;
                });

                AddLinkedItems(list);
            });
        }

        #endregion

        #region Release Methods

        /// <summary>
        /// Same steps as the defect handler. Only the request type differs; the stamped entity code
        /// again comes from the request context.
        /// </summary>
        public void Post(ReleaseLinkedItemPostArrayRequest request)
        {
            request.Items?.ForEach(x => x.LinkedEntityCode = EntityCodeUtilities.PrepareEntityCode(x.LinkedEntityCode));

            ExecuteRequest(request, r =>
            {
                if (r.Items == null || r.Items.Any() == false)
                {
                    throw new Exception("No Items were provided");
                }

                var list = r.Items.Select(x =>
                    {
                        return _mapper.MapFromRequest<LinkedItem, LinkedItemPostBody>(x);
                    })
                    .ToList();

                list.ForEach(x =>
                {
                    x.FKId = r.Id;
                    x.EntityCode = _requestContext.EntityCode.ToString();
                    x.ProjectId = r.ProjectId;
                });

                AddLinkedItems(list);
            });
        }

        #endregion

        #region Requirement Methods

        /// <summary>
        /// Same steps as the defect handler: normalize, reject empty input, map, stamp FKId,
        /// EntityCode and ProjectId, then add all items.
        /// </summary>
        public void Post(RequirementLinkedItemPostArrayRequest request)
        {
            request.Items?.ForEach(x => x.LinkedEntityCode = EntityCodeUtilities.PrepareEntityCode(x.LinkedEntityCode));

            ExecuteRequest(request, r =>
            {
                if (r.Items == null || r.Items.Any() == false)
                {
                    throw new Exception("No Items were provided");
                }

                var list = r.Items.Select(x =>
                    {
                        return _mapper.MapFromRequest<LinkedItem, LinkedItemPostBody>(x);
                    })
                    .ToList();

                list.ForEach(x =>
                {
                    x.FKId = r.Id;
                    x.EntityCode = _requestContext.EntityCode.ToString();
                    x.ProjectId = r.ProjectId;
                });

                AddLinkedItems(list);
            });
        }

        #endregion

        #region Test Methods

        public void Post(TestLinkedItemPostArrayRequest request)
        {
            request.Items?.ForEach(x => x.LinkedEntityCode = EntityCodeUtilities.PrepareEntityCode(x.LinkedEntityCode));

            ExecuteRequest(request, r =>
            {
                if (r.Items == null || r.Items.Any() == false)
                {
                    // This handler raises ArgumentException rather than the plain Exception the
                    // other array handlers throw, so code that catches by exception type sees a
                    // different type here.
                    throw new ArgumentException("No Items were provided");
                }

                var list = r.Items.Select(x =>
                    {
                        return _mapper.MapFromRequest<LinkedItem, LinkedItemPostBody>(x);
                    })
                    .ToList();

                list.ForEach(x =>
                {
                    x.FKId = r.Id;
                    x.EntityCode = _requestContext.EntityCode.ToString();
                    x.ProjectId = r.ProjectId;
                });

                AddLinkedItems(list);
            });
        }

        #endregion

        #region ProjectPlan Methods

        /// <summary>
        /// Same steps as the defect handler. An empty or null Items collection fails the request
        /// before anything is mapped.
        /// </summary>
        public void Post(ProjectPlanLinkedItemPostArrayRequest request)
        {
            request.Items?.ForEach(x => x.LinkedEntityCode = EntityCodeUtilities.PrepareEntityCode(x.LinkedEntityCode));

            ExecuteRequest(request, r =>
            {
                if (r.Items == null || r.Items.Any() == false)
                {
                    throw new Exception("No Items were provided");
                }

                var list = r.Items.Select(x =>
                    {
                        return _mapper.MapFromRequest<LinkedItem, LinkedItemPostBody>(x);
                    })
                    .ToList();

                list.ForEach(x =>
                {
                    // FKId comes from the request's Id, so all items in one call attach to a
                    // single owning record.
                    x.FKId = r.Id;
                    x.EntityCode = _requestContext.EntityCode.ToString();
                    x.ProjectId = r.ProjectId;
                });

                AddLinkedItems(list);
            });
        }

        #endregion

        #region Test Host Methods

        /// <summary>
        /// Same steps as the defect handler, with the entity code read from the request context.
        /// </summary>
        public void Post(TestHostLinkedItemPostArrayRequest request)
        {
            // Items are normalized in place before ExecuteRequest runs, so the mapped LinkedItem
            // objects carry the prepared LinkedEntityCode.
            request.Items?.ForEach(x => x.LinkedEntityCode = EntityCodeUtilities.PrepareEntityCode(x.LinkedEntityCode));

            ExecuteRequest(request, r =>
            {
                if (r.Items == null || r.Items.Any() == false)
                {
                    throw new Exception("No Items were provided");
                }

                var list = r.Items.Select(x =>
                    {
                        return _mapper.MapFromRequest<LinkedItem, LinkedItemPostBody>(x);
                    })
                    .ToList();

                list.ForEach(x =>
                {
                    x.FKId = r.Id;
                    x.EntityCode = _requestContext.EntityCode.ToString();
                    x.ProjectId = r.ProjectId;
                });

                AddLinkedItems(list);
            });
        }

        #endregion

        #region Test Set Methods

        /// <summary>
        /// Same steps as the defect handler. Each mapped item is stamped with the request's Id, the
        /// context's entity code and the request's ProjectId.
        /// </summary>
        public void Post(TestSetLinkedItemPostArrayRequest request)
        {
            request.Items?.ForEach(x => x.LinkedEntityCode = EntityCodeUtilities.PrepareEntityCode(x.LinkedEntityCode));

            ExecuteRequest(request, r =>
            {
                if (r.Items == null || r.Items.Any() == false)
                {
                    throw new Exception("No Items were provided");
                }

                var list = r.Items.Select(x =>
                    {
                        return _mapper.MapFromRequest<LinkedItem, LinkedItemPostBody>(x);
                    })
                    .ToList();

                list.ForEach(x =>
                {
                    x.FKId = r.Id;
                    x.EntityCode = _requestContext.EntityCode.ToString();
                    x.ProjectId = r.ProjectId;
                });

                AddLinkedItems(list);
            });
        }

        #endregion

        #region Test Configuration Methods

        /// <summary>
        /// Same steps as the defect handler, ending with one AddLinkedItems call for the whole
        /// batch.
        /// </summary>
        public void Post(TestConfigurationLinkedItemPostArrayRequest request)
        {
            request.Items?.ForEach(x => x.LinkedEntityCode = EntityCodeUtilities.PrepareEntityCode(x.LinkedEntityCode));

            ExecuteRequest(request, r =>
            {
                if (r.Items == null || r.Items.Any() == false)
                {
                    throw new Exception("No Items were provided");
                }

                var list = r.Items.Select(x =>
                    {
                        return _mapper.MapFromRequest<LinkedItem, LinkedItemPostBody>(x);
                    })
                    .ToList();

                list.ForEach(x =>
                {
                    x.FKId = r.Id;
                    x.EntityCode = _requestContext.EntityCode.ToString();
                    // ProjectId is taken from the request rather than from each item, so every
                    // item in the batch is stored under one project.
                    x.ProjectId = r.ProjectId;
                });

                AddLinkedItems(list);
            });
        }

        #endregion
    }
}
