namespace AlmeVia.Service.Entity.Validation.TestSet
{
    using AlmeVia.Service.Entity.TestSets.V1;

    /// <summary>
    /// Request test set by id validator.
    /// </summary>
    public class RequestTestSetByIdValidator : IdentifiableAndProjectSpecificDtoRequestBaseValidator<RequestTestSetById>
    {
    }
}
