/*
 * Body for POST on /ui/personalpreferences, which returns no content. DateFormat and TimeZone are
 * sent as plain strings, whereas the reply gives them as ComboboxItem values.
 */
using System.Runtime.Serialization;
using ralbeRio.Service.Entity.Common.Interfaces;
using ServiceStack.ServiceHost;

namespace ralbeRio.Service.Entity.UI.PersonalPreference
{
    [DataContract, Api(Description = "PersonalPreference service"),
     Route("/ui/personalpreferences", "POST")]
    public class PersonalPreferencePostRequest : IRequestDto, IReturnVoid
    {
        [DataMember(Name = "DateFormat")]
        public string DateFormat { get; set; }

        [DataMember(Name = "TimeZone")]
        public string TimeZone { get; set; }

        /// <summary>
        /// The five flags are nullable, so an omitted flag arrives as null and can be told apart
        /// from an explicit false.
        /// </summary>
        [DataMember(Name = "EditorPagingConfirmation")]
        public bool? EditorPagingConfirmation { get; set; }

        [DataMember(Name = "TestRunnerPagingConfirmation")]
        public bool? TestRunnerPagingConfirmation { get; set; }

        [DataMember(Name = "AutoCreateDefectOnFail")]
        public bool? AutoCreateDefectOnFail { get; set; }

        [DataMember(Name = "CompletedTestStepsAction")]
        public bool? CompletedTestStepsAction { get; set; }

        [DataMember(Name = "RememberLastSelectedLinkedItem")]
        public bool? RememberLastSelectedLinkedItem { get; set; }
    }
}
