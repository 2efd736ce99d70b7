namespace AutoGRAPHShell.UI.Modules.Informer
{
    using AGInterfaces;
    using AGInterfaces.Classes;
    using AGInterfaces.UI;
    using DataLoader;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading;
    using System.Windows.Forms;
    /// <summary>
	/// Представляет класс клиента для проверки наличия сообщений с сервера.
	/// </summary>
	public class Informer : AutoGRAPHShell.Modules.Informer.Informer
    {
        /// <summary>
        /// Представляет таймер для проверки наличия сообщений с сервера.
        /// </summary>
        private System.Threading.Timer msgTimer;

        /// <summary>
        /// Инициализирует новый экземпляр класса Informer.
        /// </summary>
        /// <param name="shell">Оболочка, предоставляющая информацию для запуска проверки.</param>
        public Informer(AGInterfaces.IAutoGRAPHShell shell)
            : base(shell)
        {
        }

        public override bool IsCheckingStarted
        {
            get
            {
                return this.msgTimer != null && !this._isCheckingStopped;
            }
        }

        /// <summary>
        /// Запускает проверку наличия сообщений с сервера.
        /// </summary>
        public override void StartChecking()
        {
            //настройка таймера проверки нового сообщения на сервере
            this.msgTimer = new System.Threading.Timer(new System.Threading.TimerCallback(this.CheckMessages), null, System.Threading.Timeout.Infinite, System.Threading.Timeout.Infinite);
            this.msgTimer.Change(0, System.Threading.Timeout.Infinite);
        }

        /// <summary>
        /// Останавливает проверку наличия сообщений с сервера.
        /// </summary>
        public override void StopChecking()
        {
            if (this.msgTimer != null)
            {
                this.msgTimer.Dispose();
            }
            this._isCheckingStopped = true;
        }

        /// <summary>
        /// Проверяет наличие сообщений с сервера.
        /// </summary>
        /// <param name="user">The user.</param>
        public override void CheckMessages(object user)
        {
            foreach (var singleLoader in this._loaders)
            {
				this._loader = singleLoader;
				this.ShowMessages(base.GetUserMessages(this._loader.UserLogin));
            }

            if (!this._isCheckingStopped)
            {
                this.msgTimer.Change(1800000, System.Threading.Timeout.Infinite);
            }
        }


        /// <summary>
        /// Отображает сообщения, обработанные методом ReadMessage.
        /// </summary>
        /// <param name="msgs">Список сообщений.</param>
        public override void ShowMessages(List<Msg> msgs)
        {
            if (msgs != null && msgs.Any())
            {
                foreach (Msg msg in msgs)
                {
                    var stashedMsg = msg;
                    this._shell.InvokeMethod(new System.Action(() =>
                    {
                        MsgBox f = MsgBox.Show(stashedMsg);
                        ((AGInterfaces.UI.IAutoGRAPHShell)this._shell).TranslateForm(f);
                        f.ConfigureMessage();
                    }));
                    base.ReadMessage(msg);
                }
            }
        }
    }
}
