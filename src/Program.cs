/*
 * Runs the Windows Forms message loop with Form_Main as main window.
 */
using System;
using System.Windows.Forms;

namespace D225
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.Run(new Form_Main());
        }
    }
}
