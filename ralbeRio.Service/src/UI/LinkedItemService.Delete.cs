/*
 * Creates and deletes links between records of different entity kinds, and normalizes or checks
 * the entity codes those links use. Each batch Post handler first normalizes every item's
 * LinkedEntityCode. Inside ExecuteRequest it then maps each body to a LinkedItem, stamps it with
 * the owner id, the entity code from the request context and the project id, and passes the list
 * to AddLinkedItems. Single deletes hand the LinkId to _linkedItemsManager.Remove, and batch
 * deletes pass the whole id list to DeleteLinkedItems. The private helpers rewrite the quoted
 * LinkedEntityCode value inside a filter string and decide whether two entity codes may be linked.
 */
using ralbeRio.Service.Entity.UI.LinkedItem.Common;
using ralbeRio.Service.Entity.UI.LinkedItem.Contact;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using ZALNETIA.Core.Contracts.Manager;
using ServiceStack.ServiceHost;
using ServiceStack.Common.Extensions;
using ralbeRio.Service.Contracts;
using ZALNETIA.Common.Domain;
using ZALNETIA.Common.Constants;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Extensions;
using ralbeRio.Service.Entity.UI.LinkedItem.Defect;
using ralbeRio.Service.Entity.UI.LinkedItem.List;
using ralbeRio.Service.Entity.UI.LinkedItem.Release;
using ralbeRio.Service.Entity.UI.LinkedItem.Requirement;
using ralbeRio.Service.Entity.UI.LinkedItem.TestConfiguration;
using ralbeRio.Service.Entity.UI.LinkedItem.TestHost;
using ralbeRio.Service.Entity.UI.LinkedItem.TestSet;
using ralbeRio.Service.Entity.UI.LinkedItem.TestSchedule;
using ralbeRio.Service.Entity.UI.LinkedItem.ProjectPlan;
using ralbeRio.Service.Entity.UI.LinkedItem.ProjectTask;
using ralbeRio.Service.Entity.UI.LinkedItem.Test;

namespace ralbeRio.Service.UI
{
    public partial class LinkedItemService : SecureRequestServiceBase
    {
        #region Test Schedule

        /// <summary>
        /// Adds a batch of links owned by one test schedule record, identified by the request Id.
        /// </summary>
        public void Post(TestSheduleLinkedItemPostArrayRequest request)
        {
            // Codes are normalized before ExecuteRequest runs, so the mapper below already sees
            // the prepared LinkedEntityCode values.
            request.Items.ForEach(x => x.LinkedEntityCode = EntityCodeUtilities.PrepareEntityCode(x.LinkedEntityCode));
            ExecuteRequest(request, r =>
            {
                // An empty batch is rejected with an exception instead of being treated as a
                // no-op.
                if (r.Items == null || !r.Items.Any())
                {
                    throw new Exception("No Items were provided");
                }

                var linkedItems = r.Items.Select(x =>
                {
                    // Only the per-item body fields come from the mapper; the owning side is
                    // filled in below.
                    var result = _mapper.MapFromRequest<LinkedItem, LinkedItemPostBody>(x);
                    return result;
                }).ToList();

                // Every item gets the same FKId, owner EntityCode and ProjectId from the request,
                // not from its own body. The owner code is read from _requestContext, so it
                // matches the entity kind the request was routed to.
                linkedItems.ForEach(x =>
                {
                    x.FKId = r.Id;
                    x.EntityCode = _requestContext.EntityCode.ToString();
                    x.ProjectId = r.ProjectId;
                });

                // The whole mapped list is stored in one AddLinkedItems call.
                AddLinkedItems(linkedItems);
            });
        }

        #endregion

        #region Project Task

        /// <summary>
        /// Same steps as the test schedule handler, with the owner taken as a project task.
        /// </summary>
        public void Post(ProjectTaskLinkedItemPostArrayRequest request)
        {
            request.Items.ForEach(x => x.LinkedEntityCode = EntityCodeUtilities.PrepareEntityCode(x.LinkedEntityCode));
            ExecuteRequest(request, r =>
            {
                if (r.Items == null || !r.Items.Any())
                {
                    throw new Exception("No Items were provided");
                }

                var linkedItems = r.Items.Select(x =>
                {
                    var result = _mapper.MapFromRequest<LinkedItem, LinkedItemPostBody>(x);
                    return result;
                }).ToList();

                linkedItems.ForEach(x =>
                {
                    x.FKId = r.Id;
                    x.EntityCode = _requestContext.EntityCode.ToString();
                    x.ProjectId = r.ProjectId;
                });

                AddLinkedItems(linkedItems);
            });
        }

        #endregion


        #region Commom Linked Items

        #region Contacts

