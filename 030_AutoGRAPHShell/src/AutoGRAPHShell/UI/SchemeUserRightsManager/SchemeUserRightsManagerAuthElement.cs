/*
 * A start-form step for the user-rights manager: when the base class calls CallNextForm with a
 * data loader, it builds a SchemeUserRightsManagerElement from that loader and passes it to the
 * base class as the next element.
 */
namespace AutoGRAPHShell.UI.SchemeUserRightsManager
{
    using AutoGRAPHShell.UI.StartForm;
    using ServerProtocol.Universal;
    using System;
    using System.ComponentModel;
    using System.Windows.Forms;

    public class SchemeUserRightsManagerAuthElement : AuthStartElementBase
    {
        private IContainer components;

        public SchemeUserRightsManagerAuthElement()
        {
            InitializeComponent();
        }
        protected override void CallNextForm(IDataLoader dataLoader)
        {
            // When called from a thread other than the control's, Invoke runs the same call on the
            // control's thread and blocks until it finishes, so the element is only built there.
            if (InvokeRequired)
            {
                this.Invoke(new Action(() => CallNextForm(dataLoader)));
            }
            else
            {
                var pLogin = new SchemeUserRightsManagerElement(dataLoader);
                base.OnGoToNextElement(new StartElementEventArgs(pLogin));
            }
        }
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }
        /// <summary>
        /// Disposes the designer container only on an explicit dispose, then lets the base control
        /// release its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
