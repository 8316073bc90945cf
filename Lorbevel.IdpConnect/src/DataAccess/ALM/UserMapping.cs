/*
 * AutoMapper profile that converts stored Person rows to User objects and back. Reading a Person
 * HTML-decodes the names, copies GlobalID to UserId and decrypts the password. Writing a User back
 * HTML-encodes the names and copies UserId to GlobalID.
 */
using System.Runtime.InteropServices;
using System.Web;
using AutoMapper;
using ZALNETIA.Core.Contracts.Business;
using Lorbevel.IdpConnect.DomainModel;

namespace Lorbevel.IdpConnect.DataAccess.ALM
{
    [ComVisible(false)]
    public class UserMapping : Profile
    {
        private readonly IEncryptDecryptLibrary _encryptDecryptLibrary;
        private readonly string _masterPassword;

        /// <summary>
        /// The library and master password are captured for the Decrypt call in the Person-to-User
        /// map, which runs on every mapping.
        /// </summary>
        public UserMapping(IEncryptDecryptLibrary encryptDecryptLibrary, string masterPassword)
        {
            _encryptDecryptLibrary = encryptDecryptLibrary;
            _masterPassword = masterPassword;

            // Names are decoded on the way out, so a stored "A&amp;B" becomes "A&B" on the User.
            CreateMap<Person, User>()
                .ForMember(t => t.UserId, a => a.MapFrom(b => b.GlobalID))
                .ForMember(t => t.FirstName, a => a.MapFrom(p => HttpUtility.HtmlDecode(p.FirstName)))
                .ForMember(t => t.LastName, a => a.MapFrom(p => HttpUtility.HtmlDecode(p.LastName)))
                .ForMember(t => t.MiddleName, a => a.MapFrom(p => HttpUtility.HtmlDecode(p.MI)))
                .ForMember(t => t.Password, a => a.MapFrom(p => _encryptDecryptLibrary.Decrypt("AES", p.Password, _masterPassword)));

            // Encoding reverses the decode above. The ignored members keep the target Person's own
            // values when mapping into an existing row, so its password, UserId and IsActive are
            // never overwritten from the User.
            CreateMap<User, Person>()
                .ForMember(t => t.Password, a => a.Ignore())
                .ForMember(t => t.GlobalID, a => a.MapFrom(p => p.UserId))
                .ForMember(t => t.FirstName, a => a.MapFrom(p => HttpUtility.HtmlEncode(p.FirstName)))
                .ForMember(t => t.LastName, a => a.MapFrom(p => HttpUtility.HtmlEncode(p.LastName)))
                .ForMember(t => t.MI, a => a.MapFrom(p => HttpUtility.HtmlEncode(p.MiddleName)))
                .ForMember(t => t.UserId, a => a.Ignore())
                .ForMember(t => t.IsActive, a => a.Ignore());
        }
    }
}
