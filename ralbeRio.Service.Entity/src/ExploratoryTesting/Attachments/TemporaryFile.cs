/*
 * Pairs a temporary file name with a file name; the add-attachments request carries an array of
 * these pairs.
 */
using System.Runtime.Serialization;

namespace ralbeRio.Service.Entity.ExploratoryTesting.Attachments
{
    public class TemporaryFile
    {
        [DataMember(Name = "TemporaryFileName", IsRequired = true)]
        public string TemporaryFileName { get; set; }
        [DataMember(Name = "FileName", IsRequired = true)]
        public string FileName { get; set; }
    }
}
