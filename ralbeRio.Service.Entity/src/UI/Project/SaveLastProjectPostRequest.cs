/*
 * Posts the Id of the last selected project to /ui/projects/savelast, with no IReturn reply type
 * declared.
 */
using System.Runtime.Serialization;
using ServiceStack.ServiceHost;
using ralbeRio.Service.Entity.Common.Interfaces;

namespace ralbeRio.Service.Entity.UI.Project
{
    [DataContract]
    [Api]
    [Route("/ui/projects/savelast", "POST", Summary = "Saves last selected project")]
    public class SaveLastProjectPostRequest : IRequestPost
    {
        #region Properties

        [DataMember(Name = "ProjectId")]
        public int ProjectId { get; set; }
        #endregion
    }
}
