using SimpleInjector;

namespace zenriVia
{
    /// <summary>
    /// Implemented by the HTTP application (Global_asax), so that web methods can reach the
    /// container built at application start through HttpContext.Current.ApplicationInstance.
    /// </summary>
    public interface IContainerAccessor
    {
        Container getContainer();
    }
}
