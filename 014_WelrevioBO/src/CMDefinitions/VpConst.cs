using System;

namespace Welrevio.BO.CMDefinitions
{
    //
    // This is to be used in the CM
    //
    public  class VpConst
    {
        public const UInt16 MIN_SEVERITY = 0;
        public const UInt16 MAX_SEVERITY = 50000;
        public const UInt16 MIN_ZONE = 0 ;
        public const UInt16 MAX_ZONE  = 50000 ;
    }
}
