/*
 * Defines combinable state bits; for example, CONNECTED | RUNNING = 0x06. Bit 0x01 is unused.
 */
namespace Welrevio.BO.Sampling
{
    using System;

    
    [Flags]
    public enum IPCDriverStateFlags
    {
        NONE = 0x00000000,
        CONNECTED = 0x00000002,
        RUNNING = 0x00000004,
        INIT_IN_PROGRESS = 0x00000008,
        INIT_DONE = 0x00000010,
        INIT_FAILLED = 0x00000020
    } 
}
