/*
 * Declares the conversion of HTML fields in service response entities. Every method returns void,
 * so a conversion can only take effect through changes to the entity passed in.
 */
namespace ralbeRio.Service.Contracts
{
    using ZALNETIA.Common.Domain;

    using ralbeRio.Service.Entity.TestRunner.TestRun;
    using ralbeRio.Service.Entity.UI.Defect;
    using ralbeRio.Service.Entity.UI.Release;
    using ralbeRio.Service.Entity.UI.Requirement;
    using ralbeRio.Service.Entity.UI.Test;
    using ralbeRio.Service.Entity.UI.TestConfiguration;
    using ralbeRio.Service.Entity.UI.TestSet;

    /// <summary>
    /// Turns the HTML (rich text) fields of responses into plain text; implemented by
    /// ralbeRio.Service.Common.HtmlConverterHelper.
    /// </summary>
    public interface IHtmlConverterHelper
    {
        /// <summary>
        /// This is the generic fallback, with no constraint on T. When the argument's static type
        /// exactly matches one of the overloads below, C# overload resolution picks that
        /// non-generic overload instead.
        /// </summary>
        void Convert<T>(T entity);

        void Convert(DefectDataResponse entity);

        void Convert(RequirementResponseSingle entity);

        void Convert(TestResponseSingle entity);

        void Convert(TestStep entity);

        void Convert(TestRunResponse entity);

        void Convert(TestConfigurationResponseSingle entity);

        void Convert(TestSetResponseSingle entity);

        void Convert(ReleaseResponseSingle entity);
    }
}
