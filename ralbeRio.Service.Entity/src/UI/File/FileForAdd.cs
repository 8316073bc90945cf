using System.ComponentModel;
using System.Runtime.Serialization;

namespace ralbeRio.Service.Entity.UI.File
{
    /// <summary>
    /// One attachment of a bulk-add request. Its content was uploaded before as a temporary file
    /// (see the temporaryfiles route, or the copied files of a defect), whose name is passed here;
    /// for a link there is no content and FileName holds the address.
    /// </summary>
    [DataContract]
    public class FileForAdd
    {
        [DataMember(Name = "TemporaryFileName")]
        [Description("The temporary file name")]
        public string TemporaryFileName { get; set; }

        [DataMember(Name = "FileName")]
        [Description("The file name")]
        public string FileName { get; set; }

        [DataMember(Name = "Title")]
        [Description("The user-friendly name (title) of the attachment")]
        public string Title { get; set; }

        [DataMember(Name = "Comments")]
        [Description("Comments for the attachment")]
        public string Comments { get; set; }

        /// <summary>
        /// The attachment type code, such as File or Link.
        /// </summary>
        [DataMember(Name = "FileType")]
        [Description("The file type")]
        public string FileType { get; set; }
    }
}
