/*
 * Named integer codes for directory login and lookup outcomes: zero means success, positive values
 * name specific failures, and minus one covers anything unclassified.
 */
namespace ZALNETIA.Common.Constants
{
    public sealed class ADStatusCodes
    {
        public const int Ok = 0;                            
        public const int UserNotFound = 1;                  
        public const int UserDisabled = 2;                  
        public const int InvalidPassword = 3;                           
        public const int PropertyNotFound = 4;       
        public const int PasswordExpired = 5;
        public const int ServerDontResponse = 6;
        public const int InvalidADLoginPassword = 7;
        public const int InvalidUserBase = 8;
        public const int CannotGetDomainName = 9;
        public const int InvalidLDAPConnectionURL = 10;
        public const int Error0x80005000 = 11;
        public const int PrincipalContextCannotBeCreated = 12;

        /// <summary>
        /// Callers compare codes by value, so every constant must stay distinct.
        /// </summary>
        public const int UnknownError = -1;
    }
}
