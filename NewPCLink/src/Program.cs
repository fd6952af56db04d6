/*
 * Starts the WinForms app: sets visual styles and GDI text rendering, gives MainForm its shared
 * ResourceManager, then runs MainForm.Default as the main window.
 */
using System;
using System.Windows.Forms;

namespace NewPCLink
{
    static class Program
    {
        /// <summary>
        /// 應用程式的主要進入點。
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            // Must run before any window is created, or WinForms throws InvalidOperationException.
            Application.SetCompatibleTextRenderingDefault(false);
            // Form1_Load 在 setLocalResource 之前就用 rm 顯示開啟失敗的訊息
            MainForm.rm = new System.Resources.ResourceManager("NewPCLink.LocalResource.Teldalor", typeof(Program).Assembly);
            Application.Run(MainForm.Default);
        }
    }
}
