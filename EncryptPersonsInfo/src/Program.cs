using System;
using System.Windows.Forms;

namespace EncryptPersonsInfo
{
    /// <summary>
    /// Starts the tool with its only form, as the application framework did.
    /// </summary>
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new Form1());
        }
    }
}
