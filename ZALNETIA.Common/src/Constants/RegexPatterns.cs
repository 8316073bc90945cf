/*
 * Regular expressions matching inline base64 images, brace-wrapped tags such as {Name}, and
 * attachment image links in HTML; their capture groups return the parts.
 */
namespace ZALNETIA.Common.Constants
{
    public static class RegexPatterns
    {
        public const string Base64Image = "<img[^>]*?src\\s*=\\\\*\\s*[\"']?data:(image\\/[a-zA-Z]+);base64,([^'\" >]+?)\\\\*['\"][^>]*?>";
        public const string SendEmailBodyTag = @"(\{([^}]+)\})";
        public const string LinkToAttachment = "<img[^>]*?src\\s*=\\\\*\\s*[\"']?\\/[\\w\\/]+\\/api\\/ui\\/projects\\/(\\d+)\\/(\\w+)\\/(\\d+)\\/files\\/(\\d+)\\/(image-[\\d-\\.\\w]+)\\?inline=true\\\\*['\"][^>]*?>";
    }
}
