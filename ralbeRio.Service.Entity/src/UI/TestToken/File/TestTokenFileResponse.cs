/*
 * Response that describes a test's token file: its name and how many times the test repeats. The
 * token file info and file POST requests both declare it as their result.
 */
using ZALNETIA.Common.Domain;
using ralbeRio.Service.Entity.Common.Interfaces;
using ServiceStack.ServiceHost;
using System.Runtime.Serialization;
using System.ComponentModel;
using ZALNETIA.Common.Constants;

namespace ralbeRio.Service.Entity.UI.TestToken.File
{
    [DataContract()]
    [Api]
    public class TestTokenFileResponse:IResponseDto
    {
        [DataMember(Name="FileName")]
        [Description("The file name")]
        public string FileName { get; set; }

        /// <summary>
        /// Plain int, so it reads 0 if it is never set.
        /// </summary>
        [DataMember(Name = "IterationCount")]
        [Description("Number of repetitions of the test")]
        public int IterationCount { get; set; }
    }
}
