using System;
using System.Collections.Generic;
using System.Linq;

namespace ZALNETIA.Common.Constants
{
    /// <summary>
    /// Test automation agents (test runners). Automations store the agent's normal name; API routes
    /// may address an agent by a short form such as "JUnit" or "TestComplete".
    /// </summary>
    public static class TestAgents
    {
        private const string JUnitSelenium = "JUnit (Selenium)";
        private const string TestNGSelenium = "TestNG (Selenium)";
        private const string NUnitSelenium = "NUnit (Selenium)";
        private const string TestCompleteTestExecute = "TestComplete/TestExecute";
        private const string ReadyApiSoapUi = "ReadyAPI / SoapUI OS";

        private static readonly string[] NormalNames =
        {
            JUnitSelenium,
            TestNGSelenium,
            NUnitSelenium,
            TestCompleteTestExecute,
            ReadyApiSoapUi
        };

        // Short form (case-insensitive) -> normal name.
        private static readonly Dictionary<string, string> ShortNames =
            new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
            {
                { "JUnit", JUnitSelenium },
                { "TestNG", TestNGSelenium },
                { "NUnit", NUnitSelenium },
                { "TestComplete", TestCompleteTestExecute },
                { "TestExecute", TestCompleteTestExecute },
                { "ReadyAPI", ReadyApiSoapUi },
                { "SoapUI", ReadyApiSoapUi }
            };

        /// <summary>
        /// True only for a normal agent name, matched exactly (case included), so it can be used
        /// as a key of lookups by agent.
        /// </summary>
        public static bool IsValidAgent(string agent)
        {
            return agent != null && NormalNames.Contains(agent, StringComparer.Ordinal);
        }

        /// <summary>
        /// Converts a short form, or a normal name in other case, to the normal name, e.g. "junit"
        /// gives "JUnit (Selenium)". Anything else, null included, is returned unchanged.
        /// </summary>
        public static string ShortToNormal(string agent)
        {
            if (string.IsNullOrWhiteSpace(agent))
            {
                return agent;
            }

            var trimmed = agent.Trim();
            string normal;
            if (ShortNames.TryGetValue(trimmed, out normal))
            {
                return normal;
            }

            var match = NormalNames.FirstOrDefault(x => string.Equals(x, trimmed, StringComparison.OrdinalIgnoreCase));
            return match ?? agent;
        }
    }
}
