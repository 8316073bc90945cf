/*
 * Two sort directions; Asc is the zero value, so an unset field defaults to ascending.
 */
using System.Runtime.Serialization;

namespace ralbeRio.Service.Entity.UI.Config
{
    [DataContract]
    public enum SortingDirection
    {
        Asc,
        Desc

    }

}
