using System;
using AGInterfaces;

namespace AutoGRAPHShell.UI
{
    /// <summary>
    /// The online hint and visibility of the progress status: MainForm.PanelsAndStatus holds SetOnlineHint and
    /// SetOnlineVisibility, and these are the interface members that call them (as its other members do).
    /// </summary>
    public partial class MainForm
    {
        string IProgressStatus.OnlineHint
        {
            set
            {
                if (InvokeRequired)
                {
                    BeginInvoke((Action)delegate
                    {
                        SetOnlineHint(value);
                    });
                    return;
                }
                SetOnlineHint(value);
            }
        }

        bool IProgressStatus.OnlineVisible
        {
            set
            {
                if (InvokeRequired)
                {
                    BeginInvoke((Action)delegate
                    {
                        SetOnlineVisibility(value);
                    });
                    return;
                }
                SetOnlineVisibility(value);
            }
        }
    }
}
