/*
 * Exception that carries a numeric directory status code from ADStatusCodes along with a message
 * formatted from that code. Constructors taking an AdExceptionType first turn it into a code
 * through TypeToCode, then chain to the int constructors. Those build the message with
 * CodeToMessage before storing the code. The code stays readable through Code after the exception
 * is caught.
 */
using jalteRen.Manager.Contracts.Constants;
using System;
using System.Linq;

namespace jalteRen.Manager.Contracts.Exceptions
{
    public class ActiveDirectoryException : Exception
    {
        private readonly int _code;
        /// <summary>
        /// Stores UnknownError but passes no message, so the base class default message is used
        /// instead of a CodeToMessage string.
        /// </summary>
        public ActiveDirectoryException ()
        {
            _code = ADStatusCodes.UnknownError;
        }
        /// <summary>
        /// Any int is accepted, including values outside ADStatusCodes, and the message falls back
        /// to the unknown-error wording for them.
        /// </summary>
        public ActiveDirectoryException (int code) : base (CodeToMessage (code))
        {
            _code = code;
        }
        public ActiveDirectoryException (int code, Exception innerException) : base (CodeToMessage (code), innerException)
        {
            _code = code;
        }
        /// <summary>
        /// Chains through the int constructor, so for example DomainBusy becomes code 6 with the
        /// message "Error 6 : Server address incorrect or server don't response."
        /// </summary>
        public ActiveDirectoryException (AdExceptionType type) : this (TypeToCode (type))
        {
        }
        public ActiveDirectoryException (AdExceptionType type, Exception innerException) : this (TypeToCode (type), innerException)
        {
        }
        public int Code {
            get {
                return _code;
            }
        }
        /// <summary>
        /// Same codes as the core's directory provider gives for the same failures.
        /// </summary>
        private static int TypeToCode (AdExceptionType type)
        {
            // Only five types have a dedicated code, and any other type value maps to UnknownError
            // (-1).
            switch (type) {
            case AdExceptionType.BindingFailed :
                return ADStatusCodes.InvalidADLoginPassword;
            case AdExceptionType.MissingLdapLookUpAddress :
                return ADStatusCodes.InvalidLDAPConnectionURL;
            case AdExceptionType.InvalidLdapLookUpAddress :
                return ADStatusCodes.Error0x80005000;
            case AdExceptionType.ObjectMissing :
                return ADStatusCodes.InvalidUserBase;
            case AdExceptionType.DomainBusy :
                return ADStatusCodes.ServerDontResponse;
            default:
                return ADStatusCodes.UnknownError;
            }
        }
        private static string CodeToMessage (int code)
        {
            // Each message starts with "Error {code} : ", so the number appears in the message
            // text as well as in Code.
            switch (code) {
            case ADStatusCodes.UserNotFound :
                return string.Format ("Error {0} : {1}", code, "User not found.");
            case ADStatusCodes.UserDisabled :
                return string.Format ("Error {0} : {1}", code, "User disabled.");
            case ADStatusCodes.InvalidPassword :
                return string.Format ("Error {0} : {1}", code, "Invalid password.");
            case ADStatusCodes.PropertyNotFound :
                return string.Format ("Error {0} : {1}", code, "Property not found.");
            case ADStatusCodes.PasswordExpired :
                return string.Format ("Error {0} : {1}", code, "Password expired.");
            case ADStatusCodes.ServerDontResponse :
                return string.Format ("Error {0} : {1}", code, "Server address incorrect or server don't response.");
            case ADStatusCodes.InvalidADLoginPassword :
                return string.Format ("Error {0} : {1}", code, "Invalid Lookup parameters (UserName/Password).");
            case ADStatusCodes.InvalidUserBase :
                return string.Format ("Error {0} : {1}", code, "Invalid UserBase parameter.");
            case ADStatusCodes.CannotGetDomainName :
                return string.Format ("Error {0} : {1}", code, "Cannot get domain name.");
            case ADStatusCodes.InvalidLDAPConnectionURL :
                return string.Format ("Error {0} : {1}", code, "Invalid LDAP Connection URL.");
            case ADStatusCodes.Error0x80005000 :
                return string.Format ("Error {0} : {1}", code, "Unknown Internal Error (0x80005000). It is possible that server parameters are wrong.");
            case ADStatusCodes.PrincipalContextCannotBeCreated :
                return string.Format ("Error {0} : {1}", code, "Principal context cannot be created.");
            // Codes without a case get the unknown-error text, including Ok (0) and any unlisted
            // number such as 42, which gives "Error 42 : Unknown Error. See InnerException for
            // detail."
            case ADStatusCodes.UnknownError:
            default:
                return string.Format ("Error {0} : {1}", code, "Unknown Error. See InnerException for detail.");
            }
        }
    }
}
