/*
 * Loads saved templates and history before the main window is created, then runs that window until
 * it closes.
 */
using System;
using System.Windows.Forms;
using ChatGPT.Forms;

namespace ChatGPT
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Templates.LoadTemplates();
            History.LoadHistory();
            Application.Run(new MainForm());
        }
    }
}
