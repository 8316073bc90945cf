/*
 * String constants naming shared form fields and session keys, so every caller uses the same
 * spelling.
 */
namespace zenriVia.Application
{
	public class CommonFieldsAndSessionKeys
	{
		// Methods
		public CommonFieldsAndSessionKeys()
		{
		}

		public const string Email = "Email";
		public const string EntityCode = "EntityCode";
		public const string FormName = "FormName";
		public const string NotesEntityCode = "NotesEntityCode";
		public const string ProjId = "ProjId";
	}
}
