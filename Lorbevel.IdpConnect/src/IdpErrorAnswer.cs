using System.Runtime.InteropServices;

namespace Lorbevel.IdpConnect
{
	/// <summary>
	/// Encapsulates data about an IdpClient error.
	/// </summary>
	[ClassInterface(ClassInterfaceType.AutoDual)]
	public class IdpErrorAnswer
	{
		/// <summary>
		/// Immutable error details, exposed to COM through an auto-dual class interface.
		/// </summary>
		private readonly string _error;
		private readonly string _description;
		private readonly string _errorUri;
		private readonly string _state;

		/// <summary>
		/// IdpErrorAnswer constructor
		/// </summary>
		/// <param name="error">Error type.</param>
		/// <param name="description">Error description.</param>
		/// <param name="errorUri">Error uri.</param>
		/// <param name="state">Error state.</param>
		public IdpErrorAnswer(string error, string description, string errorUri, string state)
		{
			// Values are stored as given. Any of them may be null, and Error may carry a detail
			// message instead of an error code.
			_error = error;
			_description = description;
			_errorUri = errorUri;
			_state = state;
		}

		/// <summary>
		/// Error type.
		/// </summary>
		public string Error => _error;

		/// <summary>
		/// Error description.
		/// </summary>
		public string Description => _description;

		/// <summary>
		/// Error uri.
		/// </summary>
		public string ErrorUri => _errorUri;

		/// <summary>
		/// Error state.
		/// </summary>
		public string State => _state;
	}
}
