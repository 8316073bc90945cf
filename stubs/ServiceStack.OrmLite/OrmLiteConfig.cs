// Stands in for ServiceStack.OrmLite v3 (not served): global OrmLite settings.
using System.Data.Common;

namespace ServiceStack.OrmLite
{
	public static class OrmLiteConfig
	{
		/// <summary>Ambient transaction of the thread, if the program set one; commands that the code builds enlist in it.
		/// A DbTransaction: the generated procedure wrappers assign it to DbCommand.Transaction directly as well as by cast.</summary>
		[System.ThreadStatic]
		public static DbTransaction TSTransaction;

		private static IOrmLiteDialectProvider _dialectProvider;

		/// <summary>Dialect of the last connection factory made (SqlServerDialect.Provider when none was made yet).</summary>
		public static IOrmLiteDialectProvider DialectProvider
		{
			get { return _dialectProvider ?? (_dialectProvider = SqlServerDialect.Provider); }
			set { _dialectProvider = value; }
		}

		/// <summary>Timeout in seconds given to every command that an OrmLite connection creates (0: the provider's default).</summary>
		public static int CommandTimeout { get; set; } = 30;
	}
}
