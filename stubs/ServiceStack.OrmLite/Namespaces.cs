// Stands in for ServiceStack.OrmLite (not served): namespaces that the code imports but of which it uses no type
// (ZALNETIA.Core Repository/StoredProcedures/*.cs, DataRepositoryBase.cs); these keep the namespaces in existence.
namespace ServiceStack.OrmLite.Dapper
{
	internal static class DapperNamespace
	{
	}
}

namespace ServiceStack.OrmLite.Legacy
{
	internal static class LegacyNamespace
	{
	}
}

namespace ServiceStack.OrmLite.Support
{
	internal static class SupportNamespace
	{
	}
}

namespace ServiceStack.OrmLite.SqlServer.Converters
{
	internal static class SqlServerConvertersNamespace
	{
	}
}
