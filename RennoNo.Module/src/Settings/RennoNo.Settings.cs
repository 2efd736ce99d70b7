/*
 * Plain settings classes hold window and form state: the explorer view's window state, size and
 * view style, the setup windows' sizes, the download form's choices, and the server form's
 * splitter and column layout. Each class only stores values through its properties. The
 * constructors, where present, supply defaults.
 */
using System;
using System.Reflection;
using System.Collections.Generic;
using AutoGRAPHShell;

namespace RennoNo.Module.Settings
{
	public class ExplorerViewSettings
	{
		private System.Windows.Forms.FormWindowState m_FormState;

		private System.Drawing.Size m_Size;

		private ExplorerViewStyle m_ViewStyle;

		public System.Windows.Forms.FormWindowState FormState
		{
			get { return m_FormState; }
			set { m_FormState = value; }
		}

		public System.Drawing.Size Size
		{
			get { return m_Size; }
			set { m_Size = value; }
		}

		public ExplorerViewStyle ViewStyle
		{
			get { return m_ViewStyle; }
			set { m_ViewStyle = value; }
		}

		/// <summary>
		/// FormState is not set, so it keeps the enum's zero value, FormWindowState.Normal.
		/// </summary>
		public ExplorerViewSettings()
		{
			this.Size = new System.Drawing.Size(540, 360);
			this.ViewStyle = ExplorerViewStyle.Table;
		}
	}

	/// <summary>
	/// With no constructor, both sizes start as Size.Empty (0 by 0) until a setter assigns them.
	/// </summary>
	public class SetupWindowsSettings
	{
		private System.Drawing.Size m_ServerSettingsWindowSize;

		private System.Drawing.Size m_UserSettingsWindowSize;

		public System.Drawing.Size ServerSettingsWindowSize
		{
			get { return m_ServerSettingsWindowSize; }
			set { m_ServerSettingsWindowSize = value; }
		}

		public System.Drawing.Size UserSettingsWindowSize
		{
			get { return m_UserSettingsWindowSize; }
			set { m_UserSettingsWindowSize = value; }
		}
	}

	public class DownloadSettingsFormSettings
	{
		private System.Drawing.Size m_WindowSize;

		private int m_nSelectedPresetIndex;

		private DateTime m_SelectedStartDateTime;

		private DateTime m_SelectedEndDateTime;

		private bool m_bDownloadPhoto;

		public System.Drawing.Size WindowSize
		{
			get { return m_WindowSize; }
			set { m_WindowSize = value; }
		}

		public int SelectedPresetIndex
		{
			get { return m_nSelectedPresetIndex; }
			set { m_nSelectedPresetIndex = value; }
		}

		public DateTime SelectedStartDateTime
		{
			get { return m_SelectedStartDateTime; }
			set { m_SelectedStartDateTime = value; }
		}

		public DateTime SelectedEndDateTime
		{
			get { return m_SelectedEndDateTime; }
			set { m_SelectedEndDateTime = value; }
		}

		public bool DownloadPhoto
		{
			get { return m_bDownloadPhoto; }
			set { m_bDownloadPhoto = value; }
		}

		public DownloadSettingsFormSettings()
		{
            // Default preset is the first entry, with photo download off.
            this.SelectedPresetIndex = 0;
            this.DownloadPhoto = false;
            DateTime dtNow = DateTime.UtcNow;
            // Truncates the current UTC time to midnight UTC today, keeping the UTC kind.
            DateTime dt = new DateTime(dtNow.Year, dtNow.Month, dtNow.Day, 0, 0, 0, DateTimeKind.Utc);
            // Start is midnight fourteen days before today.
            this.SelectedStartDateTime = dt.AddDays(-14.0);
            dt = this.SelectedStartDateTime;
            // Adding 15 days to the start gives midnight tomorrow, and minus one second gives
            // 23:59:59 today. The range therefore spans 15 whole days, today included.
            this.SelectedEndDateTime = dt.AddDays(15.0).AddSeconds(-1.0);
        }
	}

    public class ServerFormSettings
    {
        private int m_nSplitterPosition;

        private Dictionary<string, int> m_ColumnsPositions;

        private Dictionary<string, int> m_ColumnsWidths;

        public int SplitterPosition
        {
            get { return m_nSplitterPosition; }
            set { m_nSplitterPosition = value; }
        }

        public Dictionary<string, int> ColumnsPositions
        {
            get { return m_ColumnsPositions; }
            set { m_ColumnsPositions = value; }
        }

        public Dictionary<string, int> ColumnsWidths
        {
            get { return m_ColumnsWidths; }
            set { m_ColumnsWidths = value; }
        }

        public ServerFormSettings()
        {
            // The splitter starts at -1 rather than 0. Both dictionaries are created here, so they
            // are non-null after construction unless a setter later assigns null.
            this.SplitterPosition = -1;
            this.ColumnsPositions = new Dictionary<string, int>();
            this.ColumnsWidths = new Dictionary<string, int>();
        }
    }
}
