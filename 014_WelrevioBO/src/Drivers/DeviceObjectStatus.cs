
/*
 * Four integer constants, 0 through 3, named InAlarm, InFault, Overridden and OOS.
 */
namespace Welrevio.BO.Drivers {
    public class DeviceObjectStatus {

        #region Public Constants

        public const int InAlarm = 0;
        public const int InFault = 1;
        public const int Overridden = 2;
        public const int OOS = 3;

        #endregion Public Constants

    }
}
