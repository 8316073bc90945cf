/*
 * Validates the lengths and required values of an automation record with FluentValidation and
 * rebuilds the rule set on every call. Check clears the instance's rules and lets each private
 * helper register a rule for its property when ValidationHelper.CheckIfValidationNeeded returns
 * true. It then adds rules chosen by the exact agent string, validates once and throws a single
 * exception carrying all the messages. The JUnit and TestNG branch can throw on its own before
 * validation runs. The rules live on this validator instance, so the helpers must only be called
 * between ClearAllRules and Validate.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Core.Contracts.Manager.Validation;
using ZALNETIA.Core.Contracts.Repository;
using ZALNETIA.Common.Domain;
using ServiceStack.FluentValidation;

namespace ZALNETIA.Core.Manager.Validation.Rules.Automation
{
    public class CheckFieldsForAutomation: AbstractValidator<ZALNETIA.Common.Domain.Automation>, IValidationRule<ZALNETIA.Common.Domain.Automation>
    {
        /// <summary>
        /// Maximum lengths used by the Length rules below: Agent and CustomArgs allow 2000
        /// characters, and every other text field allows 255.
        /// </summary>
        public const int AgentLength = 2000;
        public const int TitleLength = 255;
        public const int StartClassLength = 255;
        public const int CustomArgsLength = 2000;
        public const int TestFixtureLength = 255;
        public const int EntryPointLength = 255;
        public const int TestSuiteLength = 255;
        public const int TestCaseLength = 255;
        public const int ReportTypeLength = 255;

        #region IValidationRule Members

	    public void Check(ZALNETIA.Common.Domain.Automation newEntity, ZALNETIA.Common.Domain.Automation oldEntity)
        {
			if (newEntity == null)
            {
                return;
            }
            // RuleFor appends to this validator, so without clearing, rules registered by earlier
            // calls would pile up and run again against the next entity.
            ClearAllRules();

            CheckAgent(newEntity, oldEntity);
            CheckTitle(newEntity, oldEntity);
            CheckTestId(newEntity, oldEntity);
            // This runs after the common rules are registered but before Validate, so its direct
            // ArgumentException is thrown ahead of any length or required errors already
            // registered.
            CheckFieldsByAgent(newEntity, oldEntity);
            CheckTimeOut(newEntity, oldEntity);
            // Example: a 300-character Title and a TestId of 0 give two failures, and the
            // exception message joins both with "; ".
            var result = Validate(newEntity);
            if (!result.IsValid)
            {
                throw new Exception(string.Join("; ", result.Errors.Select(x => x.ErrorMessage)));
            }
        }

        private void CheckTestId(ZALNETIA.Common.Domain.Automation newEntity, ZALNETIA.Common.Domain.Automation oldEntity)
        {
            if (!ValidationHelper.CheckIfValidationNeeded(newEntity, oldEntity, x => x.TestId))
            {
                return;
            }

            // A TestId of zero or less fails. FluentValidation fills {PropertyName} with the
            // property's name.
            RuleFor(x => x.TestId).GreaterThan(0).WithMessage("'{PropertyName}' is required but was missing, please try again.");
        }

        private void CheckTitle(ZALNETIA.Common.Domain.Automation newEntity, ZALNETIA.Common.Domain.Automation oldEntity)
        {
            if (!ValidationHelper.CheckIfValidationNeeded(newEntity, oldEntity, x => x.Title))
            {
                return;
            }

            // Example: a 256-character title fails, and the message reports the limit of 255 and
            // the 256 characters entered.
            RuleFor(x => x.Title).Length(0, TitleLength).WithMessage("'{PropertyName}' must be no longer than {MaxLength} characters. {TotalLength} characters were entered, please try again.");
        }

        private void CheckAgent(ZALNETIA.Common.Domain.Automation newEntity, ZALNETIA.Common.Domain.Automation oldEntity)
        {
            if (!ValidationHelper.CheckIfValidationNeeded(newEntity, oldEntity, x => x.Agent))
            {
                return;
            }
            // Two chained checks apply to Agent, each with its own message: Must rejects null,
            // empty or whitespace, and Length caps the value at AgentLength.
            RuleFor(x => x.Agent).Must(s => !string.IsNullOrWhiteSpace(s)).WithMessage("'{PropertyName}' is required but was missing, please try again.").Length(0, AgentLength).WithMessage("'{PropertyName}' must be no longer than {MaxLength} characters. {TotalLength} characters were entered, please try again.");
        }

        private void CheckFieldsByAgent(ZALNETIA.Common.Domain.Automation newEntity, ZALNETIA.Common.Domain.Automation oldEntity)
        {
            if (newEntity == null)
            {
                return;
            }

            // Matching is exact and case-sensitive. Any other agent string, including null, adds
            // no agent-specific rules.
            switch (newEntity.Agent)
            {
                case "JUnit (Selenium)":
                case "TestNG (Selenium)":
                    {
                        this.CheckStartClass(newEntity, oldEntity);
                        this.CheckCustomArgs(newEntity, oldEntity);
                        // A test class or custom args is needed unless Maven is used. Example:
                        // with UseMaven false, a null StartClass and CustomArgs of only spaces,
                        // this throws at once; with UseMaven true, this test passes even when both
                        // are blank.
                        if (!newEntity.UseMaven && (string.IsNullOrWhiteSpace(newEntity.StartClass) && string.IsNullOrWhiteSpace(newEntity.CustomArgs)))
                        {
                            throw new ArgumentException("Test Class or Custom Args is required but was missing, please re-try.");
                        }
                        break;
                    }
                // NUnit agents get only length rules, on the test fixture and the custom args, and
                // have no required field.
                case "NUnit (Selenium)":
                    {
                        this.CheckTestFixture(newEntity, oldEntity);
                        this.CheckCustomArgs(newEntity, oldEntity);
                        break;
                    }
                case "TestComplete/TestExecute":
                    {
                        this.CheckEntryPoint(newEntity, oldEntity);
                        break;
                    }
                // Report type is the only field in this branch that must be non-blank; suite, case
                // and args have only length limits.
                case "ReadyAPI / SoapUI OS":
                    {
                        this.CheckTestSuite(newEntity, oldEntity);
                        this.CheckTestCase(newEntity, oldEntity);
                        this.CheckReportType(newEntity, oldEntity);
                        this.CheckCustomArgs(newEntity, oldEntity);
                        break;
                    }
            }
        }

        private void CheckTimeOut(ZALNETIA.Common.Domain.Automation newEntity, ZALNETIA.Common.Domain.Automation oldEntity)
        {
            if (!ValidationHelper.CheckIfValidationNeeded(newEntity, oldEntity, x => x.TimeOut))
            {
                return;
            }

            // Zero is allowed, so only a negative timeout fails.
            RuleFor(x => x.TimeOut).GreaterThanOrEqualTo(0).WithMessage("'{PropertyName}' is required but was missing, please try again.");
        }

        private void CheckStartClass(ZALNETIA.Common.Domain.Automation newEntity, ZALNETIA.Common.Domain.Automation oldEntity)
        {
            if (!ValidationHelper.CheckIfValidationNeeded(newEntity, oldEntity, x => x.StartClass))
            {
                return;
            }

            RuleFor(x => x.StartClass).Length(0, StartClassLength).WithMessage("'{PropertyName}' must be no longer than {MaxLength} characters. {TotalLength} characters were entered, please try again.");
        }

        private void CheckCustomArgs(ZALNETIA.Common.Domain.Automation newEntity, ZALNETIA.Common.Domain.Automation oldEntity)
        {
            if (!ValidationHelper.CheckIfValidationNeeded(newEntity, oldEntity, x => x.CustomArgs))
            {
                return;
            }

            RuleFor(x => x.CustomArgs).Length(0, CustomArgsLength).WithMessage("'{PropertyName}' must be no longer than {MaxLength} characters. {TotalLength} characters were entered, please try again.");
        }

        private void CheckTestFixture(ZALNETIA.Common.Domain.Automation newEntity, ZALNETIA.Common.Domain.Automation oldEntity)
        {
            if (!ValidationHelper.CheckIfValidationNeeded(newEntity, oldEntity, x => x.TestFixture))
            {
                return;
            }

            RuleFor(x => x.TestFixture).Length(0, TestFixtureLength).WithMessage("'{PropertyName}' must be no longer than {MaxLength} characters. {TotalLength} characters were entered, please try again.");
        }

        private void CheckEntryPoint(ZALNETIA.Common.Domain.Automation newEntity, ZALNETIA.Common.Domain.Automation oldEntity)
        {
            if (!ValidationHelper.CheckIfValidationNeeded(newEntity, oldEntity, x => x.EntryPoint))
            {
                return;
            }

            RuleFor(x => x.EntryPoint).Length(0, EntryPointLength).WithMessage("'{PropertyName}' must be no longer than {MaxLength} characters. {TotalLength} characters were entered, please try again.");
        }

        private void CheckTestSuite(ZALNETIA.Common.Domain.Automation newEntity, ZALNETIA.Common.Domain.Automation oldEntity)
        {
            if (!ValidationHelper.CheckIfValidationNeeded(newEntity, oldEntity, x => x.TestSuite))
            {
                return;
            }

            RuleFor(x => x.TestSuite).Length(0, TestSuiteLength).WithMessage("'{PropertyName}' must be no longer than {MaxLength} characters. {TotalLength} characters were entered, please try again.");
        }

        private void CheckTestCase(ZALNETIA.Common.Domain.Automation newEntity, ZALNETIA.Common.Domain.Automation oldEntity)
        {
            if (!ValidationHelper.CheckIfValidationNeeded(newEntity, oldEntity, x => x.TestCase))
            {
                return;
            }

            RuleFor(x => x.TestCase).Length(0, TestCaseLength).WithMessage("'{PropertyName}' must be no longer than {MaxLength} characters. {TotalLength} characters were entered, please try again.");
        }

        private void CheckReportType(ZALNETIA.Common.Domain.Automation newEntity, ZALNETIA.Common.Domain.Automation oldEntity)
        {
            if (!ValidationHelper.CheckIfValidationNeeded(newEntity, oldEntity, x => x.ReportType))
            {
                return;
            }

            // Unlike the other agent-specific fields, ReportType must be non-blank as well as no
            // longer than ReportTypeLength.
            RuleFor(x => x.ReportType).Must(s => !string.IsNullOrWhiteSpace(s)).WithMessage("'{PropertyName}' is required but was missing, please try again.").Length(0, ReportTypeLength).WithMessage("'{PropertyName}' must be no longer than {MaxLength} characters. {TotalLength} characters were entered, please try again.");
        }
		#endregion

		/// <summary>
		/// The batch overload ignores newEntities and validates each entity alone.
		/// </summary>
		public void Check(ZALNETIA.Common.Domain.Automation newEntity, ZALNETIA.Common.Domain.Automation oldEntity, List<ZALNETIA.Common.Domain.Automation> newEntities)
        {
			Check(newEntity, oldEntity);
        }
    }
}
