/*
 * Converts HTML-formatted text fields of several response entities to plain text in place, using
 * the injected converter. The generic Convert<T> picks a type-specific overload by runtime type,
 * and each overload rewrites its fixed set of named fields. Most overloads then also rewrite the
 * numbered Custom1, Custom2, … properties through a delegate built by expression trees, so entity
 * types with different numbers of custom fields share one code path. Entities are mutated rather
 * than copied, so callers see the plain text on the object they passed.
 */
namespace ralbeRio.Service.Common
{
    using System;
    using System.Collections.Generic;
    using System.Linq.Expressions;
    using System.Reflection;

    using ZALNETIA.Common.Domain;
    using ZALNETIA.Core.Contracts.Business;

    using ralbeRio.Service.Contracts;
    using ralbeRio.Service.Entity.TestRunner.TestRun;
    using ralbeRio.Service.Entity.UI.Defect;
    using ralbeRio.Service.Entity.UI.Release;
    using ralbeRio.Service.Entity.UI.Requirement;
    using ralbeRio.Service.Entity.UI.Test;
    using ralbeRio.Service.Entity.UI.TestConfiguration;
    using ralbeRio.Service.Entity.UI.TestSet;

    public class HtmlConverterHelper : IHtmlConverterHelper
    {
        private readonly IHtmlToPlainTextConverter _converter;

        /// <summary>
        /// Upper bound of the CustomN scan; properties numbered above this are never converted even
        /// if they exist.
        /// </summary>
        private const int MaxCustomFieldsCount = 90;


        public HtmlConverterHelper(IHtmlToPlainTextConverter converter)
        {
            this._converter = converter;
        }

        /// <summary>
        /// Tests the runtime type in order and the first match wins. A null entity or a type not
        /// listed falls through every check and is left untouched. Each call passes a statically
        /// typed argument, so overload resolution prefers the non-generic overload over this
        /// generic one and no recursion occurs.
        /// </summary>
        public void Convert<T>(T entity)
        {
            if (entity is DefectDataResponse)
            {
                Convert(entity as DefectDataResponse);
            }
            else if (entity is RequirementResponseSingle)
            {
                Convert(entity as RequirementResponseSingle);
            }
            else if (entity is TestResponseSingle)
            {
                Convert(entity as TestResponseSingle);
            }
            else if (entity is TestRunResponse)
            {
                Convert(entity as TestRunResponse);
            }
            else if (entity is TestStep)
            {
                Convert(entity as TestStep);
            }
            else if (entity is TestConfigurationResponseSingle)
            {
                Convert(entity as TestConfigurationResponseSingle);
            }
            else if (entity is TestSetResponseSingle)
            {
                Convert(entity as TestSetResponseSingle);
            }
            else if (entity is ReleaseResponseSingle)
            {
                Convert(entity as ReleaseResponseSingle);
            }
        }


        public void Convert(DefectDataResponse entity)
        {
            entity.Description = this._converter.HtmlToPlainText(entity.Description);
            entity.NotesDescription = this._converter.HtmlToPlainText(entity.NotesDescription);
            entity.ActualResults = this._converter.HtmlToPlainText(entity.ActualResults);
            entity.ExpectedResults = this._converter.HtmlToPlainText(entity.ExpectedResults);
            entity.Resolution = this._converter.HtmlToPlainText(entity.Resolution);
            entity.StepsToRepro = this._converter.HtmlToPlainText(entity.StepsToRepro);
            // Custom fields are handled after the named fields; the delegate is rebuilt for each
            // call, not cached.
            GetCustomFieldsHTMLConverter<DefectDataResponse>().Invoke(entity, this._converter);

        }

        public void Convert(RequirementResponseSingle entity)
        {
            entity.Description = this._converter.HtmlToPlainText(entity.Description);
            entity.NotesDescription = this._converter.HtmlToPlainText(entity.NotesDescription);
            entity.Comments = this._converter.HtmlToPlainText(entity.Comments);
            GetCustomFieldsHTMLConverter<RequirementResponseSingle>().Invoke(entity, this._converter);
        }

        public void Convert(TestResponseSingle entity)
        {
            entity.Description = this._converter.HtmlToPlainText(entity.Description);
            GetCustomFieldsHTMLConverter<TestResponseSingle>().Invoke(entity, this._converter);
        }

