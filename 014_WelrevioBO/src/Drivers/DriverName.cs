/*
 * String constants for driver names. TagAddress.GetTagAddress matches the VPIWNBCN, VPIWNS24 and
 * VPIWNS36 values as literals; a VPIWNDUM name gets the shared empty address.
 */
namespace Welrevio.BO.Drivers
{
    public sealed class DriverName
    {
        public const string VPIWNDUM = "VPIWNDUM";
        public const string VPIWNBCN = "VPIWNBCN";
        public const string VPIWNS24 = "VPIWNS24";
        public const string VPIWNS36 = "VPIWNS36";
    }
}
