/*
 * A base control for one step of a start sequence. A step asks to move forward by raising
 * GoToNextElement with StartElementEventArgs. It reports whether going back is allowed through
 * CanGoBack, which only derived classes can set. CanGoBackChanged fires only on a real change.
 */
using System;
using DevExpress.XtraEditors;

namespace AutoGRAPHShell.UI.StartForm
{
    public class StartElementBase : XtraUserControl
    {
        private bool canGoBack;

        public event EventHandler<StartElementEventArgs> GoToNextElement;

        public event EventHandler CanGoBackChanged;

        /// <summary>
        /// Элементы навигации
        /// </summary>
        public virtual ManagerNavigationButton[] NavigationButtons { get; } = null;

        /// <summary>
        /// Можно ли перейти к предыдущему элементу
        /// </summary>
        public virtual bool CanGoBack
        {
            get => canGoBack;
            // Only a derived step changes this. Setting the current value again raises no
            // CanGoBackChanged.
            protected set
            {
                if (canGoBack == value) return;
                canGoBack = value;
                OnCanGoBackChanged();
            }
        }
        protected virtual void OnGoToNextElement(StartElementEventArgs e)
        {
            var eventHandler = GoToNextElement;
            if (eventHandler == null) return;
            eventHandler(this, e);
        }

        protected virtual void OnCanGoBackChanged()
        {
            var eventHandler = CanGoBackChanged;
            if (eventHandler == null) return;
            eventHandler(this, EventArgs.Empty);
        }
    }
}
