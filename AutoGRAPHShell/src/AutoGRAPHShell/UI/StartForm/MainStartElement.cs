using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using AGInterfaces;
using DevExpress.XtraEditors;

namespace AutoGRAPHShell.UI.StartForm
{
	/// <summary>
	/// The first element of the start form: make a new scheme, open one of the schemes stored on this PC
	/// (the recently used ones first) or sign in to a server and take a scheme from there.
	/// <see cref="SchemeOpening"/> tells the form that a scheme is being opened, so that it closes.
	/// </summary>
	public class MainStartElement : StartElementBase
	{
		[Translatable]
		public string str_NewScheme = "New scheme";

		[Translatable]
		public string str_ConnectToServer = "Schemes on the server";

		[Translatable]
		public string str_LocalSchemes = "Schemes on this computer";

		[Translatable]
		public string str_Open = "Open";

		private LocalSchemesProvider schemesProvider;

		private IContainer components;

		private TableLayoutPanel layoutPanel;

		private SimpleButton btnNewScheme;

		private SimpleButton btnConnect;

		private LabelControl lblLocalSchemes;

		private ListBoxControl lbSchemes;

		private SimpleButton btnOpen;

		/// <summary>
		/// A scheme is being opened (a new one or a stored one): the start form has done its work.
		/// </summary>
		public event EventHandler SchemeOpening;

		public MainStartElement()
		{
			InitializeComponent();
		}

		/// <summary>
		/// The stored schemes, in the order they are offered: recently used first, then the others by name.
		/// </summary>
		public IList<AGScheme> LocalSchemes
		{
			get { return lbSchemes.Items.Cast<AGScheme>().ToList(); }
		}

		protected virtual void OnSchemeOpening()
		{
			SchemeOpening?.Invoke(this, EventArgs.Empty);
		}

		/// <summary>
		/// Lists the stored schemes again (a scheme may have been taken from the server meanwhile).
		/// </summary>
		public void RefreshSchemes()
		{
			if (schemesProvider == null)
				schemesProvider = new LocalSchemesProvider();
			else
				schemesProvider.Update();

			IList<Guid> recent = schemesProvider.RecentlyUsedSchemesIds;
			IEnumerable<AGScheme> ordered = schemesProvider.Schemes
				.Where(s => recent.Contains(s.GUID))
				.OrderBy(s => recent.IndexOf(s.GUID))
				.Concat(schemesProvider.Schemes
					.Where(s => !recent.Contains(s.GUID))
					.OrderBy(s => s.Caption, StringComparer.CurrentCultureIgnoreCase));

			lbSchemes.BeginUpdate();
			try
			{
				lbSchemes.Items.Clear();
				foreach (AGScheme scheme in ordered)
					lbSchemes.Items.Add(scheme);
			}
			finally
			{
				lbSchemes.EndUpdate();
			}

			if (lbSchemes.Items.Count > 0)
				lbSchemes.SelectedIndex = 0;

			UpdateOpenEnabled();
		}

		/// <summary>
		/// Opens the stored scheme (the start form closes first).
		/// </summary>
		public async void OpenScheme(AGScheme scheme)
		{
			if (scheme == null)
				return;

			OnSchemeOpening();
			await AppState.ImportSchemeAsync(scheme.GUID, SchemeOpenMode.Normal, null);
		}

		private void UpdateOpenEnabled()
		{
			btnOpen.Enabled = lbSchemes.SelectedItem is AGScheme;
		}

		private void MainStartElement_Load(object sender, EventArgs e)
		{
			btnNewScheme.Text = str_NewScheme;
			btnConnect.Text = str_ConnectToServer;
			lblLocalSchemes.Text = str_LocalSchemes;
			btnOpen.Text = str_Open;

			if (!DesignMode)
				RefreshSchemes();
		}

		private void MainStartElement_ParentChanged(object sender, EventArgs e)
		{
			// shown again after going back from another element
			if (Parent != null && schemesProvider != null)
				RefreshSchemes();
		}

		private void btnNewScheme_Click(object sender, EventArgs e)
		{
			var element = new NewSchemeStartElement();
			element.SchemeOpening += (s, a) => OnSchemeOpening();
			OnGoToNextElement(new StartElementEventArgs(element));
		}

