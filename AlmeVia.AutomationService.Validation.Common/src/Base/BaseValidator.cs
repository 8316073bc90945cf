/*
 * Abstract FluentValidation base giving derived validators two shared predicates: strings that are
 * not blank, and dates other than default(DateTime).
 */
using System;
using ServiceStack.FluentValidation;

namespace AlmeVia.AutomationService.Validation.Common.Base
{
    public abstract class BaseValidator<T> : AbstractValidator<T>
    {
        public static Func<string, bool> NotNullOrWhitespace => s => !string.IsNullOrWhiteSpace(s);
        public static Func<DateTime, bool> NotNullDate => date => date != default(DateTime);
    }
}
