/*
 * Reply for GET on /ui/personalpreferences. DateFormat and TimeZone come back as ComboboxItem
 * objects, while the post request takes plain strings for them. The five flags use the same names
 * as in the post request but are non-nullable, so an unset flag reads as false.
 */
using System.Runtime.Serialization;
using ralbeRio.Service.Entity.Common;
using ralbeRio.Service.Entity.Common.Interfaces;
using ServiceStack.ServiceHost;

namespace ralbeRio.Service.Entity.UI.PersonalPreference
{
    [Api, DataContract]
    public class PersonalPreferenceResponse : IResponseDto
    {
        [DataMember(Name = "DateFormat")]
        public ComboboxItem DateFormat { get; set; }

        [DataMember(Name = "TimeZone")]
        public ComboboxItem TimeZone { get; set; }

        [DataMember(Name = "EditorPagingConfirmation")]
        public bool EditorPagingConfirmation { get; set; }

        [DataMember(Name = "TestRunnerPagingConfirmation")]
        public bool TestRunnerPagingConfirmation { get; set; }

        [DataMember(Name = "AutoCreateDefectOnFail")]
        public bool AutoCreateDefectOnFail { get; set; }

        [DataMember(Name = "CompletedTestStepsAction")]
        public bool CompletedTestStepsAction { get; set; }

        [DataMember(Name = "RememberLastSelectedLinkedItem")]
        public bool RememberLastSelectedLinkedItem { get; set; }
    }
}
