/*
 * Shows style swatches in a scrolling flow panel and lets the user pick, clone or delete them.
 * When settings are loaded, it adds four built-in styles and then the saved custom styles, each as
 * a UCStylePainter wired to the same clone, delete and select handlers, and it restores the saved
 * selection. When settings are saved, it writes back the GUID of the first selected painter and
 * the collections of every non-base painter. Shell must be assigned before settings load, because
 * every new painter goes through Shell.TranslateForm.
 */
using System.ComponentModel;
using System.Windows.Forms;

// ReSharper disable once CheckNamespace

namespace LorneDor.UI
{
    using System;
    using System.Drawing;
    using System.Linq;
    using AGInterfaces.UI;

    public partial class UCStylesSelector : ModuleControl
    {
        /// <summary>
        /// The four built-in collections, rebuilt with fixed GUIDs and colour pairs on each
        /// settings load.
        /// </summary>
        private AGStyleCollection _agStyleCollection1;
        private AGStyleCollection _agStyleCollection2;
        private AGStyleCollection _agStyleCollection3;
        private AGStyleCollection _agStyleCollection4;

        internal IAutoGRAPHShell Shell;

        public UCStylesSelector()

        {
            InitializeComponent();
        }

        private void UCStylesSelector_Load(object sender, EventArgs e)
        {
            _FlowLayout.Focus();
        }

        /// <summary>
        /// OnClone handler: wraps a new AGStyleCollection built from obj in a non-base painter and
        /// wires it like the rest. It appends the painter at the end of the panel and scrolls to
        /// it, so the copy is included in the next save.
        /// </summary>
        private void CloneStyle(AGStyleCollection obj)
        {
            var uc = new UCStylePainter(new AGStyleCollection(obj), false);
            Shell.TranslateForm(uc);
            uc.OnClone += this.CloneStyle;
            uc.OnDelete += this.DeleteStyle;
            uc.OnChangeSelected += this.SelectStyle;
            _FlowLayout.Controls.Add(uc);
            _FlowLayout.ScrollControlIntoView(uc);
        }

        /// <summary>
        /// Fills the panel in a fixed order: the four built-ins first, then the saved custom styles
        /// in their stored order.
        /// </summary>
        private void etwUCStylesSelector_GetControlSettings(object sender, ControlSettingsEventArgs e)
        {
            var settings = e.SettingsObject as ModComSettings;

            _agStyleCollection1 = Reporter.CreateStyleCollection(new Guid("d912509e-2e6a-438e-a548-37f34f856c0d"), Color.FromArgb(41, 60, 116), Color.FromArgb(190, 203, 233));

            var parente = new UCStylePainter(_agStyleCollection1, true);
            Shell.TranslateForm(parente);
            parente.OnClone += this.CloneStyle;
            parente.OnDelete += this.DeleteStyle;
            parente.OnChangeSelected += this.SelectStyle;
            _FlowLayout.Controls.Add(parente);
            // Gives a default selection before the saved GUID is matched further down.
            parente.Selected = true;


            _agStyleCollection2 = Reporter.CreateStyleCollection(new Guid("a84d7e72-181c-40ed-86fb-3ff2ffecec1a"),Color.Black,Color.FromKnownColor(KnownColor.DarkGray));

            var parente2 = new UCStylePainter(_agStyleCollection2, true);
            Shell.TranslateForm(parente2);
            parente2.OnClone += this.CloneStyle;
            parente2.OnDelete += this.DeleteStyle;
            parente2.OnChangeSelected += this.SelectStyle;
            _FlowLayout.Controls.Add(parente2);

            _agStyleCollection3 = Reporter.CreateStyleCollection(new Guid("cb70d720-cf13-4ecc-abe3-d6e23f0cae8d"),Color.Red,Color.IndianRed);

            var parenter = new UCStylePainter(_agStyleCollection3, true);
            Shell.TranslateForm(parenter);
            parenter.OnClone += this.CloneStyle;
            parenter.OnDelete += this.DeleteStyle;
            parenter.OnChangeSelected += this.SelectStyle;
            _FlowLayout.Controls.Add(parenter);

            _agStyleCollection4 = Reporter.CreateStyleCollection(new Guid("eb429d0f-6a47-40c4-b980-df716273b6af"),Color.Green,Color.LimeGreen);

            var parente3 = new UCStylePainter(_agStyleCollection4, true);
            Shell.TranslateForm(parente3);
            parente3.OnClone += this.CloneStyle;
            parente3.OnDelete += this.DeleteStyle;
            parente3.OnChangeSelected += this.SelectStyle;
            _FlowLayout.Controls.Add(parente3);

            foreach (var style in settings.StyleCollections)
            {
                var ucStylePainter = new UCStylePainter(style, false);
                Shell.TranslateForm(ucStylePainter);
                ucStylePainter.OnClone += this.CloneStyle;
                ucStylePainter.OnDelete += this.DeleteStyle;
                ucStylePainter.OnChangeSelected += this.SelectStyle;
                _FlowLayout.Controls.Add(ucStylePainter);
            }


            // Searches every painter, built-ins included, and the first GUID match wins. If
            // nothing matches, for example because the saved style was deleted, the else branch
            // selects the first control in the panel, which is the first built-in.
            var aux = _FlowLayout.Controls.OfType<UCStylePainter>().FirstOrDefault(x => x.agStyleCollection.Guid == settings.selectedStyleGuid);

            if (aux != null)
            {
                aux.Selected = true;
                
                aux.Focus();
                _FlowLayout.ScrollControlIntoView(aux);
            }
            else
            {
                var uc = this._FlowLayout.Controls[0] as UCStylePainter;
                if (uc != null)
                {
                    uc.Selected = true;
                    uc.Focus();
                    _FlowLayout.ScrollControlIntoView(uc);
                }
            }
        }

