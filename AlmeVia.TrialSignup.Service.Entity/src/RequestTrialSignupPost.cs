/*
 * Carries the contact, address, edition and time-zone data of a trial signup, bound by
 * ServiceStack from a POST to the trial path and answered with a ResponseTrialSignup. Every field
 * is a plain string with only a Description label, so this type enforces no required fields,
 * formats or lengths.
 */
using System.ComponentModel;
using ZALNETIA.Common;
using ServiceStack.ServiceHost;
using AlmeVia.Service.Entity.Common.Interfaces;

namespace AlmeVia.TrialSignup.Service.Entity
{
    /// <summary>Request to post trial signup data.</summary>
    [Api("TrialSignup Service")]
    [Route("/api/v1/trial", "POST", Summary = "Adds a new Trial account.")]
    [ExcludeFromSwagger]
    public class RequestTrialSignupPost : IRequestDto, IReturn<ResponseTrialSignup>
    {
        [Description("First Name")]
        public string FirstName { get; set; }

        /// <summary>
        /// Stored as a full string; nothing here limits it to one character.
        /// </summary>
        [Description("Middle Initial")]
        public string MI { get; set; }

        [Description("Last Name")]
        public string LastName { get; set; }

        // Work Phone
        [Description("Work Phone")]
        public string Phone { get; set; }

        /// <summary>
        /// Plain text with no format check in this type.
        /// </summary>
        [Description("Email")]
        public string Email { get; set; }

        [Description("Company")]
        public string Company { get; set; }

        // Address string 1
        [Description("Address string 1")]
        public string Address1 { get; set; }

        // Address string 2
        [Description("Address string 2")]
        public string Address2 { get; set; }

        [Description("City")]
        public string City { get; set; }

        /// <summary>
        /// Free text; nothing in this type ties it to Country.
        /// </summary>
        [Description("State")]
        public string State { get; set; }

        // Zip code
        [Description("Zip code")]
        public string Zip { get; set; }

        [Description("Country")]
        public string Country { get; set; }

        /// <summary>
        /// Any string is accepted here; valid editions are not listed in this type.
        /// </summary>
        [Description("Edition")]
        public string Edition { get; set; }

        // User TimeZone
        [Description("User TimeZone")]
        public string TimeZoneCode { get; set; }
    }
}
