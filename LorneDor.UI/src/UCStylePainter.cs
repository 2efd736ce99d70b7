using System;
using System.Drawing;
using System.Windows.Forms;

namespace LorneDor.UI
{
    /// <summary>
    /// One style set in the styles sheet: its two colours painted as a sample, a button that copies it and, for a
    /// set of the user's own (not a built-in), one that deletes it; a click selects it.
    /// </summary>
    public class UCStylePainter : UserControl
    {
        public readonly AGStyleCollection agStyleCollection;
        public readonly bool isBase;
        private bool selected;
        private readonly Button btnClone;
        private readonly Button btnDelete;

        public event Action<AGStyleCollection> OnClone;
        public event Action<UCStylePainter> OnDelete;
        public event Action<UCStylePainter> OnChangeSelected;

        public UCStylePainter(AGStyleCollection styleCollection, bool isBase)
        {
            agStyleCollection = styleCollection;
            this.isBase = isBase;
            Size = new Size(150, 90);
            Margin = new Padding(4);
            btnClone = new Button { Name = "btnClone", Text = "Clone", Location = new Point(4, 60), Size = new Size(68, 24) };
            btnDelete = new Button { Name = "btnDelete", Text = "Delete", Location = new Point(78, 60), Size = new Size(68, 24), Enabled = !isBase };
            btnClone.Click += (s, e) => OnClone?.Invoke(agStyleCollection);
            btnDelete.Click += (s, e) => OnDelete?.Invoke(this);
            Controls.Add(btnClone);
            Controls.Add(btnDelete);
            Click += (s, e) => Selected = true;
        }

        /// <summary>Whether this set is the chosen one; choosing it tells the sheet, which clears the others.</summary>
        public bool Selected
        {
            get => selected;
            set
            {
                selected = value;
                Invalidate();
                if (value)
                    OnChangeSelected?.Invoke(this);
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            using (var main = new SolidBrush(agStyleCollection.GetMainColor()))
                e.Graphics.FillRectangle(main, 4, 4, Width - 8, 26);
            using (var sub = new SolidBrush(agStyleCollection.GetSubColor()))
                e.Graphics.FillRectangle(sub, 4, 30, Width - 8, 26);
            if (selected)
                e.Graphics.DrawRectangle(SystemPens.Highlight, 0, 0, Width - 1, Height - 1);
        }
    }
}
