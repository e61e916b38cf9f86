/*
 * Integer type and instance pair used as the ObjectId of a DeviceObject.
 */
using System;

namespace Welrevio.BO.Drivers {
    public class ObjectId {

        #region Public Properties

        public Int32 Type { get; set; }
        public Int32 Instance { get; set; }

        #endregion Public Properties
    }
}
