/*
 * Declares static state shared by every part of the partial BLLManager class: a class logger, a
 * timeout value, a flag, and manager references that start as null.
 */
using Welrevio.BLLArchive;
using Welrevio.BLLEventLog;

namespace Welrevio.BLLCore {
    public sealed partial class BLLManager {
        private static NLog.Logger LOGGER = NLog.LogManager.GetCurrentClassLogger();

        private static bool versionChanged = false;

        private static int TRANSACTION_TIMEOUT = 5;

        private static BLLManager _instance = null;

        private static BLLArchiveManager _bLLDataHistory = null;

        private static BLLEventLogManager _bLLEventLog = null;
    }
}
