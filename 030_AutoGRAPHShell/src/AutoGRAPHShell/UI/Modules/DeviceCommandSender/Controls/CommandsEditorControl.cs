/*
 * Edits command data as plain text in a memo box, exposed through Commands, and raises
 * CommandsChanged when the memo's value changes; the designer buffers that event with a 300 ms
 * delay, so typing fires it after a pause. The setting-assistant button opens ConfigCommandForm
 * and, on OK, splices the generated command line into the text at the caret.
 */
using System;
using System.Windows.Forms;

namespace AutoGRAPHShell.UI.Modules.DeviceCommandSender.Controls
{
    /// <summary>
    /// 表示指令编辑的控件
    /// </summary>
    public partial class CommandsEditorControl : UserControl
    {
        /// <summary>
        /// 存放事件句柄的变量
        /// </summary>
        private EventHandler commandsChangedHandler;
        /// <summary>
        /// 指令改变事件
        /// </summary>
        public event EventHandler CommandsChanged
        {
            add
            {
                EventHandler handler;
                EventHandler eventHandler;
                // Lock-free subscription: combine the handler with a snapshot of the current
                // delegate and publish it with CompareExchange; if another thread changed the
                // field meanwhile, the exchange fails and the loop retries with the newer value.
                do
                {
                    handler = commandsChangedHandler;
                    eventHandler = handler;
                    handler += value;
                }
                while (eventHandler != System.Threading.Interlocked.CompareExchange(ref commandsChangedHandler, handler, eventHandler));
            }
            remove
            {
                EventHandler handler;
                EventHandler eventHandler;
                // Same retry loop as add, removing the handler from the snapshot.
                do
                {
                    handler = commandsChangedHandler;
                    eventHandler = handler;
                    handler -= value;
                }
                while (eventHandler != System.Threading.Interlocked.CompareExchange(ref commandsChangedHandler, handler, eventHandler));
            }
        }
        /// <summary>
        /// 触发指令改变事件
        /// </summary>
        protected virtual void OnCommandsChanged()
        {
            // Copied to a local so a handler removed on another thread between the null check and
            // the call cannot leave a null delegate to invoke.
            EventHandler handler = commandsChangedHandler;
            if (handler == null)
            {
                return;
            }
            handler(this, EventArgs.Empty);
        }
        /// <summary>
        /// 获取或设置要编辑的指令
        /// </summary>
        public string Commands
        {
            get
            {
                return commandsEdit.Text;
            }
            set
            {
                commandsEdit.Text = value;
            }
        }
        /// <summary>
        /// 初始化指令编辑控件
        /// </summary>
        public CommandsEditorControl()
        {
            InitializeComponent();
        }
        /// <summary>
        /// 响应指令文本框值改变事件
        /// </summary>
        private void OnCommandTextChanged(object sender, EventArgs e)
        {
            OnCommandsChanged();
        }
        /// <summary>
        /// 响应“指令配置助手”按钮点击事件
        /// </summary>
        private void OnSettingButtonClick(object sender, EventArgs e)
        {
            ConfigCommandForm dialog = new ConfigCommandForm();
            if (dialog.ShowDialog(this) != DialogResult.OK)
            {
                return;
            }
            //获取指令文本
            string text = dialog.GetCommandText() + Environment.NewLine;
            //获取光标
            int index = commandsEdit.SelectionStart;
            //设置新的文本
            commandsEdit.Text = commandsEdit.Text.Substring(0, commandsEdit.SelectionStart) + text +
                commandsEdit.Text.Substring(commandsEdit.SelectionStart + commandsEdit.SelectionLength);
            //设置光标
            commandsEdit.SelectionStart = index + text.Length;
        }
    }
}
