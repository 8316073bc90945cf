namespace AlmeVia.TrialSignup.Entity
{
    /// <summary>
    /// The applicant's person, company and address data; the names match the signup request, so
    /// they are mapped by name.
    /// </summary>
    public class AccountInfo
    {
        public string FirstName { get; set; }

        public string MI { get; set; }

        public string LastName { get; set; }

        public string Phone { get; set; }

        public string Email { get; set; }

        public string Company { get; set; }

        public string Address1 { get; set; }

        public string Address2 { get; set; }

        public string City { get; set; }

        public string State { get; set; }

        public string Zip { get; set; }

        public string Country { get; set; }

        public string TimeZoneCode { get; set; }
    }
}
