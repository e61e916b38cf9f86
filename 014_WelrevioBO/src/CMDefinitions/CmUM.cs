namespace Welrevio.BO.CMDefinitions
{
    public class CmUM
    {
        /// Access token value to specify as the "token" parameter in call to
        /// getAccessIDToken or getAccessIDList, so that all access IDs are returned.
        /// Note that getAccessIDList takes a different object type as the token.
        public const uint UM_ACCESS_ALL = 1;
    }
}
