/*
 * Lists event definitions as the *.ann files found in the events directory of the system path. It
 * returns one Event per file, with Id 0 and Name set to the file name without its extension. Any
 * exception, including one from the permission check, is logged and rethrown.
 */
using System;
using System.Collections.Generic;
using Welrevio.BO.Event;
using Welrevio.BO.Session;
using System.IO;
using Welrevio.CMAbstractionLayer;

namespace Welrevio.BLL
{
    internal class EventManager
    {
        public static EventManager GetManager()
        {
            return _instance;
        }

        private static String MODULE = "BLL.EventManager";
        private static readonly EventManager _instance = new EventManager();

        public List<Event> GetEventList(Session session)
        {
            Log.GetInstance().LogTrace(session, MODULE, "GetEventList");

            try
            {
                SessionManager.GetManager().DemandPermission(session, BO.Security.Permission.WELREVIO_EVENTVIEWSTUDIO_VIEWS);

                List<Event> result = new List<Event>();

                String connString, filePath;
                // The first out value is the directory that is searched.
                Config.GetFilePathSufix(session, CMAPI.Instance.Hook, CMPath.SYSTEM_PATH_EVENTS, out connString, out filePath);

                // Results follow the order Directory.GetFiles returns; they are not sorted here.
                String[] files = Directory.GetFiles(connString, "*.ann");
                foreach (String file in files)
                {
                    Event eventAnn = new Event();
                    // Id is 0 for every event; nothing is read from the file to set it.
                    eventAnn.Id = 0;
                    String fileName = Path.GetFileName(file);
                    if (fileName.Length > 0)
                    {
                        Int32 index = fileName.LastIndexOf("\\");
                        if (index > -1)
                        {
                            if (fileName.Length > index + 1)
                                fileName = fileName.Substring(index + 1);
                        }
                    }
                    if (fileName.Length > 0)
                    {
                        // Only the last extension is removed: "alarm.ann" gives "alarm", and
                        // "a.b.ann" gives "a.b".
                        Int32 index = fileName.LastIndexOf('.');
                        if (index > -1)
                            fileName = fileName.Substring(0, index);
                    }

                    eventAnn.Name = fileName;
                    result.Add(eventAnn);
                }

                return result;
            }
            catch (Exception ex)
            {
                Log.GetInstance().LogException(session, MODULE, ex);
                throw;
            }
        }

    }
}
