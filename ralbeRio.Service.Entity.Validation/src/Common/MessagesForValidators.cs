/*
 * Central catalogue of user-facing validation error texts, kept as static readonly strings so
 * every validator reports the same wording. Three placeholder styles are mixed: {0} slots are
 * filled by composite formatting, as WithMessage with a format argument does; names in single
 * braces such as {PropertyName} or {Email} are left for the validation library to substitute by
 * name; and doubled braces survive one round of string.Format as single braces. A caller must fill
 * each message in the way its style expects, or the placeholder text appears verbatim.
 */
namespace ralbeRio.Service.Entity.Validation.Common
{
   public static class MessagesForValidators
   {
      public static readonly string DescriptionFieldMessage = @"The Description field must not be empty.";

      public static readonly string NoteDescriptionFieldMessage = @"The Note must not be empty.";

      public static readonly string SecretFieldMessage = @"Invalid value in the Secret field";

      public static readonly string TitleFieldMessage = @"The Title field must not be empty.";

      public static readonly string FileNameFieldMessage = @"The FileName field must not be empty.";

      public static readonly string LinkedEntityCodeFieldMessage = @"The LinkedEntityCode field must not be empty.";

      /// <summary>
      /// Formatted with the rejected code in {0}, so "foo" gives "Invalid entity code 'foo'.".
      /// </summary>
      public static readonly string EntityCodeMessage = @"Invalid entity code '{0}'.";

      public static readonly string SearchWhereFieldMessage = @"Invalid value in the SearchWhere field";

      public static readonly string SearchWhatFieldMessage = @"Invalid value in the SearchWhat field";

      /// <summary>
      /// Holds only a condition clause, not a full sentence, so it reads correctly only when joined
      /// to another message.
      /// </summary>
      public static readonly string SearchWhatFieldConditionMessage = @"when SearchWhere = Ids";

      public static readonly string SearchIdsMustBeIntegers = @"Invalid value. To search for an ID, specify an integer.";

      public static readonly string ProjectAccessMessage = @"You do not have access to the project";

      public static readonly string FileTypeMessage = @"The FileType field must not be empty.";
      
      /// <summary>
      /// The {0} slot takes the field name, so one text serves every field limited to letters and
      /// digits.
      /// </summary>
      public static readonly string FieldNameMessage = @"The {0} field must contain only letters or numbers.";

      public static readonly string StatusCodeFieldMessage = @"The StatusCode field must not be empty.";

      public static readonly string AgentFieldMessage = @"Invalid agent: '{0}'.";

      public static readonly string StepFieldMessage = @"The Step field must not be empty.";

      public static readonly string TokenNameFieldMessage = @"The TokenName field must not be empty.";

      public static readonly string ReleaseTypeFieldMessage = @"The ReleaseType field must not be empty";

      public static readonly string InvalidReleaseTypeFieldMessage = @"Invalid release type";

      public static readonly string InvalidOutputFormatFieldMessage = @"Invalid output format";

      public static readonly string FilterConditionsMessage = @"The list of filter conditions must not be empty.";

      public static readonly string FilterConditionItemFieldMessage = @"The Field field must not be empty.";

      public static readonly string FilterConditionItemCaptionMessage = @"The Caption field must not be empty.";

      public static readonly string FilterConditionItemConditionMessage = @"The Condition field must not be empty.";

      public static readonly string FilterConditionItemValueMessage = @"The Value field must not be empty.";

      public static readonly string FolderNameFieldMessage = @"The FolderName field must not be empty.";

      public static readonly string PctCompleteFieldMessage = @"The value specified in the % Complete field must be an integer between 0 and 100.";

      public static readonly string HrsFieldMessage = @"The value specified in the {0} field must be a non-negative number.";

      public static readonly string OperatingSystemFieldMessage = @"The OperatingSystem field must not be empty.";

      /// <summary>
      /// The attachment validators pass the field name as the argument: "TemporaryFileName" yields
      /// "The TemporaryFileName field must not be empty. It cannot contain only white-space
      /// characters either."
      /// </summary>
      public static readonly string NonEmptyStringFieldMessage = @"The {0} field must not be empty. It cannot contain only white-space characters either.";

      /// <summary>
      /// These named placeholders are not positional, so passing this text through string.Format
      /// would throw FormatException, because a format item must start with an index.
      /// </summary>
      public static readonly string MaxLengthMessage = "The name '{PropertyName}' must be no longer than {MaxLength} characters. {TotalLength} characters were entered.";
      
      public static readonly string TestStepForAddMessage = @"A step array must contain at least one step.";

      public static readonly string TestStepPatchItemMessage = @"A step array must contain at least one step.";

      public static readonly string TestParamsNameMessage = @"The parameter name must not be empty.";

      public static readonly string TestParamsNameSymbolsMessage = @"A parameter name must contain only letters, numbers or underscores.";

      public static readonly string IdsArrayMessage = @"An ID array must contain at least one ID.";

      public static readonly string IdsArrayItemsMessage = @"An ID array cannot contain 0 or a negative number.";

      public static readonly string RulesArrayMessage = @"A rule array must contain at least one rule.";

      /// <summary>
      /// {Email} is filled by name, like the placeholders above, not by an index argument.
      /// </summary>
      public static readonly string IncorrectEmailAddress = @"The following email addresses are invalid: {Email}";

      public static readonly string InvalidCustomFieldType = @"Invalid custom field type: '{0}'";

      public static readonly string InvalidTeamTaskBoardStatus = @"Invalid team task board status: '{0}'";

      /// <summary>
      /// Doubled braces make this a two-stage template: string.Format(ModelsCharacterLimit, "Name")
      /// yields "The Name field must be no longer than {MaxLength} characters. {TotalLength}
      /// characters were entered.", leaving the named placeholders for a second substitution.
      /// </summary>
      public static readonly string ModelsCharacterLimit = @"The {0} field must be no longer than {{MaxLength}} characters. {{TotalLength}} characters were entered.";

      public static readonly string EntityCodeMustNotBeEmpty = @"The EntityCode field must not be empty.";

      public static readonly string InvalidEntityCode = @"Invalid entity code";
   }
}