        /// <summary>
        /// Same steps as the other batch Post handlers, with the owner taken as a contact.
        /// </summary>
        public void Post(ContactLinkedItemPostArrayRequest request)
        {
            request.Items.ForEach(x => x.LinkedEntityCode = EntityCodeUtilities.PrepareEntityCode(x.LinkedEntityCode));
            ExecuteRequest(request, r =>
            {
                if (r.Items == null || !r.Items.Any())
                {
                    throw new Exception("No Items were provided");
                }

                var linkedItems = r.Items.Select(x =>
                {
                    var result = _mapper.MapFromRequest<LinkedItem, LinkedItemPostBody>(x);
                    return result;
                }).ToList();

                linkedItems.ForEach(x =>
                {
                    x.FKId = r.Id;
                    x.EntityCode = _requestContext.EntityCode.ToString();
                    x.ProjectId = r.ProjectId;
                });

                AddLinkedItems(linkedItems);
            });
        }


       #endregion Contacts

        #endregion

        #region Delete

        #region Delete Single

        public void Delete(ListLinkedItemDeleteRequest request)
        {
            // Removes by LinkId with no prior lookup, so the result for an unknown id is whatever
            // _linkedItemsManager.Remove does.
            ExecuteRequest(request, r => _linkedItemsManager.Remove(r.LinkId));
        }


        public void Delete(DefectLinkedItemDeleteRequest request)
        {
            ExecuteRequest(request, r => _linkedItemsManager.Remove(r.LinkId));
        }


        public void Delete(ReleaseLinkedItemDeleteRequest request)
        {
            ExecuteRequest(request, r => _linkedItemsManager.Remove(r.LinkId));
        }



        public void Delete(RequirementLinkedItemDeleteRequest request)
        {
            ExecuteRequest(request, r => _linkedItemsManager.Remove(r.LinkId));
        }


        public void Delete(TestLinkedItemDeleteRequest request)
        {
            ExecuteRequest(request, r => _linkedItemsManager.Remove(r.LinkId));
        }


        public void Delete(ProjectPlanLinkedItemDeleteRequest request)
        {
            ExecuteRequest(request, r => _linkedItemsManager.Remove(r.LinkId));
        }

        public void Delete(TestHostLinkedItemDeleteRequest request)
        {
            ExecuteRequest(request, r => _linkedItemsManager.Remove(r.LinkId));
        }


        public void Delete(TestSetLinkedItemDeleteRequest request)
        {
            ExecuteRequest(request, r => _linkedItemsManager.Remove(r.LinkId));
        }


        public void Delete(TestConfigurationLinkedItemDeleteRequest request)
        {
            ExecuteRequest(request, r => _linkedItemsManager.Remove(r.LinkId));
        }


        public void Delete(TestSheduleLinkedItemDeleteRequest request)
        {
            ExecuteRequest(request, r => _linkedItemsManager.Remove(r.LinkId));
        }


        public void Delete(ProjectTaskLinkedItemDeleteRequest request)
        {
            ExecuteRequest(request, r => _linkedItemsManager.Remove(r.LinkId));
        }

        /// <summary>
        /// Unlike the other single deletes, this one looks the link up first.
        /// </summary>
        public void Delete(ContactLinkedItemDeleteRequest request)
        {
            ExecuteRequest(request, r =>
            {
                // A missing link raises an exception naming the LinkedItem entity and the id, for
                // example "... with the ID 42 was not found."; Remove is only reached when Get
                // returns a link.
                if (_linkedItemsManager.Get(r.LinkId) != null)
                    _linkedItemsManager.Remove(r.LinkId);
                else
                    throw new Exception(string.Format("The entity {0} with the ID {1} was not found.", EntityExtension.GetEntityName<LinkedItem>(), r.LinkId));
            });
        }
        #endregion

        #region Delete Array

        /// <summary>
        /// Batch deletes pass the full LinkIds collection to DeleteLinkedItems as one call.
        /// </summary>
        public void Post(ListLinkedItemDeleteArrayRequest request)
        {
            ExecuteRequest(request, r => DeleteLinkedItems(r.LinkIds));
        }


        public void Post(DefectLinkedItemDeleteArrayRequest request)
        {
            ExecuteRequest(request, r => DeleteLinkedItems(r.LinkIds));
        }

        public void Post(ReleaseLinkedItemDeleteArrayRequest request)
        {
            ExecuteRequest(request, r => DeleteLinkedItems(r.LinkIds));
        }

        public void Post(RequirementLinkedItemDeleteArrayRequest request)
        {
            ExecuteRequest(request, r => DeleteLinkedItems(r.LinkIds));
        }

        public void Post(TestLinkedItemDeleteArrayRequest request)
        {
            ExecuteRequest(request, r => DeleteLinkedItems(r.LinkIds));
        }
       public void Post(ProjectPlanLinkedItemDeleteArrayRequest request)
        {
            ExecuteRequest(request, r => DeleteLinkedItems(r.LinkIds));
        }

