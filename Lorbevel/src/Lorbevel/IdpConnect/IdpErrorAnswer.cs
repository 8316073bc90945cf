using System.Runtime.InteropServices;

namespace Lorbevel.IdpConnect
{
    [ClassInterface(ClassInterfaceType.AutoDual)]
    public class IdpErrorAnswer
    {
        /// <summary>
        /// The four backing fields are written only in the constructor, and the properties have no
        /// setters, so an answer is fixed once built.
        /// </summary>
        private string _error;
        private string _description;
        private string _errorUri;
        private string _state;

        public IdpErrorAnswer(string error, string description, string errorUri, string state)
        {
            _error = error;
            _description = description;
            _errorUri = errorUri;
            _state = state;
        }

        public string Error => _error;

        public string Description => _description;

        public string ErrorUri => _errorUri;

        public string State => _state;
    }
}
