/*
 * Result codes for ResultInfo: a code above zero is a success.
 */
namespace Welrevio.BO
{
    public static class CommonResultCode
    {
        public const int None = 0;
        public const int Ok = 1;
    }
}
