/*
 * Edits one context-bar item: setting ContextItem loads its caption, description and group-begin
 * flag into the editors, and each editor's change handler writes its value straight back into the
 * item. Buttons also show the commands editor, whose CommandsChanged event copies the command text
 * into the button, while other items hide it and show the empty spacer instead. The control stays
 * disabled while no item is set.
 */
using System;
using System.Windows.Forms;
using AutoGRAPHShell.Modules.DeviceCommandSender.Settings;

namespace AutoGRAPHShell.UI.Modules.DeviceCommandSender.Controls
{
	/// <summary>
	/// 表示指令设置控件
	/// </summary>
	public partial class CommandSettingsControl : UserControl
	{
		/// <summary>
		/// 获取或设置要编辑的项
		/// </summary>
		internal IContextBarItem ContextItem
		{
			get
			{
				return item;
			}
			set
			{
				// Cleared first so the change handlers fired while OnItemChanged fills the editors
				// find no item and write nothing back; the new item is stored only after loading.
				item = null;
				OnItemChanged(value);
				item = value;
			}
		}
		IContextBarItem item;
		/// <summary>
		/// 初始化指令设置控件
		/// </summary>
		public CommandSettingsControl()
		{
			InitializeComponent();
			// Starts with no item, which leaves the control disabled.
			ContextItem = null;
		}
		/// <summary>
		/// 聚焦输入框
		/// </summary>
		public void FocusStart()
		{
			captionEdit.Focus();
		}
		/// <summary>
		/// 响应项被修改事件
		/// </summary>
		void OnItemChanged(IContextBarItem value)
		{
			ResetEditors();
			Enabled = value != null;
			if (value == null)
			{
				return;
			}
			//设置公共属性
			captionEdit.Text = value.Caption;
			descriptionEdit.Text = value.Description;
			groupCheck.Checked = value.BeginGroup;
			//判断是否为指令
			IContextBarButton button = value as IContextBarButton;
			bool isBarButton = button != null;
			layoutControlItem4.Visibility = isBarButton ? DevExpress.XtraLayout.Utils.LayoutVisibility.Always : DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
			emptySpaceItem1.Visibility = isBarButton ? DevExpress.XtraLayout.Utils.LayoutVisibility.Never : DevExpress.XtraLayout.Utils.LayoutVisibility.Always;
			commandsEditor.Commands = isBarButton ? button.Commands : null;
		}
		/// <summary>
		/// 响应指令提示文本框修改事件
		/// </summary>
		void OnCaptionTextChanged(object sender, EventArgs e)
		{
			if (item == null)
			{
				return;
			}
			item.Caption = (string)captionEdit.EditValue;
		}
		/// <summary>
		/// 响应指令描述文本框修改事件
		/// </summary>
		void OnDescriptionTextChanged(object sender, EventArgs e)
		{
			if (item == null)
			{
				return;
			}
			item.Description = (string)descriptionEdit.EditValue;
		}
		/// <summary>
		/// 响应分组开始状态改变事件
		/// </summary>
		void OnGroupBeginChanged(object sender, EventArgs e)
		{
			if (item == null)
			{
				return;
			}
			item.BeginGroup = groupCheck.Checked;
		}
		/// <summary>
		/// 响应指令改变事件
		/// </summary>
		void OnCommandsChanged(object sender, EventArgs e)
		{
			// Only a ContextBarButton receives the command text; for any other item, or none, the
			// change is dropped.
			ContextBarButton button = item as ContextBarButton;
			if (button == null)
			{
				return;
			}
			button.Commands = commandsEditor.Commands;
		}
	}
}
