/*
 * Holds string constants: two tag prefixes, the seven PathItem operation property names, the
 * uppercase methods GET, DELETE, HEAD and OPTIONS, and the Swagger parameter locations other than
 * body.
 */
namespace Swagger2.Common
{
    public static class Constants
    {
        public const string TypeTagPrefix = "type:";
        public const string EntityCodeTagPrefix = "entitycode:";

        public static readonly string[] OperationNames = { "Get", "Post", "Put", "Delete", "Patch", "Head", "Options" };
        public static readonly string[] GetLikeMethods = { "GET", "DELETE", "HEAD", "OPTIONS" };
        public static readonly string[] NonBodyIns = { "path", "query", "header", "formData" };
    }
}
