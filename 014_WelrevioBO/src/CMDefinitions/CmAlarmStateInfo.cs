/*
 * Pairs a CmAlertTime stamp with a user name, in plain public fields.
 */
namespace Welrevio.BO.CMDefinitions
{
    public class CmAlarmStateInfo
    {
        public CmAlertTime m_TimeStamp;
        public string m_szUserName;
    }
}
