/*
 * Exception type that carries only a message and passes it to the base Exception.
 */
using System;

namespace Welrevio.Apps.Viewer.EventSummary.Services
{
    public class GetAlertShortException : Exception
    {
        public GetAlertShortException(string message)
            : base(message)
        {
        }
    }
}
