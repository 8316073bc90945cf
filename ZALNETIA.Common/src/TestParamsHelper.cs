/*
 * Handles test parameters written as %Name% inside text. ReplaceRunResultParams fills defined
 * placeholders with run values or defaults, NameIsCorrect validates a name against
 * TestParameterNameRegExp, StringHasParams detects placeholder-like text, and GetTestSetParams
 * selects the set-level parameters that apply to one test.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using ZALNETIA.Common.Domain;
using ZALNETIA.Common.Domain.TestParams;

namespace ZALNETIA.Common
{
    public class TestParamsHelper
    {
        private const string ParameterStartToken = "%";
        private const string ParameterEndToken = "%";
        public const string TestParameterNameRegExp = @"^[a-zA-Z0-9_]+$";

        public static string ReplaceRunResultParams(string input, List<TestParameterValue> parameters, List<TestParameterDefinition> parametersDefinition)
        {
            if (string.IsNullOrWhiteSpace(input))
            {
                return input;
            }

            // Names of word characters between percent signs are matched; a name with no
            // definition stays in the text even if a value was supplied.
            var match = new Regex($@"{ParameterStartToken}(\w+){ParameterEndToken}", RegexOptions.IgnoreCase);
            
            foreach (Match m in match.Matches(input))
            {
                var wholeMatch = m.Groups[0].Value;
                var paramName = m.Groups[1].Value;

                var paramDef = parametersDefinition?.FirstOrDefault(x => string.Equals(x.Name, paramName, StringComparison.CurrentCultureIgnoreCase));
                if (paramDef != null)
                {
                    var value = parameters?.FirstOrDefault(x => string.Equals(x.Name, paramName, StringComparison.CurrentCultureIgnoreCase))?.Value;
                    // A blank value falls back to DefaultValue, and every copy of the placeholder
                    // is swapped: "Login %User% then %User%" with default "admin" gives "Login
                    // admin then admin".
                    input = !string.IsNullOrWhiteSpace(value) ? input.Replace(wholeMatch, value) : input.Replace(wholeMatch, paramDef.DefaultValue);
                }
            }

            return input;
        }

        public static bool NameIsCorrect(string name)
        {
            if (string.IsNullOrWhiteSpace(name))
            {
                return false;
            }

            if (!Regex.IsMatch(name, TestParameterNameRegExp))
            {
                return false;
            }

            return true;
        }

        public static bool StringHasParams(string input)
        {
            // Requires a letter or digit right after a "%", at least one more character, then a
            // later "%"; null gives false.
            if (input != null && Regex.IsMatch(input, $"{ParameterStartToken}[a-zA-Z0-9].+{ParameterEndToken}", RegexOptions.IgnoreCase))
            {
                return true;
            }

            return false;
        }

        public static List<TestParameterDefinition> GetTestSetParams(TestSet testSet, List<TestSetItem> setItems, List<Test> setTests, int testId)
        {
            var testSetItem = setItems.FirstOrDefault(x => x.TestId == testId);
            var paramsUsed = new List<TestParameterDefinition>();
            if (testSet.TestSetParams != null && testSet.TestSetParams.Any())
            {
                foreach (var setParam in testSet.TestSetParams)
                {
                    // A set parameter is kept when the test declares one of the same name ignoring
                    // case, or else when the test's set item has an entry equal to "%Name%"; each
                    // is added at most once, in set order.
                    if (setTests.Any(x => x.Id == testId && x.TestParams?.Any(tp => string.Equals(tp.Name, setParam.Name, StringComparison.CurrentCultureIgnoreCase)) == true))
                    {
                        paramsUsed.Add(setParam);
                    }
                    else if (testSetItem?.TestSetItemParams?.ContainsValue($"%{setParam.Name}%") == true)
                    {
                        paramsUsed.Add(setParam);
                    }
                }
            }

            return paramsUsed;
        }
    }
}
