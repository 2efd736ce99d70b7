/*
 * Shows an exception in a fixed-size dialog: the upper memo holds the message, the lower one the
 * stack trace, and the OK button closes it. The Exception constructor fills both memos after the
 * parameterless constructor has built the controls through this().
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using AGInterfaces;
namespace LorneDor.UI
{
    public class ExceptionForm : DevExpress.XtraEditors.XtraForm
    {
        private System.ComponentModel.IContainer components;
        private MemoEdit memoEdit1;
        private MemoEdit memoEdit2;
        private LabelControl labelControl1;
        private LabelControl labelControl2;
        private SimpleButton simpleButtonOk;

        public ExceptionForm()
        {
            InitializeComponent();
        }

        public ExceptionForm(Exception ex) : this()
        {
            // ex must not be null. When an inner exception exists, only its message and trace are
            // shown and the outer one's are dropped. Deeper nesting is not followed.
            memoEdit1.Text = ex.InnerException == null ? ex.Message : 
                ex.InnerException.Message;
            memoEdit2.Text = ex.InnerException == null ? ex.StackTrace : 
                ex.InnerException.StackTrace;
        }

        private void simpleButtonOk_Click(object sender, EventArgs e)
        {
            Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            memoEdit1 = new MemoEdit();
            memoEdit2 = new MemoEdit();
            labelControl1 = new LabelControl();
            labelControl2 = new LabelControl();
            simpleButtonOk = new SimpleButton();
            ((System.ComponentModel.ISupportInitialize)memoEdit1.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)memoEdit2.Properties).BeginInit();
            SuspendLayout();
            memoEdit1.Location = new System.Drawing.Point(12, 30);
            memoEdit1.Name = global::ResourceStringTable.GetString(28962);
            memoEdit1.Size = new System.Drawing.Size(637, 114);
            memoEdit1.TabIndex = 0;
            memoEdit2.Location = new System.Drawing.Point(12, 169);
            memoEdit2.Name = global::ResourceStringTable.GetString(29000);
            memoEdit2.Size = new System.Drawing.Size(637, 200);
            memoEdit2.TabIndex = 1;
            labelControl1.Location = new System.Drawing.Point(12, 11);
            labelControl1.Name = global::ResourceStringTable.GetString(28955);
            labelControl1.Size = new System.Drawing.Size(73, 13);
            labelControl1.TabIndex = 2;
            labelControl1.Text = global::ResourceStringTable.GetString(28977);
            labelControl2.Location = new System.Drawing.Point(12, 150);
            labelControl2.Name = global::ResourceStringTable.GetString(29022);
            labelControl2.Size = new System.Drawing.Size(58, 13);
            labelControl2.TabIndex = 3;
            labelControl2.Text = global::ResourceStringTable.GetString(28943);
            simpleButtonOk.Location = new System.Drawing.Point(556, 377);
            simpleButtonOk.Name = global::ResourceStringTable.GetString(28986);
            simpleButtonOk.Size = new System.Drawing.Size(93, 23);
            simpleButtonOk.TabIndex = 4;
            simpleButtonOk.Text = global::ResourceStringTable.GetString(28949);
            simpleButtonOk.Click += new EventHandler(simpleButtonOk_Click);
            AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(661, 412);
            Controls.Add(simpleButtonOk);
            Controls.Add(labelControl2);
            Controls.Add(labelControl1);
            Controls.Add(memoEdit2);
            Controls.Add(memoEdit1);
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = global::ResourceStringTable.GetString(29049);
            StartPosition = FormStartPosition.CenterParent;
            Text = global::ResourceStringTable.GetString(29035);
            ((System.ComponentModel.ISupportInitialize)memoEdit1.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)memoEdit2.Properties).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
