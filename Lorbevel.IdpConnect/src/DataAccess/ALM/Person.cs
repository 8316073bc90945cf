/*
 * Maps a row of the Persons table for ServiceStack, keyed by UserId. The active flag is stored as
 * a one-character Y/N string through IsActive. Code works with the bool Active, which the ORM
 * ignores, so only one column carries the value.
 */
using System.Runtime.InteropServices;
using ServiceStack.DataAnnotations;

namespace Lorbevel.IdpConnect.DataAccess.ALM
{
    [ComVisible(false)]
    [AliasAttribute("Persons")]
    public class Person
    {
        [ServiceStack.DataAnnotations.PrimaryKey]
        public int UserId { get; set; }
        [System.ComponentModel.DataAnnotations.StringLength(510)]
        public string Password { get; set; }
        [System.ComponentModel.DataAnnotations.StringLength(25)]
        public string MI { get; set; }
        [System.ComponentModel.DataAnnotations.StringLength(25)]
        public string HomePhone { get; set; }
        [System.ComponentModel.DataAnnotations.StringLength(25)]
        public string WorkPhone { get; set; }
        [System.ComponentModel.DataAnnotations.StringLength(25)]
        public string CellPhone { get; set; }
        [System.ComponentModel.DataAnnotations.StringLength(25)]
        public string Fax { get; set; }
        [System.ComponentModel.DataAnnotations.StringLength(1)]
        public string IsActive
        {
            // IsActive reads and writes Active, so the two never disagree. True reads as "Y", and
            // only an exact "Y" sets true, so "y", "N", null or any other text all give false.
            get { return Active ? "Y" : "N"; }
            set { Active = "Y" == value; }
        }
        [ServiceStack.DataAnnotations.Ignore]
        public bool Active { get; set; }
        [System.ComponentModel.DataAnnotations.StringLength(25)]
        public string FirstName { get; set; }
        [System.ComponentModel.DataAnnotations.StringLength(25)]
        public string LastName { get; set; }
        [System.ComponentModel.DataAnnotations.StringLength(255)]
        public string Email { get; set; }
        [System.ComponentModel.DataAnnotations.StringLength(64)]
        public string GlobalID { get; set; }
    }
}
