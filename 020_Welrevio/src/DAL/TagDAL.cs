/*
 * Tag data-access class derived from BaseDAL; so far it holds only its logging module name.
 */
namespace Welrevio.DAL
{
    using Welrevio.BO.Session;

    internal class TagDAL : BaseDAL
    {
        private static string MODULE = "DAL.TagDAL";
    }
}
