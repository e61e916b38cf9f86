/*
 * Finds the images linked to a tag in the ImageCache tables of the application-data database and
 * returns their names without folder or extension. If those tables do not exist yet, an empty list
 * is returned without opening a connection. Otherwise a single DISTINCT query joins ImageCache to
 * ImageCacheTag on the tag ID.
 */
using System;
using System.Collections.Generic;
using Welrevio.BO.Image;
using Welrevio.BO.Session;
using Welrevio.BO.Security;
using Welrevio.DAL;
using Welrevio.CMAbstractionLayer;
using System.Data;
using System.Data.OleDb;

namespace Welrevio.BLL
{
    internal class ImageManager
    {
        public static ImageManager GetManager()
        {
            return _instance;
        }

        private static String MODULE = "BLL.ImageManager";
        private static readonly ImageManager _instance = new ImageManager();

        public List<ImageName> GetListForTag(Session session, UInt32 tagId)
        {
            Log.GetInstance().LogTrace(session, MODULE, "GetListForTag");

            SessionManager.GetManager().DemandPermission(session, Permission.WELREVIO_IMAGESTUDIO);

            List<ImageName> result = new List<ImageName>();
            String connString = Config.GetConnectionStringAppData(session, CMAPI.Instance.Hook);
            if (!ImageCacheAL.TablesExist(session, connString))
            {
                Log.GetInstance().LogInfo(session, MODULE, "ImageCache tables not yet created");
                return result;
            }

            String cmd =
                @"
SELECT DISTINCT ImageCache.ImageName
FROM ImageCache                        
INNER JOIN ImageCacheTag ON ImageCache.ImageCacheID = ImageCacheTag.ImageCacheID                       
WHERE ImageCacheTag.TagID={0};";
            // tagId is an unsigned integer, so the formatted value is only digits.
            cmd = String.Format(cmd, tagId);

            using (IDbConnection conn = new OleDbConnection(connString))
            {
                using (IDbCommand c = conn.CreateCommand())
                {
                    c.CommandText = cmd;
                    conn.Open();

                    Int32 id = 0;
                    using (IDataReader rdr = c.ExecuteReader(CommandBehavior.Default))
                    {
                        while (rdr.Read())
                        {
                            ImageName imageName = new ImageName();
                            // Ids are positions in this result, 0, 1, 2 in reader order, not
                            // database keys.
                            imageName.Id = id++;
                            String name = rdr.GetString(0);
                            // "pics\pump.png" becomes "pump"; a name ending in a backslash keeps
                            // it because nothing follows it, so "dir\" stays "dir\".
                            if (name.Length > 0)
                            {
                                Int32 index = name.LastIndexOf("\\");
                                if (index > -1)
                                {
                                    if (name.Length > index + 1)
                                        name = name.Substring(index + 1);
                                }
                            }
                            // DISTINCT works on the stored full name, so two paths ending in the
                            // same file name both appear here with the same Name.
                            if (name.Length > 0)
                            {
                                Int32 index = name.LastIndexOf('.');
                                if (index > -1)
                                    name = name.Substring(0, index);
                            }
                            imageName.Name = name;
                            result.Add(imageName);
                        }
                    }
                }
            }

            return result;
        }
    }
}
