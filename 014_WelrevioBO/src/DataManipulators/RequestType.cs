/*
 * Two lower-case request verbs; get is 0 and so the default.
 */
namespace Welrevio.BO.DataManipulators
{
    public enum RequestType
    {
        get,
        post
    }
}