        private void etwUCStylesSelector_SetControlSettings(object sender, ControlSettingsEventArgs e)
        {
            var settings = e.SettingsObject as ModComSettings;

            // With no painter selected, FirstOrDefault stores the default Guid, and the next load
            // then falls back to the first built-in.
            settings.selectedStyleGuid = _FlowLayout.Controls.OfType<UCStylePainter>().Where(x => x.Selected).Select(x => x.agStyleCollection.Guid).FirstOrDefault();
            
            // Built-ins are left out because the load handler recreates them every time, and
            // saving them would add them a second time.
            var aux = _FlowLayout.Controls.OfType<UCStylePainter>().Where(x => x.isBase == false).Select(x => x.agStyleCollection).ToList();
            settings.StyleCollections = aux;
        }

        /// <summary>
        /// OnChangeSelected handler: clears Selected on every painter except obj and leaves obj's
        /// own state alone.
        /// </summary>
        private void SelectStyle(UCStylePainter obj)
        {
            foreach (var ucStylePainter in _FlowLayout.Controls.OfType<UCStylePainter>())
                if (ucStylePainter != obj)
                    ucStylePainter.Selected = false;
        }

        private void DeleteStyle(UCStylePainter obj)
        {
            // Removing the painter from the panel is what drops its style from the next save.
            _FlowLayout.Controls.Remove(obj);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }
        /// <summary>
        /// Docks the flow panel with auto-scroll and hooks the Load, GetControlSettings and
        /// SetControlSettings handlers.
        /// </summary>
        private void InitializeComponent()
        {
            this._FlowLayout = new System.Windows.Forms.FlowLayoutPanel();
            ((System.ComponentModel.ISupportInitialize)(this.bs)).BeginInit();
            this.SuspendLayout();
            // 
            // _FlowLayout
            // 
            this._FlowLayout.Location = new System.Drawing.Point(0, 0);
            this._FlowLayout.Name = "_FlowLayout";
            this._FlowLayout.Size = new System.Drawing.Size(491, 487);
            this._FlowLayout.TabIndex = 5;
            this._FlowLayout.Dock = System.Windows.Forms.DockStyle.Fill;
            this._FlowLayout.AutoScroll = true;
            //
            this.SetControlSettings += this.etwUCStylesSelector_SetControlSettings;
            this.GetControlSettings += this.etwUCStylesSelector_GetControlSettings;
            // 
            // UCStylesSelector
            // 
            this.Load += UCStylesSelector_Load;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this._FlowLayout);
            this.Size = new System.Drawing.Size(491, 487);
            this.Name = "UCStylesSelector";
            this.Text = "Potrero";
            this.SettingsGroupIndex = 2;
            ((System.ComponentModel.ISupportInitialize)(this.bs)).EndInit();
            this.ResumeLayout(false);
        }


        private System.ComponentModel.IContainer components;
        private FlowLayoutPanel _FlowLayout;
    }
}
