/*
 * A start-form auth element that takes all its behaviour from AuthStartElementBase; its own code
 * only sets up a designer component container and font-based scaling.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using AutoGRAPHShell.UI.StartForm;
using TKCommon;



namespace AutoGRAPHShell.UI.SchemeUserRightsManager
{
    public class SchemeUserRightsManagerAuthElement : AuthStartElementBase
    {
        private IContainer components;

        public SchemeUserRightsManagerAuthElement()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            // The container is released only on explicit disposal, but the base class is disposed
            // in either case.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }
    }
}
