using ZALNETIA.Common.Constants;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain;
using ZALNETIA.Core.Contracts.Manager.BizLogic.Rules;
using System;
using System.Linq.Expressions;

namespace ZALNETIA.Core.Manager.BizLogic.Rules.Workflow.Filter
{
	/// <summary>
	/// Restricts workflows to the current entity code, except for lists, where the list type code
	/// decides instead, as SetWorkflowEntityCode stamps it.
	/// </summary>
	public class WorkflowEntityCodeFilter : IBizFilterRule<ZALNETIA.Common.Domain.Workflow>
	{
		private readonly ILorbevelRequestContext _requestContext;

		public WorkflowEntityCodeFilter(ILorbevelRequestContext requestContext)
		{
			_requestContext = requestContext;
		}

		public Expression<Func<ZALNETIA.Common.Domain.Workflow, bool>> Filter()
		{
			// List workflows are keyed by list type rather than by the entity code itself.
			if (_requestContext.EntityCode == EntityCode.List)
			{
				var listTypeCode = _requestContext.ListTypeCode;
				if (string.IsNullOrWhiteSpace(listTypeCode))
					throw new Exception("ListTypeCode is missing in the request context.");

				return x => x.EntityCode == listTypeCode;
			}
			
			return x => x.EntityCode == _requestContext.EntityCode.ToString();
		}
	}
}
