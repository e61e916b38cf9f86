/*
 * Defines combinable log-level bits; all three together make 0x07.
 */
using System;

namespace Welrevio.BO.Session
{
    [Flags]
    public enum LogFlag
    {
        Nothing = 0,
        Trace = 0x01,
        Debug = 0x02,
        Info = 0x04
    }
}
