/*
 * Copies the dependent data of entities just cloned in a bulk action (notes, traceability links
 * and attachments, and for tests also automations, steps, their attachments, a new version and the
 * token file) from each source entity to its clone. Process pairs each clone with its source by
 * sorting both lists by Id, then calls the clone repository once per pair. After the loop it runs
 * the updates that cover all new tests at once, followed by a single bulk copy of attachments.
 * CloneAttachmentsBulk does the attachment copying for entities, automations and test steps, and
 * the two child helpers pair their rows by position in the same way. For tests, automations and
 * steps must be cloned before their attachment helpers run, because those helpers read the new
 * test's rows.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ZALNETIA.Common.Constants;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain;
using ZALNETIA.Core.Contracts.Manager;
using ZALNETIA.Core.Contracts.Repository;
using ZALNETIA.Core.Contracts.Business;
using ZALNETIA.Core.Contracts.Manager.BizLogic.Rules;

namespace ZALNETIA.Core.Manager.BizLogic.Rules.Common.Post
{
    using Automation = ZALNETIA.Common.Domain.Automation;
    /// <summary>
    /// Post rule run after a bulk save. The request context supplies the bulk action, entity code,
    /// user and project that steer every step.
    /// </summary>
    public class CloneEntityAttributes<TEntity> : IBizPostBulkRule<TEntity> where TEntity : class, IEntity, IIdentifiableEntity<int>
    {
        private readonly ILorbevelRequestContext _requestContext;
        private readonly ICloneOperationsRepository _cloneOperationsRepository;
        private readonly IAttachmentManager _attachmentManager;
        private readonly ITestRepository _testRepository;
        private readonly IAttachmentRepository _attachmentRepository;
        private readonly IAutomationRepository _automationRepository;
        private readonly ITestStepRepository _testStepRepository;
        private readonly IFieldsParamsFactory _fieldsParamsFactory;
        private readonly ISortingParamsFactory _sortingParamsFactory;
        private readonly IUnicodeConverter _unicodeConverter;

        public CloneEntityAttributes(ILorbevelRequestContext requestContext,
            ICloneOperationsRepository cloneOperationsRepository, 
            IAttachmentManager attachmentManager,
            IAttachmentRepository attachmentRepository,
            IAutomationRepository automationRepository,
            ITestStepRepository testStepRepository,
            IFieldsParamsFactory fieldsParamsFactory,
            ISortingParamsFactory sortingParamsFactory,
            ITestRepository testRepository,
            IUnicodeConverter unicodeConverter)
        {
            _requestContext = requestContext;
            _cloneOperationsRepository = cloneOperationsRepository;
            _attachmentManager = attachmentManager;
            _attachmentRepository = attachmentRepository;
            _testStepRepository = testStepRepository;
            _fieldsParamsFactory = fieldsParamsFactory;
            _sortingParamsFactory = sortingParamsFactory;
            _testRepository = testRepository;
            _automationRepository = automationRepository;
            _unicodeConverter = unicodeConverter;
        }

        public void Process(List<TEntity> newEntities, List<TEntity> oldEntities)
        {
            // Only the four clone actions are handled. Any other bulk action leaves the entities
            // untouched.
            if (_requestContext.BulkAction != BulkAction.CloneTo
                && _requestContext.BulkAction != BulkAction.CloneToSelf
                && _requestContext.BulkAction != BulkAction.CloneAttachmentsToSelf
                && _requestContext.BulkAction != BulkAction.CloneStepsToSelf)
            {
                return;
            }

            // Missing lists or unequal counts leave no one-to-one pairing of clone and source, so
            // nothing is copied.
            if (newEntities == null || oldEntities == null)
            {
                return;
            }

            if (newEntities.Count != oldEntities.Count)
            {
                return;
            }

            // Pairing is by position after both lists are sorted by Id, so the nth smallest new Id
            // is taken as the clone of the nth smallest old Id. For example, new [12, 11] and old
            // [5, 3] give the pairs (11, 3) and (12, 5).
            newEntities = newEntities.OrderBy(x => x.Id).ToList();
            oldEntities = oldEntities.OrderBy(x => x.Id).ToList();

            var entityCode = _requestContext.EntityCode; 
            var entityCodeString = _requestContext.EntityCode.ToString();

            // Item1 holds the new Id and Item2 the old Id, the layout CloneAttachmentsBulk
            // expects.
            var entitiesIds = new List<Tuple<int, int>>();
            for (int i = 0; i < newEntities.Count; i++)
            {
                var newEntity = newEntities[i];
                var oldEntity = oldEntities[i];

                entitiesIds.Add(new Tuple<int, int>(newEntity.Id, oldEntity.Id));

                _cloneOperationsRepository.CloneNotes(entityCodeString, oldEntity.Id, newEntity.Id);

                if (entityCode == EntityCode.Test)
                {
                    // Automations are cloned before their attachments because
                    // CloneTestAutomationsAttachments looks up the new test's automation rows. The
                    // same order is kept for steps and CloneTestStepAttachments.
                    _cloneOperationsRepository.CloneTestAutomations(oldEntity.Id, newEntity.Id);
                    CloneTestAutomationsAttachments(oldEntity.Id, newEntity.Id);
                    _cloneOperationsRepository.CloneTestSteps(oldEntity.Id, newEntity.Id);
                    CloneTestStepAttachments(oldEntity.Id, newEntity.Id);
                    _testRepository.AddNewVersion(newEntity.Id, _requestContext.UserId);
                    _cloneOperationsRepository.CloneTokenFile(oldEntity.Id, newEntity.Id);
                }
                else if (entityCode == EntityCode.TestSet)
                {
                    _cloneOperationsRepository.CloneTestSetItems(oldEntity.Id, newEntity.Id);
                }

                // Traceability links are copied only for CloneTo and CloneToSelf, not for the
                // attachment-only or steps-only self clones.
                if (_requestContext.BulkAction == BulkAction.CloneTo 
                    || _requestContext.BulkAction == BulkAction.CloneToSelf)
                {
                    _cloneOperationsRepository.CloneTraceabilityLinks(entityCodeString, oldEntity.Id, newEntity.Id);
                }
            }

            if (entityCode == EntityCode.Test)
            {
                var newTestIds = entitiesIds.Select(x => x.Item1).ToArray();
                // Runs once for all new tests, after every token file has been copied in the loop.
                _testRepository.UpdateIsTokenized(newTestIds);

                // For these two self clones only, steps in the new tests that call another test
                // are turned into plain steps.
                if (_requestContext.BulkAction == BulkAction.CloneStepsToSelf 
                    || _requestContext.BulkAction == BulkAction.CloneAttachmentsToSelf)
                {
                    UpdateCallToTestSteps(newTestIds);
                }
            }

            CloneAttachmentsBulk(entitiesIds, entityCode);
        }

        /// <summary>
        /// Loads every attachment of the source entities in one query, rewrites each as a row owned
        /// by its clone, and inserts them all in one Add call. Nothing is added when no source has
        /// attachments.
        /// </summary>
        private void CloneAttachmentsBulk(List<Tuple<int, int>> entitiesIds, EntityCode entityCode)
        {
            var oldEntitiesIds = entitiesIds.Select(x => x.Item2).ToArray();

            var allAttachments = _attachmentRepository.GetCollection(x => x.EntityCode == entityCode.ToString()
                                                                          && oldEntitiesIds.Contains(x.FKId)).ToList();

            var newAttachments = new List<ZALNETIA.Common.Domain.FileAttachment>();
            foreach (var pair in entitiesIds)
            {
                var newEntityId = pair.Item1;
                var oldEntityId = pair.Item2;

                // Picks this pair's attachments by old Id. An old Id with no attachments
                // contributes nothing.
                var filteredAttachments = allAttachments.Where(x => x.FKId == oldEntityId);
                foreach (var attachment in filteredAttachments)
                {
                    // The Id is reset to zero and both dates are cleared, so the row keeps none of
                    // the source's identity or timestamps.
                    attachment.Id = 0;
                    // FKId is switched to the clone before the disk copy, so CloneAttachmentToDisk
                    // receives the new owner Id.
                    attachment.FKId = newEntityId;

                    attachment.DateCreated = default(DateTime);
                    attachment.DateUpdated = default(DateTime);
                    attachment.UpdateUserId = _requestContext.UserId;

                    // Only attachments already tied to a project (ProjectId above zero) move to
                    // the request's project. A zero ProjectId stays zero.
                    if (attachment.ProjectId > 0)
                    {
                        attachment.ProjectId = _requestContext.ProjId;
                    }

                    // A disk copy is made only when FileNameZipped differs from FileName. The row
                    // then takes the name returned for the copy; otherwise it keeps the source's
                    // FileNameZipped.
                    if (attachment.FileName != attachment.FileNameZipped)
                    {
                        var fileNewNameZ = _attachmentManager.CloneAttachmentToDisk(
                            _unicodeConverter.Decode(attachment.FileName),
                            attachment.FileNameZipped,
                            attachment.FKId,
                            entityCode);
                        attachment.FileNameZipped = fileNewNameZ;
                    }

                    newAttachments.Add(attachment);
                }
            }
            if (newAttachments.Any())
            {
                _attachmentRepository.Add(newAttachments);
            }
        }

        /// <summary>
        /// Pairs the old test's automations with the new test's by their order when sorted on Id,
        /// then copies their attachments under the Automation entity code. It returns without
        /// copying when either test has no automations or the counts differ, since pairing by
        /// position would then mismatch.
        /// </summary>
        private void CloneTestAutomationsAttachments(int oldTestId, int newTestId)
        {
            var entityCode = EntityCode.Automation;

            var fields = _fieldsParamsFactory.CreateFieldsParams<Automation>(x => x.Id);
            var sorting = _sortingParamsFactory.CreateSortingParams<Automation>(x => x.Id, true);

            var automationsOld = _automationRepository.GetCollection(x => x.TestId == oldTestId, null, sorting, fields)
                .ToList();
            if (!automationsOld.Any())
            {
                return;
            }

            var automationsNew = _automationRepository.GetCollection(x => x.TestId == newTestId, null, sorting, fields)
                .ToList();
            if (!automationsNew.Any())
            {
                return;
            }

            if (automationsOld.Count != automationsNew.Count)
            {
                return;
            }

            var entitiesIds = new List<Tuple<int, int>>();
            for (int i = 0; i < automationsNew.Count; i++)
            {
                // Same tuple layout as in Process: new Id first, old Id second.
                entitiesIds.Add(new Tuple<int, int>(automationsNew[i].Id, automationsOld[i].Id));
            }

            CloneAttachmentsBulk(entitiesIds, entityCode);
        }

        /// <summary>
        /// Same pairing by position as for automations, applied to test steps under the TestStep
        /// entity code. For example, old steps [40, 41] and new steps [90, 91] give the pairs (90,
        /// 40) and (91, 41).
        /// </summary>
        private void CloneTestStepAttachments(int oldTestId, int newTestId)
        {
            var entityCode = EntityCode.TestStep;

            var fields = _fieldsParamsFactory.CreateFieldsParams<ZALNETIA.Common.Domain.TestStep>(x => x.Id);
            var sorting = _sortingParamsFactory.CreateSortingParams<ZALNETIA.Common.Domain.TestStep>(x => x.Id, true);

            var stepsOld = _testStepRepository.GetCollection(x => x.TestId == oldTestId, null, sorting, fields)
                .ToList();
            if (!stepsOld.Any())
            {
                return;
            }

            var stepsNew = _testStepRepository.GetCollection(x => x.TestId == newTestId, null, sorting, fields)
                .ToList();
            if (!stepsNew.Any())
            {
                return;
            }

            if (stepsOld.Count != stepsNew.Count)
            {
                return;
            }

            var entitiesIds = new List<Tuple<int, int>>();
            for (int i = 0; i < stepsNew.Count; i++)
            {
                entitiesIds.Add(new Tuple<int, int>(stepsNew[i].Id, stepsOld[i].Id));
            }

            CloneAttachmentsBulk(entitiesIds, entityCode);
        }

        /// <summary>
        /// Loads the steps of the new tests that call another test (CallToTestId not zero). It
        /// clears the call, its parameters and the expected result, and sets the step text to "Call
        /// test" followed by the called test's title, saving all of them in one Update. Nothing is
        /// written if no such step exists.
        /// </summary>
        private void UpdateCallToTestSteps(int[] newTestIds)
        {
            var entities = _testStepRepository.GetCollection(
                x => newTestIds.Contains(x.TestId)
                && x.CallToTestId != 0
                ).ToList();

            if (!entities.Any())
            {
                return;
            }

            foreach (var step in entities)
            {
                step.CallToTestId = 0;
                step.CallToTestParams = null;
                step.Step = $"Call test {step.CallToTestTitle}";
                step.ExpectedResult = null;
            }

            _testStepRepository.Update(entities);
        }
    }
}
