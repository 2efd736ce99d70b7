using System;
using System.Collections.Generic;
using System.Linq;
using AGInterfaces.Classes;
using DataLoader;

namespace AutoGRAPHShell.Modules.Informer
{
    /// <summary>
    /// Checks the servers the user works with for messages meant for them. It keeps one loader per
    /// server; CheckMessages reads each server's unread messages, ShowMessages shows them and
    /// ReadMessage tells the server they were seen. AutoGRAPHShell.UI.Modules.Informer.Informer adds
    /// the timer that checks and the windows that show the messages.
    /// </summary>
    public class Informer
    {
        protected readonly AGInterfaces.IAutoGRAPHShell _shell;

        /// <summary>The loaders of the servers that are checked.</summary>
        protected readonly List<IDataLoader> _loaders = new List<IDataLoader>();

        /// <summary>The loader whose messages are being handled.</summary>
        protected IDataLoader _loader;

        protected bool _isCheckingStopped;

        private bool _isCheckingStarted;

        public Informer(AGInterfaces.IAutoGRAPHShell shell)
        {
            _shell = shell;
        }

        public virtual bool IsCheckingStarted => _isCheckingStarted && !_isCheckingStopped;

        /// <summary>Checks the servers once.</summary>
        public virtual void StartChecking()
        {
            _isCheckingStarted = true;
            _isCheckingStopped = false;
            CheckMessages(null);
        }

        public virtual void StopChecking()
        {
            _isCheckingStopped = true;
        }

        /// <summary>Reads and shows the messages of every server.</summary>
        public virtual void CheckMessages(object user)
        {
            foreach (var singleLoader in _loaders.ToArray())
            {
                _loader = singleLoader;
                ShowMessages(GetUserMessages(_loader.UserLogin));
            }
        }

        /// <summary>Marks the messages read; the windows' part shows them first.</summary>
        public virtual void ShowMessages(List<Msg> msgs)
        {
            if (msgs == null)
                return;
            foreach (var msg in msgs)
                ReadMessage(msg);
        }

        /// <summary>The unread messages of login on the current server (none when it can't be reached).</summary>
        public List<Msg> GetUserMessages(string login)
        {
            if (_loader == null)
                return new List<Msg>();
            try
            {
                return (_loader.GetUserMessages(login) ?? new ServerMessage[0])
                    .Select(m => new Msg { Id = m.Id, Text = m.Text, Important = m.Important, Modal = m.Modal, Duration = m.Duration })
                    .ToList();
            }
            catch (Exception ex)
            {
                _shell?.Logger?.LogError("Informer, messages of " + login + " could not be read: ", ex, new object[0]);
                return new List<Msg>();
            }
        }

        /// <summary>Tells the current server the message was seen.</summary>
        public void ReadMessage(Msg msg)
        {
            if (_loader == null || msg == null)
                return;
            try
            {
                _loader.MarkMessageRead(msg.Id);
            }
            catch (Exception ex)
            {
                _shell?.Logger?.LogError("Informer, message " + msg.Id + " could not be marked read: ", ex, new object[0]);
            }
        }

        /// <summary>Adds a server to check; a second loader for the same server replaces the first.</summary>
        public void AddLoader(IDataLoader loader)
        {
            lock (_loaders)
            {
                var old = GetLoader(loader.Host);
                if (old != null)
                    _loaders.Remove(old);
                _loaders.Add(loader);
            }
        }

        /// <summary>The loader of the server host, or null.</summary>
        public IDataLoader GetLoader(string host)
        {
            lock (_loaders)
                return _loaders.FirstOrDefault(l => string.Equals(l.Host, host, StringComparison.OrdinalIgnoreCase));
        }

        public void RemoveLoader(IDataLoader loader)
        {
            lock (_loaders)
                _loaders.Remove(loader);
        }
    }
}
