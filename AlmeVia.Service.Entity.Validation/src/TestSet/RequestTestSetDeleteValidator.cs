namespace AlmeVia.Service.Entity.Validation.TestSet
{
    using AlmeVia.Service.Entity.TestSets.V1;

    /// <summary>
    /// Request test set delete validator.
    /// </summary>
    public class RequestTestSetDeleteValidator : IdentifiableAndProjectSpecificDtoRequestBaseValidator<RequestTestSetDelete>
    {
    }
}
