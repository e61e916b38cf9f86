/*
 * Exception whose Message is built from an optional numeric error code and an optional text; the
 * string-only constructor leaves the code at zero and uses the text as given.
 */
using System;
namespace Welrevio.Apps.Viewer.ListViewer.Models.ListViewer
{
    public class CMException : Exception
    {
        private ushort _CMErrorCode;
        private string _message;

        public CMException(ushort CMErrorCode)
        {
            _CMErrorCode = CMErrorCode;
            _message = string.Format("Error code '{0}'", _CMErrorCode);
        }
        public CMException(ushort CMErrorCode, string msg)
        {
            _CMErrorCode = CMErrorCode;
            _message = string.Format("Error code '{0}', with message '{1}'", _CMErrorCode, msg);
        }
        public CMException(string msg)
        {
            _message = msg;
        }
        /// <summary>
        /// The override is needed because no constructor passes text to the base Exception, so the
        /// base Message would not hold it.
        /// </summary>
        public override string Message {
            get { return _message; }
        }
    }	   
}
