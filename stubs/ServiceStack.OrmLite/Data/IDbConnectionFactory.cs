// Stands in for ServiceStack (not served): ServiceStack.Data.IDbConnectionFactory, the contract of OrmLiteConnectionFactory.
using System.Data;

namespace ServiceStack.Data
{
	public interface IDbConnectionFactory
	{
		IDbConnection OpenDbConnection();
		IDbConnection CreateDbConnection();
	}
}
