/*
 * Describes a device object by tag id, device instance, an ObjectId, status flags, a commandable
 * flag and the ObjectIds that refer to it. It also offers a shared Empty instance with zeroed
 * numbers and empty arrays.
 */
using System;

namespace Welrevio.BO.Drivers {
    public class DeviceObject {

        #region Public Properties

        /// <summary>
        /// Each call returns the same static instance, so a change made through it shows up for
        /// every other caller.
        /// </summary>
        public static DeviceObject Empty {
            get { return _empty; }
        }

        public Int32 TagId { get; set; }

        public Int32 DeviceInstance { get; set; }

        public ObjectId ObjectId { get; set; }
        public Boolean[] StatusFlags { get; set; }

        public Boolean commandable { get; set; }
        public ObjectId[] referers { get; set; }

        #endregion Public Properties

        #region Private Fields

        private static DeviceObject _empty = new DeviceObject() {
            TagId = 0,
            DeviceInstance = 0,
            ObjectId = new ObjectId() { Instance = 0, Type = 0 },
            StatusFlags = new Boolean[] { },
            commandable = false,
            referers = new ObjectId[] { }
        };

        #endregion Private Fields

    }
}
