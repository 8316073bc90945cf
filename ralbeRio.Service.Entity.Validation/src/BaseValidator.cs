/*
 * Supplies shared predicates that derived FluentValidation validators plug into Must rules: a
 * non-blank string test, a non-default date test, and an email-list test that reports which
 * entries failed.
 */
#region

using System;
using System.Collections.Generic;
using System.Linq;
using ZALNETIA.Common;
using ralbeRio.Service.Entity.Common.Interfaces;
using ServiceStack.FluentValidation;
using ServiceStack.FluentValidation.Validators;

#endregion

namespace ralbeRio.Service.Entity.Validation
{
    public abstract class BaseValidator<T> : AbstractValidator<T>
    {
        public static Func<string, bool> NotNullOrWhitespace => s => !string.IsNullOrWhiteSpace(s);

        /// <summary>
        /// DateTime is a struct and cannot be null, so "null" here means default(DateTime), which
        /// is DateTime.MinValue.
        /// </summary>
        public static Func<DateTime, bool> NotNullDate => date => date != default;

        public static Func<IRequestDto,List<string>,PropertyValidatorContext,bool> ValidEmailAddresses => 
            (request,emails,validatorContext) =>
            {
                var invalidEmails = emails.Where(e => !e.IsEmail()).ToList();
                if (invalidEmails.Any())
                {
                    // Passes the failing entries, comma-joined, as the Email argument, so the
                    // rule's message template can list them.
                    validatorContext.MessageFormatter.AppendArgument("Email", string.Join(", ", invalidEmails));
                    return false;
                }

                return true;
            };
    }
}
