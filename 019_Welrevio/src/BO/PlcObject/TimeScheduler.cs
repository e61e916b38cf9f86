/*
 * Models the schedule attached to a PlcObject as a base class plus one subclass per source: error,
 * dummy, BACnet device and schedule numbers, ZP2400 string fields and a ZP3600 Guid. Each subclass
 * constructor sets Disciminator after the base constructor has set it to Empty, so a reader can
 * switch on that value instead of testing types. The KnownType attributes let the data contract
 * serializer carry any of these subclasses where a TimeScheduler is declared.
 */
using System;
using System.Runtime.Serialization;

namespace Welrevio.BO.PlcObject
{
    public enum TimeSchedulerDisciminator
    {
        Empty   = 0,
        Error   = 1,
        Dummy   = 2,
        BacNet  = 3,
        Zp2400  = 4,
        Zp3600  = 5
    }

    [KnownType(typeof(BacNetTimeScheduler))]
    [KnownType(typeof(Zp3600TimeScheduler))]
    [KnownType(typeof(DummyTimeScheduler))]
    [KnownType(typeof(ErrorTimeScheduler))]
    [KnownType(typeof(Zp2400TimeScheduler))]
    public class TimeScheduler
    {
        #region Empty

        public static TimeScheduler Empty
        {
            get;
            private set; 
        }

        static TimeScheduler()
        {
            Empty = new TimeScheduler();
        }
        #endregion

        /// <summary>
        /// Runs before every subclass constructor body, so only a plain TimeScheduler, such as
        /// TimeScheduler.Empty, keeps the Empty value.
        /// </summary>
        public TimeScheduler()
        {
            Disciminator = TimeSchedulerDisciminator.Empty;
        }

        /// <summary>
        /// Only subclasses can assign the value, and each does so in its constructor.
        /// </summary>
        public TimeSchedulerDisciminator Disciminator { get; protected set; }
    }

    public class ErrorTimeScheduler : TimeScheduler
    {
        private string _message;

        /// <summary>
        /// Chains to the message constructor with an empty message.
        /// </summary>
        public ErrorTimeScheduler()
            : this("")
        {
        }

        public ErrorTimeScheduler(string message)
        {
            Disciminator = TimeSchedulerDisciminator.Error;
            _message = message;
        }
    }

    public class DummyTimeScheduler : TimeScheduler
    {
        public DummyTimeScheduler()
        {
            Disciminator = TimeSchedulerDisciminator.Dummy;
        }
    }

    public class BacNetTimeScheduler : TimeScheduler
    {
        public BacNetTimeScheduler()
        {
            Disciminator = TimeSchedulerDisciminator.BacNet;
        }

        public int Device
        { get; set; }

        public int Schedule
        { get; set; }

        /// <summary>
        /// Resets both numbers to zero.
        /// </summary>
        public void Clear()
        {
            Device = 0;
            Schedule = 0;
        }
    }

    public class Zp2400TimeScheduler : TimeScheduler
    {
        public Zp2400TimeScheduler()
        {
            Disciminator = TimeSchedulerDisciminator.Zp2400;
        }

        public string Server
        { get; set; }

        public string US
        { get; set; }

        public string MFA
        { get; set; }

        public string VPI
        { get; set; }

        public string TEL
        { get; set; }

        public string WRITE
        { get; set; }

        public string ANSW0
        { get; set; }

        public string ANSW1
        { get; set; }

        public string ANSW2
        { get; set; }

        public string ANSW3
        { get; set; }

        public string ANSW4
        { get; set; }

        /// <summary>
        /// Sets every field to an empty string. A new instance has these fields null until Clear or
        /// a setter runs, so after Clear none of them is null.
        /// </summary>
        public void Clear()
        {
            Server = string.Empty;
            US = string.Empty;
            MFA = string.Empty;
            VPI = string.Empty;
            TEL = string.Empty;
            WRITE = string.Empty;
            ANSW0 = string.Empty;
            ANSW1 = string.Empty;
            ANSW2 = string.Empty;
            ANSW3 = string.Empty;
            ANSW4 = string.Empty;
        }
    }

    public class Zp3600TimeScheduler : TimeScheduler
    {
        public Zp3600TimeScheduler()
        {
            Disciminator = TimeSchedulerDisciminator.Zp3600;
        }

        public Guid Guid
        { get; set; }

        /// <summary>
        /// Resets the Guid to Guid.Empty.
        /// </summary>
        public void Clear()
        {
            Guid = Guid.Empty;
        }
    }
}
