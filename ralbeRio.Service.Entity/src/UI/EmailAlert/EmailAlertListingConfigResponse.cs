/*
 * Extends the shared listing config reply with a DisregardMyUpdates flag serialised under that
 * name.
 */
using System.Runtime.Serialization;
using ralbeRio.Service.Entity.UI.Config;

namespace ralbeRio.Service.Entity.UI.EmailAlert
{
    public class EmailAlertListingConfigResponse: ListingConfigResponse
    {
        [DataMember(Name = "DisregardMyUpdates")]
        public bool DisregardMyUpdates { get; set; }
    }
}
