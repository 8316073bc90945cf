/*
 * Declares, in the constructor, the rules for a DefectGroupingValuesGetRequest: letter-and-digit
 * field names, non-negative filter and folder ids, a release id of at least -1, a release type
 * checked through an injected IReleaseTypeValidator, and the search parameters. The rules are
 * stored as lambdas, so releaseTypeValidator is read only when validation runs.
 */
using ralbeRio.Service.Entity.UI.Field.GroupBy.Defect;
using ralbeRio.Service.Entity.Validation.Common;
using ralbeRio.Service.Entity.Validation.Common.Interfaces;


namespace ralbeRio.Service.Entity.Validation.UI.Field.GroupBy.Defect
{
    public class DefectGroupingValuesGetRequestValidator : ProjectSpecificDtoRequestBaseValidator<DefectGroupingValuesGetRequest>
    {
        /// <summary>
        /// Assigned from outside after construction; the ReleaseType rule calls it for every
        /// non-blank ReleaseType, so it must be set before such a request is validated.
        /// </summary>
        public IReleaseTypeValidator releaseTypeValidator
        { get; set; }
        public DefectGroupingValuesGetRequestValidator()
        {
            RuleFor(x => x.FieldName1).Matches("^[a-zA-Z0-9]+$")
                .WithMessage(MessagesForValidators.FieldNameMessage, x => "FieldName1");
            RuleFor(x => x.FieldName2).Matches("^[a-zA-Z0-9]+$")
                .WithMessage(MessagesForValidators.FieldNameMessage, x => "FieldName2");
            RuleFor(x => x.FieldName3).Matches("^[a-zA-Z0-9]+$")
                .WithMessage(MessagesForValidators.FieldNameMessage, x => "FieldName3");

            RuleFor(x => x.FilterId).GreaterThanOrEqualTo(0);

            RuleFor(x => x.FolderId).GreaterThanOrEqualTo(0);

            // The lowest accepted value is -1, so -1 passes and -2 fails.
            RuleFor(x => x.ReleaseId).GreaterThanOrEqualTo(-1);

            RuleFor(t => t.ReleaseType).Must(x => releaseTypeValidator.ValidReleaseType(x))
                .When(t => NotNullOrWhitespace(t.ReleaseType))
                .WithMessage($"{MessagesForValidators.InvalidReleaseTypeFieldMessage} '{{0}}'", x => x.ReleaseType);

            RuleFor(x => x.SearchWhere).Matches("^[a-zA-Z0-9\\s]+$")
                .When(t => NotNullOrWhitespace(t.SearchWhere))
                .WithMessage($"{MessagesForValidators.SearchWhereFieldMessage} '{{0}}'.", x => x.SearchWhere);

            // This rule applies only when SearchWhere is exactly "Ids", compared case-sensitively.
            // For example, " 12, 7 ,3" passes, while "12,,3" and "12;3" fail.
            RuleFor(x => x.SearchWhat).Matches("^\\s*\\d+(\\s*\\,\\s*\\d+)*\\s*$")
                .When(t => NotNullOrWhitespace(t.SearchWhat) && t.SearchWhere == "Ids")
                .WithMessage(MessagesForValidators.SearchIdsMustBeIntegers);
        }
    }


}
