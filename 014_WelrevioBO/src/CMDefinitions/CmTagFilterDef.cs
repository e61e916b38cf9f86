using System;
using System.Collections.Generic;

namespace Welrevio.BO.CMDefinitions
{
    //
    // This structures are used by simple commands
    // CHANGING the structures may have severe tiggers in a lot of commands implementations
    //
    public class CmTagFilterDef
    {
        public UInt16 m_usSize;
        public string m_szName;
        public string m_szDesc;
        public string m_szTagName;    //  CM_MAX_TAGNAME_LENGTH	             57  */
        public UInt16 m_usVpiFrom;
        public UInt16 m_usVpiTo;
        public string m_szAddress;	//  CM_MAX_ITEM_NAME_LENGTH	             61
        public UInt16 m_usTagType;	// unsigned short
        public List<string> m_stnNameList; // Stations mask
        public string m_szLongTagName;

    }
}
