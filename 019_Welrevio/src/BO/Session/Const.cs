/*
 * Gathers shared string constants: the '***' text named CouldNotReadValue, a session id key and an
 * application name.
 */
namespace Welrevio.BO.Session
{
    public class Const
    {
        public const string CouldNotReadValue = "***";

        public const string CMSessionID = "CMSessionID";

        public const string ApplicationName = "CMServiceLayerLV";
    }
}
