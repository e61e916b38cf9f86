using System.Collections.Generic;



namespace Welrevio.BO.CMDefinitions
{
	//
	// Class converts simple structures
	//
	
	public static class ConvertStructure
	{

        public static AlarmSvrFilter ConvertFrom (CmAlarmFilterDef  a)
        {
            AlarmSvrFilter w;

            w = new AlarmSvrFilter();

            w.m_usMinSeverity = a.m_usMinSeverity;
            w.m_usMaxSeverity = a.m_usMaxSeverity;
            w.m_usMinZone = a.m_usMinZone;
            w.m_usMaxZone = a.m_usMaxZone;
            w.m_ulClass = a.m_ulClass;
            w.m_StnNameList = a.m_StnNameList;
            w.m_szFamily = a.m_szFamily;
            w.m_UserFieldList = a.m_UserFieldList;
            w.m_bAllStations = a.m_bAllStations;

            return w;
        }

        static bool getBit (uint mask, int theTest)
        {
            if ((mask & theTest) == theTest)
                return true;

            return false;

        }
        public static CmAlertAtt     ConvertFrom1(uint	pVfi)
        {
            CmAlertAtt a;
            a = new CmAlertAtt();
            a.Discard   =   getBit (pVfi,1    );	/* alarm can not be deleted */
            a.AutoAck   =   getBit (pVfi,2);	/* auto acknowledge upon terminate*/
            a.AutoTerm  =   getBit (pVfi,4);	    /* auto terminate upon acknowledge*/
            a.HelpFile  =   getBit (pVfi,0x8);	/* help file associated */
            a.History   =   getBit (pVfi,0x10);	/* history recording is on */
            a.System    =   getBit (pVfi,0x20);	/* only system start-up alarms */
            a.AckClass  =   getBit (pVfi,0x40);  /* it can be ackd only with the class mask */
            a.Remote    =   getBit (pVfi,0x80);	 /* it is remote alert */
            a.LclChg    =   getBit (pVfi,0x100);	 /* Local touch */
            a.Acked     =   getBit (pVfi,0x200);	 /* Ack bit was set locally */
            a.Ended     =   getBit (pVfi,0x400);	 /* End bit was set locally */
            a.InUse     =   getBit (pVfi,0x800);	 /* there is class for help file and beep*/
            a.Canceled  =   getBit (pVfi,0x1000);   /* for the warning type alarms - no unack after term */
            a.Deleted   =   getBit (pVfi,0x2000);	 /* alert was deleted locally */
            a.ForceEnd  =   getBit (pVfi,0x4000);
            a.Inhibit   =   getBit (pVfi,0x8000);	 /* Alarm locally Inhibited */

            return a;
        }


        public static CmAlertShort  ConvertFrom (VfiLrm	pVfi)
        {
            CmAlertShort a;

            a= new CmAlertShort();

            a.m_Start.SecondsSince1970 = pVfi.ulStartTime;
            a.m_Start.MiliSeconds = pVfi.usStartMili;

            a.m_End.SecondsSince1970 = pVfi.ulEndTime;
            a.m_End.MiliSeconds = pVfi.usEndMili;

            a.m_Ack.SecondsSince1970 = pVfi.ulAckTime;
            a.m_Ack.MiliSeconds = 0 ;

            a.m_Attr = ConvertFrom1 ( pVfi.ulAttr);
            
            a.m_ulClass = pVfi.ulClass;
            a.m_ulComNo = pVfi.ulComNo;
            a.m_usEvent = 0;
            a.m_usSeverity = pVfi.usSeverity;
            a.m_usZone = pVfi.usZone;
            a.m_szFamily = pVfi.szUnicodeFamilyName;
            a.m_szText = pVfi.szText;
            a.m_szAckId = pVfi.szUser;
            a.m_CommentId = pVfi.m_CommentId;
            a.m_szAlarmPath = pVfi.m_Path;

            a.m_StateInfoList = new List<CmAlarmStateInfo>();

            a.m_StateInfoList.Add(new CmAlarmStateInfo ());
            a.m_StateInfoList.Add(new CmAlarmStateInfo());

            a.m_StateInfoList [0].m_TimeStamp.SecondsSince1970 = pVfi.m_ulTimeStampState0 ;
            a.m_StateInfoList [0].m_TimeStamp.MiliSeconds = 0;

            a.m_StateInfoList[0].m_szUserName = pVfi.m_szUserNameState0;

            a.m_StateInfoList [1].m_TimeStamp.SecondsSince1970 = pVfi.m_ulTimeStampState1 ;
            a.m_StateInfoList [1].m_TimeStamp.MiliSeconds = 0;

            a.m_StateInfoList[1].m_szUserName = pVfi.m_szUserNameState1;



            a.m_UserFieldList = new List<string>();
            for (int j = 0 ; j <  5; j++)
            {
                a.m_UserFieldList.Add(pVfi.m_UserFieldList[j] );
            }  
            
            return a;
        }

	}

}
