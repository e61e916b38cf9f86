/*
 * Holds numeric constants: two sequential type codes, and sets of single-bit flags that combine by
 * bitwise OR.
 */
namespace Welrevio.BO.Sampling
{
    public static class CM_TAG_DEF
    {
        public const long VFI_TYPE_HIS = 0;
        public const long VFI_TYPE_LRM = 1;
        public const long VFI_COUNT = 2;
        /// <summary>
        /// Each VFI_OPEN value is its own bit, so they combine without overlap; for example,
        /// VFI_OPEN_READ | VFI_OPEN_FILTER = 0x5.
        /// </summary>
        public const long VFI_OPEN_READ = 0x1;
        public const long VFI_OPEN_WRITE = 0x2;
        public const long VFI_OPEN_FILTER = 0x4;
        public const long VFI_OPEN_SQL = 0x8;
        public const long VFI_OPEN_LOCAL = 0x10;

        public const long LF_OR = 0x1;
        public const long LF_AND = 0x2;
        public const long LF_ORCLASS = 0x4;
        public const long LF_ANDCLASS = 0x8;
        public const long LF_ORATTR = 0x10;
        public const long LF_ANDATTR = 0x20;

        /// <summary>
        /// These are ushort, so they assign to a ushort field such as HIS_FILTER_AL.usFlags without
        /// a cast. The long constants above need an explicit cast.
        /// </summary>
        public const ushort LF_PREV = 0x1;
        public const ushort LF_NEXT = 0x2;

        public const ushort LGR_SET_OS2_VAL = 0x1;
        public const ushort LGR_OS2_VAL = 0x2;
        public const ushort LGR_OS2_COMM_ERR = 0x4;
        public const ushort LGR_STR_VAL = 0x8;
    }
}
