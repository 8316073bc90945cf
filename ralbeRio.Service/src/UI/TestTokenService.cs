/*
 * Lets a test's tokens be managed either as name/value records through web requests or as a CSV
 * file where each column is a token and each row after the header is one iteration. Web reads,
 * writes and file downloads decode names and values with _unicodeHelper. Stored records are
 * encoded on the way in, through _unicodeConverter for web patches and _unicodeHelper for file
 * uploads. Patch, web delete and file upload all start by removing every token of the test, so
 * each call replaces the whole set. A file upload also saves the file title and iteration count on
 * the test, and a later info request or download reads them back.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Text;
using ZALNETIA.Common;
using ZALNETIA.Common.Domain;
using ZALNETIA.Core.Contracts.Business;
using ralbeRio.Service.Contracts;
using ZALNETIA.Core.Contracts.Caching;
using ZALNETIA.Core.Contracts.Manager;
using ZALNETIA.Common.Constants;
using ServiceStack.Common.Web;
using Microsoft.VisualBasic.FileIO;

using ralbeRio.Service.Entity.Common;
using ralbeRio.Service.Entity.UI.TestToken;
using ralbeRio.Service.Entity.UI.TestToken.File;

namespace ralbeRio.Service.UI
{
    public class TestTokenService : SecureRequestServiceBase
    {
        private readonly IDtoMapper _mapper;
        private readonly IUnicodeHelper _unicodeHelper;
        private readonly ITestTokenManager _testTokenManager;
        private readonly ITestManager _testManager;
        private readonly IUnicodeConverter _unicodeConverter;
        private readonly IAttachmentManager _attachmentManager;
        private readonly ZALNETIA.Common.Contracts.ILorbevelRequestContext _requestContext;

        /// <summary>
        /// Caps the number of parsed lines, and the header row counts towards it, so a file holds
        /// at most 199 iterations.
        /// </summary>
        private const int MaxLinesInTokensFile = 200;
        /// <summary>
        /// Despite the name, GetTokensFromFile checks this against each parsed field, not the whole
        /// line.
        /// </summary>
        private const int MaxLineLengthInTokensFile = 100000;

        public TestTokenService(ISecurityByRequestProvider securityByRequestProvider, ZALNETIA.Common.Contracts.ILorbevelRequestContext requestContext, INotificationSendContext notificationSendContext, IDtoMapper mapper, ITestManager testManager, IUnicodeHelper unicodeHelper, ITestTokenManager testTokenManager, IUnicodeConverter unicodeConverter, IAttachmentManager attachmentManager, IQacServiceCache qacServiceCache, ICachingContext cachingContext)
            : base(securityByRequestProvider, requestContext, notificationSendContext, qacServiceCache, cachingContext)
        {
            _mapper = mapper;
            _unicodeHelper = unicodeHelper;
            _testTokenManager = testTokenManager;
            _testManager = testManager;
            _unicodeConverter = unicodeConverter;
            _attachmentManager = attachmentManager;
            _requestContext = requestContext;
        }
        // Begin: Web Token Methods
        public CollectionResponseBase<TestTokenResponseSingle> Get(TestTokenGetAllByTestIdRequest request)
        {
            // Tokens are built only from the test's comma-separated TestTokens string, so each
            // result carries a name and the test id but no value.
            return ExecuteRequest(request, delegate (TestTokenGetAllByTestIdRequest r)
            {
                var test = _testManager.Get(r.Id);
                var testId = test.Id;
                var tokensList = new List<TestToken>();

                // A null TestTokens string yields an empty list. A string like "a,b" yields two
                // tokens, named "a" and "b".
                var tokenArray = test.TestTokens == null ? (string[])null : test.TestTokens.Split(',');
                if (tokenArray != null && tokenArray.Length > 0)
                {
                    foreach (var token in tokenArray)
                    {
                        tokensList.Add(new TestToken { TokenName = token, TestId = testId });
                    }
                }

                // The total count passed to the mapper is the full list size, since no paging is
                // applied here.
                CollectionResponseBase<TestTokenResponseSingle> results = _mapper.MapToResponse<TestTokenResponseSingle,
                    TestToken>(tokensList, null, tokensList.Count());

                if (results.Results != null)
                {
                    foreach (var item in results.Results)
                    {
                        _unicodeHelper.Decode(item);
                    }
                }

                return results;
            });
        }

        public TestTokenResponseSingle Post(TestTokenPostRequest request)
        {
            return ExecuteRequest(request, delegate (TestTokenPostRequest r)
            {
                var test = _testManager.Get(r.Id);

                var dtoRequest = _mapper.MapFromRequest<TestToken, TestTokenPostRequest>(r);
                // The token is added without clearing the test's existing tokens, unlike Patch and
                // the file upload.
                var data = _testTokenManager.Add(dtoRequest);

                TestTokenResponseSingle results = _mapper.MapToResponse<TestTokenResponseSingle, TestToken>(data);
                _unicodeHelper.Decode(results);

                return results;
            });
        }

        public CollectionResponseBase<TestTokenResponseSingle> Patch(TestTokenPatchRequest request)
        {
            return ExecuteRequest(request, delegate (TestTokenPatchRequest r)
            {
                var test = _testManager.Get(r.Id);
                var testId = test.Id;

                // Existing tokens are removed before the loop, so the request's list becomes the
                // test's complete token set. An empty list leaves the test with no tokens.
                _testTokenManager.RemoveTokensByTestId(testId);

                var tokensList = new List<TestToken>();
                foreach (var token in r.Tokens)
                {
                    // Each incoming token object is encoded, and its encoded name and value are
                    // then copied into the new record.
                    _unicodeConverter.Encode(token);

                    var testToken = new TestToken
                    {
                        TestId = testId,
                        TokenName = token.TokenName,
                        TokenValue = token.TokenValue
                    };

                    // The record the manager returns is the one collected for the response, not
                    // the object built above.
                    var addedToken = _testTokenManager.Add(testToken);

                    tokensList.Add(addedToken);
                }

                CollectionResponseBase<TestTokenResponseSingle> results = _mapper.MapToResponse<TestTokenResponseSingle, TestToken>(tokensList, null, tokensList.Count);
                if (results.Results != null)
                {
                    foreach (var item in results.Results)
                    {
                        _unicodeHelper.Decode(item);
                    }
                }

                return results;
            });
        }

        public void Delete(TestTokenDeleteRequest request)
        {
            ExecuteRequest(request, delegate (TestTokenDeleteRequest r)
            {
                var test = _testManager.Get(r.Id);
                var testId = test.Id;

                // Tokens added from a CSV file are removed too, but the file title and iteration
                // count kept on the test are left as they were.
                _testTokenManager.RemoveTokensByTestId(testId);


            });

        }
        // End: Web Token Methods

        // file token methods
        public TestTokenFileResponse Post(TestTokenFilePostRequest request)
        {
            return ExecuteRequest(request, delegate (TestTokenFilePostRequest r)
            {
                var fileExtension = Path.GetExtension(r.FileName);

                // The comparison is exact and case-sensitive, so a name ending in ".CSV" or a name
                // with no extension is rejected.
                if (fileExtension != ".csv")
                {
                    throw new ArgumentException("A file containing tokens must have the CSV extension.");
                }

                // The file must already have been uploaded as a temporary attachment. Only its
                // temporary name arrives with this request.
                var temporaryFileContent = _attachmentManager.GetTempFile(r.TemporaryFileName);
                if (temporaryFileContent == null || temporaryFileContent.Length == 0)
                {
                    throw new ArgumentException("Your file is empty or cannot be found. Please specify a valid file.");
                }

                var tokensFromFile = GetTokensFromFile(temporaryFileContent);

                var iterationCount = 0;
                if (tokensFromFile.Any())
                {
                    // Every column holds the same number of values, since GetTokensFromFile
                    // enforces this. The first column's count is therefore the number of data
                    // rows. A header-only file gives zero.
                    iterationCount = tokensFromFile[0].Item2.Count; // this represents the iterations
                }

                // Parsing finishes before anything is removed, so a malformed file throws and
                // leaves the existing tokens untouched.
                _testTokenManager.RemoveTokensByTestId(r.Id);
                AddTokensToDatabase(tokensFromFile, r.Id);
                // The uploaded file name, not the temporary name, is stored as the test's token
                // file title.
                UpdateTokenInfoForTest(r.Id, r.FileName, iterationCount);

                return new TestTokenFileResponse { FileName = r.FileName, IterationCount = iterationCount };
            });
        }

        public TestTokenFileResponse Get(TestTokenFileInfoGetRequest request)
        {
            return ExecuteRequest(request, delegate (TestTokenFileInfoGetRequest r)
            {
                var test = _testManager.Get(r.Id);
                if (test != null)
                {
                    // The title is stored encoded by UpdateTokenInfoForTest, so it is decoded here
                    // before being returned.
                    return new TestTokenFileResponse
                    {
                        FileName = _unicodeHelper.Decode(test.TokenFileTitle),
                        IterationCount = test.IterationCnt
                    };
                }
                else
                {
                    return new TestTokenFileResponse
                    {
                        FileName = string.Empty,
                        IterationCount = 0
                    };
                }
            });
        }

        public object Get(TestTokenFileDownloadRequest request)
        {
            // Stays null when the test has no tokens, because the delegate returns before
            // assigning it.
            object results = null;

            ExecuteRequest(request, delegate (TestTokenFileDownloadRequest r)
            {
                var tokens = _testTokenManager.GetCollection(x => x.TestId == r.Id);

                if (!tokens.Any())
                {
                    return;
                }

                // Records are grouped by decoded name into one column per token, with the values
                // kept in stored order. Because AddTokensToDatabase inserts one column at a time,
                // that order matches the file's original rows.
                var dictionaryList = tokens.GroupBy(x => _unicodeHelper.Decode(x.TokenName),
                                      x => _unicodeHelper.Decode(x.TokenValue),
                                      (key, g) => new { TokenName = key, TokenValues = g.ToList() });

                HttpResult result = null;
                var fileResult = new StringBuilder();

                // write captions, aka token names
                var tokenNames = from x in dictionaryList.Select(x => x.TokenName) select x;
                var isFirstColumn = true;
                foreach (var tokenName in tokenNames)
                {
                    if (!isFirstColumn)
                    {
                        fileResult.Append(",");
                    }

                    fileResult.Append(tokenName);
                    isFirstColumn = false;
                }
                fileResult.Append(Environment.NewLine);

                // write variable values
                var tokenValues = dictionaryList.Select(x => x.TokenValues).ToList();

                if (tokenValues.Any())
                {
                    // The row count comes from the first column. Each column is indexed up to it,
                    // which relies on all columns having equal length, as a file upload leaves
                    // them.
                    var valuesCount = tokenValues[0].Count;
                    var columnsCount = tokenValues.Count;
                    for (int i = 0; i < valuesCount; i++)
                    {
                        isFirstColumn = true;
                        for (int j = 0; j < columnsCount; j++)
                        {
                            if (!isFirstColumn)
                            {
                                fileResult.Append(",");
                            }

                            // wrap in quotes if this contains commas
                            if (tokenValues[j][i].Contains(','))
                            {
                                fileResult.Append("\"");
                                fileResult.Append(tokenValues[j][i]);
                                fileResult.Append("\"");
                            }
                            else
                            {
                                fileResult.Append(tokenValues[j][i]);
                            }

                            isFirstColumn = false;
                        }

                        fileResult.Append(Environment.NewLine);
                    }
                }

                result = new HttpResult(new MemoryStream(Encoding.UTF8.GetBytes(fileResult.ToString())), "text/csv");
                // Uses the filename* form with UTF-8 percent-encoding, so non-ASCII titles survive
                // in the header.
                result.Options.Add("Content-Disposition", string.Format("attachment; filename*=UTF-8''{0}", Uri.EscapeDataString(GetTokenFileName(r.Id))));

                results = result;
            });

            return results;
        }

        /// <summary>
        /// Turns the CSV into one tuple per header column, holding the trimmed caption and the list
        /// of that column's values in row order.
        /// </summary>
        private List<Tuple<string, List<string>>> GetTokensFromFile(Stream temporaryFileContent)
        {
            var tokensFromFile = new List<Tuple<string, List<string>>>();
            var tokenCount = 0;
            var lineCounter = 0;

            using (TextFieldParser parser = new TextFieldParser(temporaryFileContent))
            {
                parser.TextFieldType = FieldType.Delimited;
                parser.SetDelimiters(",");
                while (!parser.EndOfData)
                {
                    // The counter is incremented before the check, so the 201st line throws,
                    // whether it is header or data.
                    if (++lineCounter > MaxLinesInTokensFile)
                    {
                        throw new Exception($"Unable to process the token file. The maximum number of lines allowed per file is: {MaxLinesInTokensFile}.");
                    }

                    // A null from ReadFields becomes an empty array. If that happens on the first
                    // line, nothing is added, and the next line is then treated as the header.
                    string[] fields = parser.ReadFields() ?? new string[] { };

                    if (fields.Any(x => x.Length > MaxLineLengthInTokensFile))
                    {
                        throw new Exception($"Unable to process the token file. Line {lineCounter} has exceeded the maximum length of {MaxLineLengthInTokensFile} characters per line.");
                    }

                    // The first line that yields fields becomes the header. Quote and space
                    // characters are trimmed from both ends of each caption.
                    if (tokensFromFile.Count == 0)
                    {
                        tokensFromFile.AddRange(fields.Select(item => new Tuple<string, List<string>>(item.Trim(new char[] { '"', ' ' }), new List<string>())));
                        tokenCount = tokensFromFile.Count;
                    }
                    else
                    {
                        // Every data row must have exactly as many fields as the header. For a
                        // header "a,b", a row "1" or "1,2,3" throws.
                        if (fields.Length != tokenCount)
                        {
                            throw new ArgumentException("The number of tokens and the number of token captions are not the same.");
                        }

                        for (var i = 0; i < tokenCount; i++)
                        {
                            // Worked example: a header "a,b" followed by rows "1,2" and "3,4"
                            // produces ("a", ["1","3"]) and ("b", ["2","4"]).
                            tokensFromFile[i].Item2.Add(fields[i].Trim(new char[] { '"', ' ' }));
                        }
                    }
                }
            }
            return tokensFromFile;
        }

        private void AddTokensToDatabase(List<Tuple<string, List<string>>> tokensFromFile, int testId)
        {
            // One record is inserted per value. The caption is repeated in every record of its
            // column, and columns are written one after another. The download's grouping depends
            // on this to rebuild rows.
            foreach (var token in tokensFromFile)
            {
                foreach (var tokenValue in token.Item2)
                {
                    var newToken = new TestToken()
                    {
                        TestId = testId,
                        TokenName = _unicodeHelper.Encode(token.Item1),
                        TokenValue = _unicodeHelper.Encode(tokenValue)
                    };

                    _testTokenManager.Add(newToken);
                }
            }
        }

        private void UpdateTokenInfoForTest(int testId, string tokenFileTitle, int iterationCount)
        {
            // We are saving Test so we must set EntityCode to Test
            _requestContext.EntityCode = EntityCode.Test;

            // The test is loaded again here rather than passed in, because the file upload handler
            // works only from the request id.
            var test = _testManager.Get(testId);

            // The title is stored encoded, and the info request decodes it on the way out.
            test.TokenFileTitle = _unicodeHelper.Encode(tokenFileTitle);
            test.IterationCnt = iterationCount;

            _testManager.Update(test);

            // The code is set to TestExecution after the update, not restored to whatever value it
            // held before.
            _requestContext.EntityCode = EntityCode.TestExecution;
        }

        private string GetTokenFileName(int testId)
        {
            // Picks the download's file name: the stored title when one exists, otherwise a fixed
            // default.
            var test = _testManager.Get(testId);

            if (test == null || string.IsNullOrWhiteSpace(test.TokenFileTitle))
            {
                // Used when the test is missing or no file title has been stored, for example when
                // tokens were only set through the web methods.
                return "TestTokens.csv";
            }

            return test.TokenFileTitle;
        }
    }
}
