/*
 * Blocks attaching a file to a test step that calls another test. Attachments for other entity
 * types are not checked.
 */
using System;
using ZALNETIA.Common.Constants;
using ZALNETIA.Common.Domain;
using ZALNETIA.Core.Contracts.Manager;
using ZALNETIA.Core.Contracts.Repository;

namespace ZALNETIA.Core.Manager.Validation.Rules.FileAttachment
{
    public class CheckAttachmentForTestStep : ValidationsBase<Common.Domain.FileAttachment>
    {
        private readonly ITestStepManager _testStepManager;

        public CheckAttachmentForTestStep(ITestStepManager testStepManager)
        {
            _testStepManager = testStepManager;
        }

        public override void Check(Common.Domain.FileAttachment newEntity, Common.Domain.FileAttachment oldEntity)
        {
            if (newEntity == null)
                return;

            // Only attachments whose EntityCode equals the TestStep code string go on to the step
            // lookup.
            if (newEntity.EntityCode != EntityCode.TestStep.ToString())
                return;

            var currentObject = _testStepManager.Get(newEntity.FKId);

            // A step that cannot be found passes. A found step is rejected only when CallToTestId
            // is positive.
            if (currentObject != null && currentObject.CallToTestId > 0)
                throw new ArgumentException("It is impossible to attach the file to the Call test step.");
        }
    }
}
