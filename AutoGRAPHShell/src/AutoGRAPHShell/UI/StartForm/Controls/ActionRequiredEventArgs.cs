#region Using Directives

using System;

#endregion

namespace AutoGRAPHShell.UI.StartForm.Controls
{
    /// <summary>
    ///     Class containing event arguments that define the required action.
    /// </summary>
    public class ActionRequiredEventArgs: EventArgs
    {
        #region Class constructor

        /// <summary>
        ///     Initializes a new instance of the <see cref="ActionRequiredEventArgs" /> class.
        /// </summary>
        /// <param name="action">The action.</param>
        public ActionRequiredEventArgs(string action)
        {
            m_Action = action;
        }

        #endregion

        #region Properties

        /// <summary>
        ///     Gets the action.
        /// </summary>
        public string Action
        {
            get
            {
                return m_Action;
            }
        }

        /// <summary>
        ///     Required action.
        /// </summary>
        private readonly string m_Action;

        #endregion

    }
}