        /// <summary>
        /// TestStep and TestRunResponse have only named fields converted; their custom properties,
        /// if any, are not scanned.
        /// </summary>
        public void Convert(TestStep entity)
        {
            entity.ExpectedResult = this._converter.HtmlToPlainText(entity.ExpectedResult);
            entity.ScriptName = this._converter.HtmlToPlainText(entity.ScriptName);
            entity.Step = this._converter.HtmlToPlainText(entity.Step);
            entity.Steps = this._converter.HtmlToPlainText(entity.Steps);
        }

        public void Convert(TestRunResponse entity)
        {
            entity.ConfigurationName = this._converter.HtmlToPlainText(entity.ConfigurationName);
            entity.ReleaseName = this._converter.HtmlToPlainText(entity.ReleaseName);
            entity.StatusCode = this._converter.HtmlToPlainText(entity.StatusCode);
            entity.TestSetName = this._converter.HtmlToPlainText(entity.TestSetName);
        }


        public void Convert(TestConfigurationResponseSingle entity)
        {
            entity.Description = this._converter.HtmlToPlainText(entity.Description);
            entity.NotesDescription = this._converter.HtmlToPlainText(entity.NotesDescription);

            GetCustomFieldsHTMLConverter<TestConfigurationResponseSingle>().Invoke(entity, this._converter);
        }

        public void Convert(TestSetResponseSingle entity)
        {
            entity.Description = this._converter.HtmlToPlainText(entity.Description);
            entity.NotesDescription = this._converter.HtmlToPlainText(entity.NotesDescription);

            GetCustomFieldsHTMLConverter<TestSetResponseSingle>().Invoke(entity, this._converter);
        }

        public void Convert(ReleaseResponseSingle entity)
        {
            entity.Description = this._converter.HtmlToPlainText(entity.Description);
            entity.NotesDescription = this._converter.HtmlToPlainText(entity.NotesDescription);

            GetCustomFieldsHTMLConverter<ReleaseResponseSingle>().Invoke(entity, this._converter);
        }

        /// <summary>
        /// Generate and compile expression like 
        /// (entity, converter) => 
        /// {
        ///     entity.Custom1 = converter.HtmlToPlainText(entity.Custom1);
        ///     entity.Custom2 = converter.HtmlToPlainText(entity.Custom2);
        /// }
        /// </summary>
        /// <typeparam name="T">type of entity</typeparam>
        /// <returns>Action</returns>
        private static Action<T, IHtmlToPlainTextConverter> GetCustomFieldsHTMLConverter<T>()
        {
            // Collects one assignment per CustomN property; together they become the body of the
            // lambda.
            List<Expression> expressions = new List<Expression>();
            ParameterExpression entity = Expression.Parameter((typeof(T)), "entity");
            ParameterExpression converter = Expression.Parameter((typeof(IHtmlToPlainTextConverter)), "converter");

            // Probes Custom1, Custom2, … by name and stops at the first gap. For example, if a
            // type has Custom1 to Custom5 and Custom7 but no Custom6, the loop adds five
            // assignments and Custom7 stays as HTML.
            for (int i = 1; i <= MaxCustomFieldsCount; i++)
            {
                PropertyInfo customProp = typeof(T).GetProperty(string.Format("Custom{0}", i));
                if (customProp == null)
                {
                    break;
                }

                // Each property must be readable, writable and of a type HtmlToPlainText accepts;
                // otherwise Expression.Call or Expression.Assign throws ArgumentException while
                // the tree is built.
                var prop = Expression.Property(entity, customProp);
                var block = Expression.Call(
                    converter, typeof(IHtmlToPlainTextConverter).GetMethod("HtmlToPlainText"), prop);
                var assignment = Expression.Assign(prop, block);
                expressions.Add(assignment);
            }

            // Expression.Block rejects an empty list, so a type with no Custom1 gets a no-op body
            // and the delegate still compiles.
            if (expressions.Count == 0)
            {
                expressions.Add(Expression.Empty());
            }

            // Compiling turns the tree into a delegate taking the entity and converter as
            // parameters, so the same instance converter is used for named and custom fields.
            return Expression.Lambda<Action<T, IHtmlToPlainTextConverter>>(Expression.Block(expressions), entity, converter).Compile();
        }
    }
}
