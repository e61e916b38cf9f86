namespace Welrevio.BO
{
    /// <summary>
    /// Defines event type.
    /// </summary>
    public enum EventType
    {
        /// <summary>
        /// Undefined type.
        /// </summary>
        Undefined = -1,
        /// <summary>
        /// Inserted type.
        /// </summary>
        Inserted = 0,
        /// <summary>
        /// Updated type.
        /// </summary>
        Updated = 1,
        /// <summary>
        /// Deleted type.
        /// </summary>
        Deleted = 2,
        /// <summary>
        /// DataInserted type.
        /// </summary>
        DataInserted = 3,
        /// <summary>
        /// DataUpdated type.
        /// </summary>
        DataUpdated = 4,
        /// <summary>
        /// DataDeleted type.
        /// </summary>
        DataDeleted = 5,
        /// <summary>
        /// Message type.
        /// </summary>
        Message = 6,
        LiveEventsError = 7,
        UNKNOWN = Undefined,
        RECORD_INSERT = Inserted,
        RECORD_UPDATE = Updated,
        RECORD_DELETE = Deleted,
        Creation = Inserted,
        Update = Updated,
        Delete = Deleted,
        TcpWent = 8,
        TcpBack = 9,
        ServiceStopped = 10
    }
}
