/*
 * Generic release-by-id validator that adds no rules; every check comes from its base class.
 */
using AlmeVia.Service.Entity.Common.Interfaces;

namespace AlmeVia.Service.Entity.Validation.Release
{
    public class RequestReleaseByIdBaseValidator<T> : IdentifiableAndProjectSpecificDtoRequestBaseValidator<T>
        where T : IProjectSpecificDto, IIdentifiableDto
    {
    }
}
