/*
 * Token reply: the access token, its type, an integer lifetime and the scope.
 */
namespace BatchJobs.UsageStatisticsToMarketo.Interfaces.ResponseDTO
{
    public class TokenResponse
    {
        public string AccessToken { get; set; }
        public string TokenType { get; set; }
        public int ExpiresIn { get; set; }
        public string Scope { get; set; }
    }
}
