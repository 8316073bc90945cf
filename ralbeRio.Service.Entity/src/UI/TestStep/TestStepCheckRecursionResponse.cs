using System.Runtime.Serialization;
using ServiceStack.ServiceHost;
using ralbeRio.Service.Entity.Common.Interfaces;
using ZALNETIA.Common.Constants;
using ZALNETIA.Common.Domain;
using ralbeRio.Service.Entity.Common;

namespace ralbeRio.Service.Entity.UI.TestStep
{
    /// <summary>
    /// One result per checked step. Seq ties the answer back to the position of the step in the
    /// request's Items, so clients must match on Seq rather than on the order of the results. When
    /// ErrorMessage is set it replaces the recursion verdict, and HasRecursion should not be read.
    /// </summary>
    [DataContract()]
    [Api]
    public class TestStepCheckRecursionResponse : IResponseDto
    {
        #region Fields

        /// <summary>
        /// The sequence number in the original array
        /// </summary>
        [DataMember(Name = "Seq")]
        public int Seq { get; set; }

        /// <summary>
        /// Test step contains recursion yes/no
        /// </summary>
        [DataMember(Name = "HasRecursion")]
        public bool HasRecursion { get; set; }

        /// <summary>
        /// Error message that should be displayed instead of recursion check result
        /// </summary>
        [DataMember(Name = "ErrorMessage")]
        public string ErrorMessage { get; set; }

        #endregion
    }
}
