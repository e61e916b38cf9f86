using Welrevio.BO.Session;
using Welrevio.BO.Studio;
using Welrevio.LANTAREL;

namespace Welrevio.CMAbstractionLayer
{
    /// <summary>Windows of the runtime's operator desktop.</summary>
    public class StudioAL
    {
        /// <summary>Opens an annunciator (event summary) or an image window on the runtime's desktop.</summary>
        public static void ShowWindow(Session session, byte hook, WindowType window, string path)
        {
            ushort status = native_functions.CMShowWindow(hook, (ushort)window, path);
            if (status != native_functions.CM_OK)
            {
                throw new CMException(status, "Could not show " + path);
            }
        }
    }
}
