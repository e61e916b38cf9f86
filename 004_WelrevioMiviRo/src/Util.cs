/*
 * Reads the service's name and the discovery announcement address from configuration, and declares
 * sequential-layout structures and an action enum that mirror the Windows token-privilege and
 * service-failure-action shapes for native calls.
 */
using System;
using System.ServiceProcess;
using System.Runtime.InteropServices;
using NLog;
using Welrevio.BO.Util;

namespace Welrevio.MiviRo
{
    /// <summary>Settings of the service process.</summary>
    internal static class Util
    {
        public static string ServiceName
        {
            // With no "ServiceName" setting the service runs as "MiviRo".
            get { return ConfigManager.GetConfigValue("ServiceName", "MiviRo", false); }
        }

        /// <summary>Where the discovery proxy listens for the announcements RensanixServiceHost sends to ProxyAddress:ProxyPort.</summary>
        public static Uri AnnouncementAddress
        {
            get { return new Uri("net.tcp://localhost:" + ConfigManager.GetConfigValue("ProxyPort", "9021", false) + "/Announcement"); }
        }
    }

    /// <summary>Structure wrapper class</summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    struct TOKEN_PRIVILEGES
    {
        public int PrivilegeCount;
        /// <summary>
        /// Pack = 1 removes padding, and this single inline entry leaves room for exactly one
        /// privilege, matching a PrivilegeCount of 1.
        /// </summary>
        public LUID_AND_ATTRIBUTES Privileges;
    }

    /// <summary>Structure wrapper class</summary>
    struct LUID_AND_ATTRIBUTES
    {
        /// <summary>
        /// A LUID's two 32-bit halves travel here as one 64-bit value.
        /// </summary>
        public long Luid;
        public int Attributes;
    }

    internal enum SC_ACTION_TYPE
    {
        None = 0,
        RestartService = 1,
        RebootComputer = 2,
        Run_Command = 3,
    }

    /// <summary>Structure wrapper class</summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
    internal struct SERVICE_FAILURE_ACTIONS
    {
        public int dwResetPeriod;
        public string lpRebootMsg;
        public string lpCommand;
        public int cActions;
        /// <summary>
        /// Points to an unmanaged array holding cActions SC_ACTION entries.
        /// </summary>
        public IntPtr lpsaActions;
    }

    internal struct SERVICE_FAILURE_ACTIONS_FLAG
    {
        public bool fFailureActionsOnNonCrashFailures;
    }

    /// <summary>Structure wrapper class</summary>
    internal struct SC_ACTION
    {
        /// <summary>
        /// Holds an SC_ACTION_TYPE value as a plain int.
        /// </summary>
        public int Type;
        public int Delay;
    }
}
