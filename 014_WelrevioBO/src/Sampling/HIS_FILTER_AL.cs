/*
 * Defines a mutable value type of public fields, copied on assignment.
 */
namespace Welrevio.BO.Sampling
{
    public struct HIS_FILTER_AL
    {
        public ulong gtId;
        public ulong lSecondsFrom;
        public ulong lSecondsTo;
        public ushort usFlags;
    }
}
