using AlmeVia.Service.Entity.Common.Interfaces;

namespace AlmeVia.Service.Contracts
{
    public interface IAutomationSecurityByRequestProvider
    {
        /// <summary>
        /// Sets up security context from an incoming automation request (sent by a user or by a
        /// test host).
        /// </summary>
        void SetupSecurity<TRequest>(TRequest request) where TRequest : class, IRequestDto;
    }
}
