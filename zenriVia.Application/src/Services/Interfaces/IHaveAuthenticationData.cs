using zenriVia.Application.DataObjects;

namespace zenriVia.Application.Services.Interfaces
{
    /// <summary>
    /// A service that was built for one authenticated caller and hands back that caller's data.
    /// </summary>
    public interface IHaveAuthenticationData
    {
        AuthenticationData AuthenticationData { get; }
    }
}
