/*
 * Post rule for test steps that passes the Step and ExpectedResult text through the Base64 image
 * helper and, when the returned text differs, writes both fields back and persists the step again.
 * The helper also receives the request's department, the step's project, updating user and id, and
 * a caption built from its Seq.
 */
using ZALNETIA.Common.Constants;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain;
using ZALNETIA.Core.Business;
using ZALNETIA.Core.Contracts.Business;
using ZALNETIA.Core.Contracts.Manager.BizLogic.Rules;
using ZALNETIA.Core.Contracts.Repository;
using System;

namespace ZALNETIA.Core.Manager.BizLogic.Rules.TestStep.Post
{
	public class ProcessImagesInTestStepFields : IBizPostRule<ZALNETIA.Common.Domain.TestStep>
	{
		private readonly IBase64ImageHelper _base64ImageHelper;
		private readonly ITestStepRepository _testStepRepository;
		private readonly ILorbevelRequestContext _requestContext;

		public ProcessImagesInTestStepFields(
			ILorbevelRequestContext requestContext,
			IBase64ImageHelper base64ImageHelper,
			ITestStepRepository testStepRepository)
		{
			_requestContext = requestContext;
			_base64ImageHelper = base64ImageHelper;
			_testStepRepository = testStepRepository;
		}

		public void Process(ZALNETIA.Common.Domain.TestStep newEntity, ZALNETIA.Common.Domain.TestStep oldEntity)
		{
			if (newEntity == null)
				return;

			// Each field is processed with its own field name and a caption; for Seq 3 the
			// captions are "Step #3 Steps" and "Step #3 Expected Results".
			string step = _base64ImageHelper.ReplaceBase64Images(
				_requestContext.DeptId,
				newEntity.ProjectId,
				newEntity.UpdateUserId,
				newEntity.Step,
				"Step",
				$"Step #{newEntity.Seq} Steps",
				newEntity.Id,
				entityCode: EntityCode.TestStep);
			string expectedResult = _base64ImageHelper.ReplaceBase64Images(
				_requestContext.DeptId,
				newEntity.ProjectId,
				newEntity.UpdateUserId,
				newEntity.ExpectedResult,
				"ExpectedResult",
				$"Step #{newEntity.Seq} Expected Results",
				newEntity.Id,
				entityCode: EntityCode.TestStep);
			// The comparison ignores case under the current culture, so a result that differs only
			// in letter case does not trigger a save; if either field differs, both are assigned
			// and one Update call persists them.
			if (!String.Equals(step, newEntity.Step, StringComparison.CurrentCultureIgnoreCase)
				|| !String.Equals(expectedResult, newEntity.ExpectedResult, StringComparison.CurrentCultureIgnoreCase))
			{
				newEntity.Step = step;
				newEntity.ExpectedResult = expectedResult;
				_testStepRepository.Update(newEntity);
			}
		}
	}
}
