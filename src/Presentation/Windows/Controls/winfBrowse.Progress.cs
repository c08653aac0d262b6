/*
 * Advances a toolbar progress bar by one step, or sets it back to zero when reset is true, then
 * processes pending window messages so the bar can repaint before returning.
 */
using System;
using System.Windows.Forms;
using VellaNo.Global;

namespace VellaNo.Presentation.Windows.Controls
{
    public sealed partial class winfBrowse : tmpltBase
    {
        public void ProcessStep(CMToolStripProgressBar pbar, bool reset)
        {
            try
            {
                if (!reset)
                {
                    pbar.Value = pbar.Value + 1;
                }
                else
                {
                    pbar.Value = 0;
                }
                // Pending window messages run here, so other event handlers may execute before
                // this method returns.
                Application.DoEvents();
            }
            catch (Exception)
            {
                throw;
            }
        }
    }
}
