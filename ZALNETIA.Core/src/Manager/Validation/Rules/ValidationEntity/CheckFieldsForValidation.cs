/*
 * Validates a Validation entity's fields and throws a single exception when any rule fails. Check
 * first clears rules left by an earlier call. Each Check helper then adds FluentValidation rules
 * for its field, but only when ValidationHelper.CheckIfValidationNeeded returns true for that
 * field's selector. Validate then runs all of these rules together. The project ID existence
 * lookup is the exception: it queries a repository at once and throws on its own, before any of
 * the collected rules run.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ZALNETIA.Common;
using ZALNETIA.Common.Constants;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain;
using ZALNETIA.Core.Contracts.Manager.Validation;
using ZALNETIA.Core.Contracts.Repository;
using ServiceStack.FluentValidation;

namespace ZALNETIA.Core.Manager.Validation.Rules.ValidationEntity
{
    public class CheckFieldsForValidation : AbstractValidator<Common.Domain.Validation>, IValidationRule<Common.Domain.Validation>
    {
        /// <summary>
        /// Gives the entity code that decides which repository, if any, confirms ProjectId.
        /// </summary>
        private readonly ILorbevelRequestContext _context;
        private readonly IProjectRepository _projectRepository;
        private readonly IDeptRepository _deptRepository;

        /// <summary>
        /// These are the maximum lengths accepted by the Length(0, n) rules below. For example, a
        /// 31-character ValidationType fails, and one of exactly 30 characters passes.
        /// </summary>
        private const int ValidationTypeLength = 30;
        private const int CodeLength = 100;
        private const int AppCodeLength = 100;
        private const int DescriptionLength = 300;
        private const int Grouping1Length = 30;
        private const int Grouping2Length = 15;
        private const int Description2Length = 100;

        public CheckFieldsForValidation(ILorbevelRequestContext context, IProjectRepository projectRepository, IDeptRepository deptRepository)
        {
            _context = context;
            _projectRepository = projectRepository;
            _deptRepository = deptRepository;
        }

        public void Check(Common.Domain.Validation newEntity, Common.Domain.Validation oldEntity)
        {
            if (newEntity == null)
            {
                return;
            }

            // Rules are kept on this instance, so without clearing them each call would add rules
            // to those from earlier calls, and fields checked before would run again.
            ClearAllRules();
            CheckProjectId(newEntity, oldEntity);
            CheckValidationType(newEntity, oldEntity);
            CheckCode(newEntity, oldEntity);
            CheckAppCode(newEntity, oldEntity);
            CheckDescription(newEntity, oldEntity);
            CheckGrouping1(newEntity, oldEntity);
            CheckGrouping2(newEntity, oldEntity);
            CheckDescription2(newEntity, oldEntity);

            var result = Validate(newEntity);
            if (!result.IsValid)
            {
                // All failing messages are joined with "; ". For example, a blank Code together
                // with a 16-character Grouping2 gives two messages in one exception.
                throw new Exception(string.Join("; ", result.Errors.Select(x => x.ErrorMessage)));
            }
        }

        private void CheckProjectId(Common.Domain.Validation newEntity, Common.Domain.Validation oldEntity)
        {
            if (ValidationHelper.CheckIfValidationNeeded(newEntity, oldEntity, x => x.ProjectId))
            {
                // This rule is only recorded here and is evaluated later by Validate. The
                // repository lookup below runs immediately, so an ID that no record matches throws
                // its own message before the non-negative rule is ever reported.
                RuleFor(x => x.ProjectId)
                    .GreaterThanOrEqualTo(0)
                    .WithMessage(Constants.ValidationErrorNonNegative);

                // When the entity code is None, ProjectId is only checked to be non-negative, with
                // no repository lookup.
                if (_context.EntityCode != EntityCode.None)
                {
                    // For department validation and its import, ProjectId is matched against
                    // department IDs. Every other entity code matches it against project IDs.
                    if (_context.EntityCode == EntityCode.DeptValidation || _context.EntityCode == EntityCode.DeptValidationImport)
                    {
                        if (_deptRepository.Count(x => x.Id == newEntity.ProjectId) == 0)
                        {
                            throw new Exception(string.Format("Invalid department ID ('{0}'), please try again.", newEntity.ProjectId));
                        }
                    }
                    else if (_projectRepository.Count(x => x.Id == newEntity.ProjectId) == 0)
                    {
                        throw new Exception(string.Format("Invalid project ID ('{0}').", newEntity.ProjectId));
                    }
                }
            }
        }

        private void CheckValidationType(Common.Domain.Validation newEntity, Common.Domain.Validation oldEntity)
        {
            if (ValidationHelper.CheckIfValidationNeeded(newEntity, oldEntity, x => x.ValidationType))
            {
                // Must rejects null, empty and whitespace-only values with the required message.
                // Length then caps the value at 30 characters with the length message.
                RuleFor(x => x.ValidationType)
                    .Must(s => !string.IsNullOrWhiteSpace(s))
                    .WithMessage(Constants.ValidationErrorRequired)
                    .Length(0, ValidationTypeLength)
                    .WithMessage(Constants.ValidationErrorLength);
            }
        }

        private void CheckCode(Common.Domain.Validation newEntity, Common.Domain.Validation oldEntity)
        {
            if (ValidationHelper.CheckIfValidationNeeded(newEntity, oldEntity, x => x.Code))
            {
                // The same required-and-length pattern applies here, with a 100-character limit.
                RuleFor(x => x.Code)
                    .Must(s => !string.IsNullOrWhiteSpace(s))
                    .WithMessage(Constants.ValidationErrorRequired)
                    .Length(0, CodeLength)
                    .WithMessage(Constants.ValidationErrorLength);
            }
        }

        private void CheckAppCode(Common.Domain.Validation newEntity, Common.Domain.Validation oldEntity)
        {
            if (ValidationHelper.CheckIfValidationNeeded(newEntity, oldEntity, x => x.AppCode))
            {
                RuleFor(x => x.AppCode)
                    .Must(s => !string.IsNullOrWhiteSpace(s))
                    .WithMessage(Constants.ValidationErrorRequired)
                    .Length(0, AppCodeLength)
                    .WithMessage(Constants.ValidationErrorLength);
            }
        }

        private void CheckDescription(Common.Domain.Validation newEntity, Common.Domain.Validation oldEntity)
        {
            if (ValidationHelper.CheckIfValidationNeeded(newEntity, oldEntity, x => x.Description))
            {
                // Description allows up to 300 characters and must not be blank.
                RuleFor(x => x.Description)
                    .Must(s => !string.IsNullOrWhiteSpace(s))
                    .WithMessage(Constants.ValidationErrorRequired)
                    .Length(0, DescriptionLength)
                    .WithMessage(Constants.ValidationErrorLength);
            }
        }

        private void CheckGrouping1(Common.Domain.Validation newEntity, Common.Domain.Validation oldEntity)
        {
            if (ValidationHelper.CheckIfValidationNeeded(newEntity, oldEntity, x => x.Grouping1))
            {
                // There is no required rule, so Grouping1 may be empty. FluentValidation's length
                // check also lets a null value pass.
                RuleFor(x => x.Grouping1)
                    .Length(0, Grouping1Length)
                    .WithMessage(Constants.ValidationErrorLength);
            }
        }

        private void CheckGrouping2(Common.Domain.Validation newEntity, Common.Domain.Validation oldEntity)
        {
            if (ValidationHelper.CheckIfValidationNeeded(newEntity, oldEntity, x => x.Grouping2))
            {
                // Grouping2 is optional, like Grouping1, but is limited to 15 characters.
                RuleFor(x => x.Grouping2)
                    .Length(0, Grouping2Length)
                    .WithMessage(Constants.ValidationErrorLength);
            }
        }

        private void CheckDescription2(Common.Domain.Validation newEntity, Common.Domain.Validation oldEntity)
        {
            if (ValidationHelper.CheckIfValidationNeeded(newEntity, oldEntity, x => x.Description2))
            {
                // Description2 is optional and limited to 100 characters.
                RuleFor(x => x.Description2)
                    .Length(0, Description2Length)
                    .WithMessage(Constants.ValidationErrorLength);
            }
        }

        /// <summary>
        /// The batch list is ignored, so no rule compares an entity with others in the same batch.
        /// </summary>
        public void Check(Common.Domain.Validation newEntity, Common.Domain.Validation oldEntity, List<Common.Domain.Validation> newEntities)
        {
            Check(newEntity, oldEntity);
        }
    }
}
