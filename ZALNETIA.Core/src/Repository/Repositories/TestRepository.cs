/*
 * Loads tests with their steps and keeps each test's token list in line with the placeholders
 * written in its steps. GetCollectionWithSteps reads the tests, then SetTestStep fetches every
 * matching step in one query and gives each test its own steps sorted by Seq. UpdateIsTokenized
 * fetches the steps of the given tests and GetTestTokens scans their Step and ExpectedResult text
 * for tokens of the form [?Name]. UpdateTest then writes the comma-joined names and an IsTokenized
 * flag back through the base Update. The other public methods each run one write stored procedure
 * on their own connection.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Linq.Expressions;
using System.Text;
using System.Text.RegularExpressions;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain;
using ZALNETIA.Core.Contracts.Caching;
using ZALNETIA.Core.Contracts.Repository;
using ZALNETIA.Core.Repository.Entity.DbModels;
using ZALNETIA.Core.Repository.StoredProcedures;

namespace ZALNETIA.Core.Repository.Repositories
{
    public class TestRepository : DataRepositoryBaseWithMapping<Test, ViewTest, TableTest, int>, ITestRepository
    {
        private readonly IConnectionProvider _connectionProvider;
        private readonly ITestStepRepository _testStepRepository;

        public TestRepository(
            IConnectionProvider connectionProvider,
            IDomainMapper mapper,
            IQacRepositoryCache zalnetiaRepositoryCache,
            ITestStepRepository testStepRepository) : base(connectionProvider, mapper, zalnetiaRepositoryCache)
        {
            _connectionProvider = connectionProvider;
            _testStepRepository = testStepRepository;
        }

        /// <summary>
        /// Runs the version-creation procedure for the test, passing the acting user's id; nothing
        /// is read back.
        /// </summary>
        public void AddNewVersion(int testId, int updateUserId)
        {
            using (var conn = _connectionProvider.GetWriteConnection())
            {
                var spCmd = StoredProcedures.StoredProcedures.SpCreateTestVersion(conn, testId, updateUserId);
                var Exec = spCmd.DbCommand.ExecuteNonQuery();
            }
        }
        public void UpdateTestStats(int testId)
        {
            using (var conn = _connectionProvider.GetWriteConnection())
            {
                var spExec = StoredProcedures.StoredProcedures.SpUpdateTestStats(conn, testId);
                var Exec = spExec.DbCommand.ExecuteNonQuery();

            }
        }

        /// <summary>
        /// The ids arrive as one string and are passed to the procedure as-is, without any parsing
        /// here.
        /// </summary>
        public void UpdateTestStatsBulk(string testIds)
        {
            using (var conn = _connectionProvider.GetWriteConnection())
            {
                var spExec = StoredProcedures.StoredProcedures.SpUpdateTestStatsBulk(conn, testIds);
                var Exec = spExec.DbCommand.ExecuteNonQuery();
            }
        }


        /// <summary>
        /// The same readUncommitted choice governs both the test query and the step query, so the
        /// two reads use matching variants.
        /// </summary>
        public IEnumerable<Test> GetCollectionWithSteps(Expression<Func<Test, bool>> whereExpression, IPagingParams queryParams,
            IEnumerable<ISortingParams<Test>> sorting,
            IEnumerable<IFieldParam<Test>> selectFields, bool readUncommitted = false)
        {
            //To avoid dead lock, add option to pass readUncommitted = true;
            //First load tests, if readUncommitted is true; use nolock
            var tests = readUncommitted ? GetCollectionNoLock(whereExpression, queryParams, sorting, selectFields) :
                GetCollection(whereExpression, queryParams, sorting, selectFields);
            //foreach test, load and assign steps,only one query
            SetTestStep(tests, readUncommitted);
            return tests;
        }

        public void UpdateIsTokenized(int testId)
        {
            // Id 0 is treated as no test and skipped.
            if (testId == 0) return;
            UpdateIsTokenized(new List<int>() {testId});
        }

        public void UpdateIsTokenized(IEnumerable<int> testIds)
        {
            // An empty input returns before any query runs.
            if (!testIds.Any()) return;
            var testTokens = new List<Tuple<int, string>>();

            var arrayTestIds = testIds.ToArray();
            //each test, get steps, find all the matches
            var allSteps = _testStepRepository.GetCollection(x => arrayTestIds.Contains(x.TestId), null, null).ToList();
            // If none of the given tests has any step, the method stops here, so the stored
            // IsTokenized and TestTokens values of those tests are left unchanged.
            if (!allSteps.Any()) return;

            //Get tokens from steps
            foreach (var testId in testIds) testTokens.Add(new Tuple<int, string>(testId, GetTestTokens(testId, allSteps)));
            // Each input id gets one entry. That entry may hold an empty token string when its
            // test has no steps or no tokens, and UpdateTest turns this into IsTokenized false.
            UpdateTest(testTokens);
        }


        /// <summary>
        /// Turns a match such as "[?User]" into "User" by trimming leading brackets and question
        /// marks and trailing brackets.
        /// </summary>
        private string GetTokenValue(object token)
        {
            return token.ToString().TrimStart('[', '?').TrimEnd(']');
        }

        private void UpdateTest(List<Tuple<int, string>> testsAndTokens)
        {
            var testIds = testsAndTokens.Select(x => x.Item1).ToArray();
            var tests = GetCollection(x => testIds.Contains(x.Id), null, null);
            if (tests.Any())
            {
                foreach (var test in tests)
                {
                    // Every test here was selected by an id from testsAndTokens, so Find returns
                    // an entry; an empty string sets IsTokenized false.
                    var tokens = testsAndTokens.Find(x => x.Item1 == test.Id).Item2;
                    test.IsTokenized = tokens.Length > 0;
                    test.TestTokens = tokens;
                }
                // All changed tests are passed to the base Update in one call.
                Update(tests);
            }
        }

        private string GetTestTokens(int testId, List<TestStep> allSteps)
        {
            if (testId == 0) return string.Empty;
            //Loop steps, get the tokens

            StringBuilder tmpTokens = new StringBuilder();
            List<string> tmpTokensList = new List<string>();
            var thisTestStps = allSteps.FindAll(x => x.TestId == testId);
            if (!thisTestStps.Any()) return tmpTokens.ToString();
            // Matches "[?" followed by one or more word characters and "]". For example, Step "Log
            // in as [?User] with [?Pwd]" and ExpectedResult "Welcome [?User]" give "User,Pwd".
            Regex rgxToken = new Regex(@"\[\?(\w+)]");
            foreach (var step in thisTestStps)
            {


                if (!string.IsNullOrWhiteSpace(step.Step))
                {
                    MatchCollection stepMatches = rgxToken.Matches(step.Step);
                    if (stepMatches.Count > 0)
                    {
                        foreach (var t in stepMatches)
                        {
                            string tokenValue = GetTokenValue(t);
                            // tmpTokensList keeps each name once per test, in order of first
                            // appearance, with Step text scanned before ExpectedResult within each
                            // step; the comparison is case-sensitive.
                            if (!tmpTokensList.Contains(tokenValue))
                            {
                                if (tmpTokens.Length > 0) tmpTokens.Append(",");
                                tmpTokens.Append(tokenValue);
                                tmpTokensList.Add(tokenValue);
                            }
                        }
                    }
                }

                if (!string.IsNullOrWhiteSpace(step.ExpectedResult))
                {
                    MatchCollection erMatches = rgxToken.Matches(step.ExpectedResult);
                    if (erMatches.Count > 0)
                    {
                        foreach (var t in erMatches)
                        {
                            string tokenValue = GetTokenValue(t);
                            if (!tmpTokensList.Contains(tokenValue))
                            {
                                if (tmpTokens.Length > 0) tmpTokens.Append(",");
                                tmpTokens.Append(tokenValue);
                                tmpTokensList.Add(tokenValue);
                            }
                        }
                    }
                }

            }

            return tmpTokens.ToString();
        }

        private void SetTestStep(IEnumerable<Test> tests, bool readUncommitted)
        {
            var arrayTestIds = tests.Select(t => t.Id).ToArray();
            //Get all related steps, filter into each test
            Expression<Func<TestStep, bool>> whereSteps = s => arrayTestIds.Contains(s.TestId);
            var testSteps = readUncommitted ? _testStepRepository.GetCollectionNoLock(whereSteps, null, null) :
                _testStepRepository.GetCollection(whereSteps, null, null);

            foreach (var test in tests)
            {
                // Each test gets only its own steps, or an empty array when it has none, in which
                // case the sort by Seq is skipped.
                test.TestStep = testSteps.Where(s => s.TestId == test.Id).ToArray();
                if (test.TestStep.Any()) test.TestStep = test.TestStep.OrderBy(x => x.Seq).ToArray();
            }
        }
    }
}
