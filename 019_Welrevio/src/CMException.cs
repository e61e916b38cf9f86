using System;

namespace Welrevio
{
    /// <summary>CM Exception.</summary>
    public class CMException : Exception
    {
        #region privates members
        private ushort _CMErrorCode;
        
        private string _message;
        #endregion

        #region Constructors

        /// <summary>Create a new exception whith given code.</summary>
        /// <param name="CMErrorCode">Error code.</param>
        public CMException(ushort CMErrorCode)
        {
            _CMErrorCode = CMErrorCode;
            _message = string.Format("Error code '{0}'", _CMErrorCode);
        }

        /// <summary>Create a new exception whith given code.</summary>
        /// <param name="CMErrorCode">Error code.</param>
        /// <param name="msg">Message</param>
        public CMException(ushort CMErrorCode, string msg)
        {
            _CMErrorCode = CMErrorCode;
            _message = string.Format("Error code '{0}', with message '{1}'", _CMErrorCode, msg);
        }

        /// <summary>Create a new exception whith a specific message.</summary>
        /// <param name="msg">Message.</param>
        public CMException(string msg)
        {
            _message = msg;
        }
        #endregion

        /// <summary>The message describing the error.</summary>
        public override string Message
        {
            get
            {
                return _message;
            }
        }
    }
}
