/*
 * Serves tag browsing. GetTagList pages through all non-system tag IDs and resolves each one to a
 * TagName. GetContexts reads the sublevel contexts from sublevels.xml in the project folder. Both
 * demand the TagBrowser permission first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;
using Welrevio.BO.Tag;
using Welrevio.CMAbstractionLayer;
using Welrevio.BO.Session;
using Welrevio.BO.Security;
using System.Xml;

namespace Welrevio.BLL
{
    class TagManager
    {
        private static string MODULE = "BLL.TagManager";
        private static readonly TagManager _instance = new TagManager();

        public static TagManager GetManager()
        {
            return _instance;
        }

        public static List<TagName> GetTagList(Session session)
        {
            Log.GetInstance().LogTrace(session, MODULE, "GetTagList");
            SessionManager.GetManager().DemandPermission(session, Permission.TagBrowser);

            uint batchStart = 0;
            // Page size per query. Unlike GetObjectList, this loop keeps going until the query
            // returns an empty batch, so every matching tag is collected.
            uint tagCount = 1000;

            var filterDefinition = new List<TagFilterDefinition>
                                  {
                                  	TagFilterDefinition.DefaultFilter
                                  };
            var tagIds = new List<uint>();
            while (true)
            {
                var batch = TagAL.GetTagIdByNetFilter(session, CMAPI.Instance.Hook, filterDefinition, batchStart, tagCount);
                if (batch.Count == 0)
                    break;
                // The next page starts one past the last ID of this batch.
                batchStart = batch.Last() + 1;
                tagIds.AddRange(batch);
            }

            var names = new List<TagName>();
            foreach (var tagId in tagIds)
            {
                // One GetName call is made per tag, after all IDs have been gathered.
                names.Add(TagAL.GetName(session, CMAPI.Instance.Hook, tagId));
            }
            return names;
        }

        public static List<TagContext> GetContexts(Session session)
        {
            Log.GetInstance().LogTrace(session, MODULE, MethodInfo.GetCurrentMethod().Name);
            SessionManager.GetManager().DemandPermission(session, Permission.TagBrowser);

            var contexts = new List<TagContext>();

            string prjPath = string.Empty;
            string prjPathExtra = string.Empty;
            Config.GetFilePathSufix(session, CMAPI.Instance.Hook, CMPath.PROJECT, out prjPath, out prjPathExtra);

            XmlDocument doc = new XmlDocument();
            // The path is built with a backslash separator, so the project path is expected
            // without a trailing separator.
            doc.Load(prjPath + @"\sublevels.xml");

            foreach (XmlNode node in doc.SelectNodes(@"/Sublevels/SubLevel"))
            {
                TagContext tagContext = new TagContext();
                // Int32.Parse throws if a SubLevel has no numeric ID attribute, and that fails the
                // whole call.
                tagContext.Id = Int32.Parse(node.Attributes.GetNamedItem("ID").Value);

                String name = node.SelectSingleNode("./Name").InnerText;
                // Remove 2nd and 4th char in a two char char 
                // Should be fixed in the Vpi side
                var ptrArray = new byte[name.Length * 2];
                var utf16a = name.ToCharArray();
                // Copies the name's UTF-16 code units into a byte array of twice the name's
                // length.
                Buffer.BlockCopy(utf16a, 0, ptrArray, 0, ptrArray.Length);
                // Keeps every even-indexed byte, moving them to the front. For a 4-character name,
                // bytes 0, 2, 4 and 6 go to positions 0 to 3, which on a little-endian machine are
                // the low bytes of each character.
                for (var i = 0; i < ptrArray.Length / 2; i++)
                {
                    ptrArray[i] = ptrArray[i * 2];
                }
                // Only the first half of the array, now holding the kept bytes, is decoded as
                // UTF-8.
                tagContext.Name = System.Text.Encoding.UTF8.GetString(ptrArray, 0, ptrArray.Length / 2);

                contexts.Add(tagContext);
            }

            return contexts;

        }
    }
}
