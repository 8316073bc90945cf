/*
 * Settings holder for an LDAP connection: lookup credentials, connection URL, user base and query
 * attribute, plus defaults applied to new users.
 */
namespace ZALNETIA.Common
{
    public class LdapParameters
    {
        public string LookupUsername { get; set; }

        public string LookupPassword { get; set; }
       
        public string ConnectionUrl { get; set; }
        
        public string UserBase { get; set; }
        
        public string QueryAttribute { get; set; }

        public int NewUserDefaultProject { get; set; }

        public int NewUserDefaultSecurityGroup { get; set; }

        public string NewUserDefaultTimeZone { get; set; }
    }
}
