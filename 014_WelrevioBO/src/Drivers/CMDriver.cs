/*
 * Driver descriptor with an id, a logic name and a driver name that is stored upper-cased.
 */
using System;

namespace Welrevio.BO.Drivers {
    public class CMDriver {

        private string _driverName = string.Empty;

        #region Public Properties

        public Int32 Id { get; set; }
        public String DriverName {
            get {
                return _driverName;
            }
            set {
                // Upper-cases with the current culture, and a null value throws here.
                _driverName = value.ToUpper();
            }
        }
        public String LogicName { get; set; }

        #endregion Public Properties
    }
}
