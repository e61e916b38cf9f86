/*
 * Service-level exception that carries a numeric CM error code and a formatted message, which
 * Message returns. The string-only constructor leaves the code at 0 and uses the text as given.
 * For example, code 12 with "x" gives "Error code '12', with message 'x'".
 */
using System;

namespace Welrevio.BO
{
	/****************************************************
	 * 
	 * MAIN EXCEPTION (SERVICE LEVEL)
	 * 
	 * ***************************************************/
	public class CMException : Exception
	{
	
		private ushort _CMErrorCode;
		private string _message;

		public CMException(ushort CMErrorCode)
		{
			_CMErrorCode = CMErrorCode;
			_message = String.Format("Error code '{0}'", _CMErrorCode);
		}
		public CMException(ushort CMErrorCode, string msg)
		{
			_CMErrorCode = CMErrorCode;
			_message = String.Format("Error code '{0}', with message '{1}'", _CMErrorCode, msg);
		}
        public CMException(string msg)
        {
            _message = msg;
        }

		public override string Message
		{
			get
			{
				return _message;
			}
		}
	}

}