        public void Post(TestHostLinkedItemDeleteArrayRequest request)
        {
            ExecuteRequest(request, r => DeleteLinkedItems(r.LinkIds));
        }

        public void Post(TestSetLinkedItemDeleteArrayRequest request)
        {
            ExecuteRequest(request, r => DeleteLinkedItems(r.LinkIds));
        }

        public void Post(TestConfigurationLinkedItemDeleteArrayRequest request)
        {
            ExecuteRequest(request, r => DeleteLinkedItems(r.LinkIds));
        }

        public void Post(TestSheduleLinkedItemDeleteArrayRequest request)
        {
            ExecuteRequest(request, r => DeleteLinkedItems(r.LinkIds));
        }

        public void Post(ProjectTaskLinkedItemDeleteArrayRequest request)
        {
            ExecuteRequest(request, r => DeleteLinkedItems(r.LinkIds));
        }

        /// <summary>
        /// Contacts use the same batch path as every other kind, with no existence check here.
        /// </summary>
        public void Post(ContactLinkedItemDeleteArrayRequest request)
        {
            ExecuteRequest(request, r => DeleteLinkedItems(r.LinkIds));
        }

        #endregion

        #endregion

        #region Common

        #region Prepare Entity Code

        /// <summary>
        /// Finds the first "LinkedEntityCode" in the filter and then the first single-quoted value
        /// after it. It replaces that value with its PrepareEntityCode form and keeps the quotes
        /// and the rest of the filter. For "LinkedEntityCode eq 'abc'", the name ends at 16, the
        /// quotes sit at 20 and 24, and the result is "LinkedEntityCode eq '" +
        /// PrepareEntityCode("abc") + "'".
        /// </summary>
        private string PrepareEntityCodeInFilter(string filter)
        {
            var searchingFor = "LinkedEntityCode";
            var indexOfName = filter.IndexOf(searchingFor);
            int firstQuoteIndex = 0;
            int lastQuoteIndex = 0;

            // A filter that never mentions the field is returned as it is.
            if (indexOfName != -1)
            {
                int index = indexOfName + searchingFor.Length;
                var entityCode = new StringBuilder();
                // The scan starts just past the field name, so quotes earlier in the filter are
                // ignored. Only the first quoted value after the name is rewritten.
                for (int i = index; i < filter.Length; i++)
                {
                    if (filter[i] == '\'')
                    {
                        firstQuoteIndex = i;
                        i++;
                        while (filter[i] != '\'')
                        {
                            entityCode.Append(filter[i]);
                            i++;
                        }
                        // lastQuoteIndex points at the closing quote, so Substring(lastQuoteIndex)
                        // below keeps that quote in the output.
                        lastQuoteIndex = i ;
                        break;
                    }
                }

                //Build Filter String
                var newFilter = new StringBuilder();
                // The prefix runs up to and including the opening quote (firstQuoteIndex + 1
                // characters). The suffix starts at the closing quote, which replaces exactly the
                // text between the quotes.
                newFilter
                     .Append(filter.Substring(0, firstQuoteIndex + 1))
                     .Append(EntityCodeUtilities.PrepareEntityCode(entityCode.ToString()))
                     .Append(filter.Substring(lastQuoteIndex));

                return newFilter.ToString();
            }

            return filter;
        }
        /// <summary>
        /// Returns true if either list rule or the direct allowed-link table permits linking
        /// entityCode to linkedEntityCode, and false otherwise.
        /// </summary>
        private bool ValidLinks(string entityCode,string linkedEntityCode)
        {
            // Only the source code is passed through ExtractStandardEntityCode; linkedEntityCode
            // is used as given in all three checks.
            entityCode = ExtractStandardEntityCode(entityCode);
            // List links work in both directions: this check covers a list as the target, and the
            // next one covers a list as the source. Either way, the other side must be in
            // _entitiesThatCanLinksWithList.
            if (IsListsEntityCode(linkedEntityCode) && _entitiesThatCanLinksWithList.Contains(EntityCodeUtilities.ToEntityCode(entityCode)))
                return true;

            if (IsListsEntityCode(entityCode) && _entitiesThatCanLinksWithList.Contains(EntityCodeUtilities.ToEntityCode(linkedEntityCode)))
                return true;

            // The table lookup only goes one way. It succeeds only when linkedEntityCode appears
            // in the list keyed by entityCode, and a source with no entry fails this step.
            if (_allowedEntityCodeLinks.TryGetValue(EntityCodeUtilities.ToEntityCode(entityCode), out List<EntityCode> entityCodes))
                if (entityCodes.Contains(EntityCodeUtilities.ToEntityCode(linkedEntityCode)))
                    return true;

            return false;
        }

        #endregion

        #endregion

    }
}
