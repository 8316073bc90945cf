/*
 * Contract for setting up the security context from an incoming request DTO.
 */
using AlmeVia.Service.Entity.Common.Interfaces;

namespace AlmeVia.Service.Contracts
{
    public interface ISecurityByRequestProvider
    {
        void SetupSecurity<TRequest>(TRequest request) where TRequest : class, IRequestDto;
    }
}
