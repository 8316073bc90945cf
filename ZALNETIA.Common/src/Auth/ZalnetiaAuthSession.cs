using System.Runtime.Serialization;

namespace ZALNETIA.Common.Auth
{
    /// <summary>
    /// The session type the host's AuthFeature creates. It is a QacAuthSession, so code that checks
    /// or casts to either name sees the same session.
    /// </summary>
    [DataContract]
    public class ZalnetiaAuthSession : QacAuthSession
    {
    }
}
