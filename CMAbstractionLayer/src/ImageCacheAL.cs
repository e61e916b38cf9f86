using Welrevio.BO.Session;
using Welrevio.DAL;

namespace Welrevio.CMAbstractionLayer
{
    /// <summary>The image cache tables the runtime's image studio fills.</summary>
    public class ImageCacheAL
    {
        public static bool TablesExist(Session session, string connectionString)
        {
            return BaseDAL.TablesExist("ImageCache", connectionString) && BaseDAL.TablesExist("ImageCacheTag", connectionString);
        }
    }
}
