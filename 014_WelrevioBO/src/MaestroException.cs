/*
 * Exception that carries an error code, a message key, format parameters and a ResultInfo. Built
 * from a ResultInfo, it takes the code and key from it. Built from a key, it uses code -1 and
 * creates a ResultInfo with that key passed twice. Message is overridden to return the key.
 */
using System;

namespace Welrevio.BO {
    public class MaestroException : Exception {
        private string _message = string.Empty;
        private string _errorMsgKey = string.Empty;

        /// <summary>
        /// Only the overridden Message is set here, not the base exception message, and ri must not
        /// be null.
        /// </summary>
        public MaestroException(ResultInfo ri) {
            this.ResultInfo = ri;
            Params = new object[] { };
            ErrorCode = ri.ResultCode;
            _errorMsgKey = ri.TextKey;

            _message = ri.TextKey;
        }

        public MaestroException(string errorMsgKey) : base(errorMsgKey) {
            ErrorCode = -1;
            this.ResultInfo = new ResultInfo(ErrorCode, errorMsgKey, errorMsgKey);
            Params = new object[] { };
            _errorMsgKey = errorMsgKey;
            _message = errorMsgKey;
        }

        public MaestroException(string errorMsgKey, Exception innerException) : base(errorMsgKey, innerException) {
            ErrorCode = -1;
            this.ResultInfo = new ResultInfo(ErrorCode, errorMsgKey, errorMsgKey);
            Params = new object[] { };
            _errorMsgKey = errorMsgKey;
            _message = errorMsgKey;
        }

        /// <summary>
        /// The key is not passed to the base constructor here. Params keeps the given array as is,
        /// so an explicit null argument leaves it null.
        /// </summary>
        public MaestroException(string errorMsgKey, params object[] values) : base() {
            ErrorCode = -1;
            this.ResultInfo = new ResultInfo(ErrorCode, errorMsgKey, errorMsgKey);
            Params = values;
            _errorMsgKey = errorMsgKey;
            _message = errorMsgKey;
        }

        public string MessageKey {
            get { return _errorMsgKey; }
        }

        public override string Message {
            get { return _message; }
        }

        public int ErrorCode { get; private set; }

        public Object[] Params { get; private set; }

        public ResultInfo ResultInfo { get; set; }
    }
}
