/*
 * Empty settings type that implements ISettings; it holds no values and its constructor does
 * nothing.
 */
using Welrevio.Apps.Core.Configuration;
using System.ComponentModel.Composition;

namespace Welrevio.Apps.Viewer.EventSummary
{
    public class EventSummarySettings : ISettings
    {
        #region Initialize

        public EventSummarySettings()
        {
        }

        #endregion
    }
}
