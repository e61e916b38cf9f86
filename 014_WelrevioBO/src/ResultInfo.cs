using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Welrevio.BO
{
    /// <summary>
    /// Outcome of an operation: a result code with its message and text key, whether it succeeded,
    /// whether it created an object (and which), and what it deleted.
    /// </summary>
    [DataContract]
    public class ResultInfo
    {
        public ResultInfo()
        {
        }

        /// <summary>
        /// A positive code is a success, zero or a negative code a failure.
        /// </summary>
        public ResultInfo(int resultCode)
            : this(resultCode, string.Empty, string.Empty)
        {
        }

        public ResultInfo(int resultCode, string message, string textKey)
            : this(resultCode, message, textKey, resultCode > 0)
        {
        }

        public ResultInfo(int resultCode, string message, string textKey, bool isSuccessful)
            : this(resultCode, message, textKey, isSuccessful, false, false)
        {
        }

        public ResultInfo(int resultCode, string message, string textKey, bool isSuccessful, bool isCreation, bool alreadyExists)
        {
            ResultCode = resultCode;
            Message = message;
            TextKey = textKey;
            IsSuccessful = isSuccessful;
            IsCreation = isCreation;
            AlreadyExists = alreadyExists;
        }

        public ResultInfo(int objectID, int resultCode, string message, string textKey, bool isSuccessful, bool isCreation, bool alreadyExists)
            : this(resultCode, message, textKey, isSuccessful, isCreation, alreadyExists)
        {
            ObjectID = objectID;
        }

        [DataMember]
        public int ResultCode { get; set; }

        [DataMember]
        public string Message { get; set; }

        [DataMember]
        public string TextKey { get; set; }

        [DataMember]
        public bool IsSuccessful { get; set; }

        public bool IsFailure
        {
            get { return !IsSuccessful; }
        }

        [DataMember]
        public bool IsCreation { get; set; }

        [DataMember]
        public bool AlreadyExists { get; set; }

        [DataMember]
        public int ObjectID { get; set; }

        /// <summary>
        /// An object handed back in-process; not part of the data contract, since its type is open.
        /// </summary>
        public object Object { get; set; }

        /// <summary>
        /// Object types of the deleted objects, keyed by object ID.
        /// </summary>
        [DataMember]
        public Dictionary<int, int> ObjectDeletedIDs { get; set; }

        public static ResultInfo SuccessfulCreateResultInfo()
        {
            return new ResultInfo(1, string.Empty, string.Empty, true, true, false);
        }

        public static ResultInfo SuccessfulCreateResultInfo(int objectID)
        {
            return new ResultInfo(objectID, 1, string.Empty, string.Empty, true, true, false);
        }

        /// <summary>
        /// A copy whose message has its {0}, {1}... placeholders filled with the arguments.
        /// </summary>
        public ResultInfo Format(string[] args)
        {
            return new ResultInfo(ObjectID, ResultCode, string.Format(Message, args), TextKey, IsSuccessful, IsCreation, AlreadyExists);
        }

        public override string ToString()
        {
            return ResultCode + ": " + Message;
        }
    }
}
