using System;
using System.Windows.Forms;

namespace NorsaRen
{
    public static class Tools
    {
        /// <summary>
        /// Runs the action on the thread that owns the control: directly when already there (or
        /// when the control has no window yet), otherwise through Invoke, or BeginInvoke when
        /// synchronous is false. Nothing runs once the control is disposed.
        /// </summary>
        public static void SafeInvoke(Control control, Action action, bool synchronous)
        {
            if (control.IsDisposed)
                return;
            if (!control.InvokeRequired)
                action();
            else if (synchronous)
                control.Invoke(action);
            else
                control.BeginInvoke(action);
        }
    }
}
