using System;
using System.Windows.Forms;

namespace RockPaperScissors.GCInterface
{
    /// <summary>
    /// Shows every line the Logger logs, whatever thread logged it.
    /// </summary>
    public class LoggerGUI : UserControl
    {
        private ListBox listBoxLog = new ListBox();

        public LoggerGUI()
        {
            listBoxLog.Dock = DockStyle.Fill;
            listBoxLog.IntegralHeight = false;
            Controls.Add(listBoxLog);
            Logger.InstanceData().LineLogged += OnLineLogged;
        }

        private void OnLineLogged(string aLine)
        {
            if (InvokeRequired)
            {
                try
                {
                    BeginInvoke(new Action<string>(OnLineLogged), aLine);
                }
                catch (InvalidOperationException)
                {
                    // The window is closing; the line is on the console all the same.
                }
                return;
            }
            listBoxLog.TopIndex = listBoxLog.Items.Add(aLine);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                Logger.InstanceData().LineLogged -= OnLineLogged;
            }
            base.Dispose(disposing);
        }
    }
}
