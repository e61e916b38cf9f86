using System;
using System.Windows.Forms;

namespace NorsaRen
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            // Mono's System.Data.Entity lacks the schemas the data layer's model loads against.
            EF4Resources.MonoEntityFrameworkResources.Register();

            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new Form1());
        }
    }
}
