/*
 * Carries one object row for the list operations of ICMService. It has a light part made of the
 * id, a protection flag and a PlcObjectType, and displayed fields with Value held as text. It also
 * has status flags, an optional TimeScheduler and a driver name. Empty is a single shared instance
 * that the static constructor builds once.
 */
using System;
using Welrevio.BO.Tag;

namespace Welrevio.BO.PlcObject
{
    public class PlcObject
    {
        #region light

        public uint Id
        {
            get;
            set;
        }

        public bool IsProtected
        {
            get;
            set;
        }

        public PlcObjectType Type
        {
            get;
            set;
        }
        #endregion

        #region displayed

        public string Station
        {
            get;
            set;
        }

        public string Name
        {
            get;
            set;
        }

        public string Description
        {
            get;
            set;
        }

        public string Value
        {
            get;
            set;
        }

        public bool InAlarm
        {
            get;
            set;
        }

        public bool InFault
        {
            get;
            set;
        }

        public bool Overridden
        {
            get;
            set;
        }

        public bool OOS
        {
            get;
            set;
        }

        public bool Trend
        {
            get;
            set;
        }

        public TimeScheduler Schedule
        {
            get;
            set;
        }

        public bool Offline
        {
            get;
            set;
        }
        #endregion

        #region empty

        /// <summary>
        /// Built in the static constructor with every property at its default. Its Schedule is
        /// therefore null rather than TimeScheduler.Empty, its Type is PlcObjectType.None, and its
        /// strings are null.
        /// </summary>
        public static PlcObject Empty
        {
            get;
            private set;
        }

        public string DriverName
        {
            get;
            set;
        }
        
        static PlcObject()
        {
            Empty = new PlcObject();
        }
        #endregion
    }
}