		private void btnConnect_Click(object sender, EventArgs e)
		{
			OnGoToNextElement(new StartElementEventArgs(new AuthStartElement()));
		}

		private void btnOpen_Click(object sender, EventArgs e)
		{
			OpenScheme(lbSchemes.SelectedItem as AGScheme);
		}

		private void lbSchemes_DoubleClick(object sender, EventArgs e)
		{
			OpenScheme(lbSchemes.SelectedItem as AGScheme);
		}

		private void lbSchemes_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode != Keys.Return)
				return;

			e.Handled = true;
			e.SuppressKeyPress = true;
			OpenScheme(lbSchemes.SelectedItem as AGScheme);
		}

		private void lbSchemes_SelectedIndexChanged(object sender, EventArgs e)
		{
			UpdateOpenEnabled();
		}

		private void lbSchemes_Format(object sender, ListControlConvertEventArgs e)
		{
			var scheme = e.ListItem as AGScheme;
			if (scheme != null)
				e.Value = scheme.Caption;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
				components.Dispose();

			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			components = new Container();
			layoutPanel = new TableLayoutPanel();
			btnNewScheme = new SimpleButton();
			btnConnect = new SimpleButton();
			lblLocalSchemes = new LabelControl();
			lbSchemes = new ListBoxControl();
			btnOpen = new SimpleButton();
			layoutPanel.SuspendLayout();
			SuspendLayout();

			layoutPanel.ColumnCount = 2;
			layoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
			layoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
			layoutPanel.RowCount = 4;
			layoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 40F));
			layoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 22F));
			layoutPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
			layoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 32F));
			layoutPanel.Controls.Add(btnNewScheme, 0, 0);
			layoutPanel.Controls.Add(btnConnect, 1, 0);
			layoutPanel.Controls.Add(lblLocalSchemes, 0, 1);
			layoutPanel.SetColumnSpan(lblLocalSchemes, 2);
			layoutPanel.Controls.Add(lbSchemes, 0, 2);
			layoutPanel.SetColumnSpan(lbSchemes, 2);
			layoutPanel.Controls.Add(btnOpen, 1, 3);
			layoutPanel.Dock = DockStyle.Fill;
			layoutPanel.Padding = new Padding(6);
			layoutPanel.Name = "layoutPanel";

			btnNewScheme.Dock = DockStyle.Fill;
			btnNewScheme.Name = "btnNewScheme";
			btnNewScheme.TabIndex = 0;
			btnNewScheme.Click += btnNewScheme_Click;

			btnConnect.Dock = DockStyle.Fill;
			btnConnect.Name = "btnConnect";
			btnConnect.TabIndex = 1;
			btnConnect.Click += btnConnect_Click;

			lblLocalSchemes.Dock = DockStyle.Fill;
			lblLocalSchemes.Name = "lblLocalSchemes";
			lblLocalSchemes.TabIndex = 2;

			lbSchemes.Dock = DockStyle.Fill;
			lbSchemes.Name = "lbSchemes";
			lbSchemes.TabIndex = 3;
			lbSchemes.FormattingEnabled = true;
			lbSchemes.Format += lbSchemes_Format;
			lbSchemes.SelectedIndexChanged += lbSchemes_SelectedIndexChanged;
			lbSchemes.DoubleClick += lbSchemes_DoubleClick;
			lbSchemes.KeyDown += lbSchemes_KeyDown;

			btnOpen.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			btnOpen.Name = "btnOpen";
			btnOpen.Size = new Size(90, 24);
			btnOpen.TabIndex = 4;
			btnOpen.Click += btnOpen_Click;

			AutoScaleDimensions = new SizeF(6F, 13F);
			AutoScaleMode = AutoScaleMode.Font;
			Controls.Add(layoutPanel);
			Name = "MainStartElement";
			Size = new Size(461, 270);
			Load += MainStartElement_Load;
			ParentChanged += MainStartElement_ParentChanged;
			layoutPanel.ResumeLayout(false);
			ResumeLayout(false);
		}
	}
}
