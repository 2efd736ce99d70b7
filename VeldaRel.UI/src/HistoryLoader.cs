/*
 * Opens one NHibernate session on ChatHistory.db in the given folder, creating the empty file when
 * it is missing, and saves, loads and deletes chat records through it. Each call wraps its work in
 * its own transaction, and only SaveMessage and RemoveChat commit. The Load methods return null
 * when nothing matches. The session stays open until Dispose closes it.
 */
using NHibernate;
using System;
using System.Linq;
using System.IO;

namespace VeldaRel.UI {
	public class HistoryLoader : IDisposable {
		const string CHAT_FILE = "ChatHistory.db";
		readonly ISession session;

		public HistoryLoader(string folder) {
			string chatFile = Path.Combine(folder, CHAT_FILE);
			if(!File.Exists(chatFile)) {
				// Create and close at once, leaving an empty file and no open handle.
				File.Create(chatFile).Close();
			}
			session = NHibernateHelper.OpenSession(chatFile);
		}

		public void SaveMessage(ChatMessage cm) {
			using(ITransaction transaction = session.BeginTransaction()) {
				session.SaveOrUpdate(cm);
				transaction.Commit();
			}
		}

		public T LoadMessage<T>(Guid id) where T : ChatMessage {
			using(ITransaction transaction = session.BeginTransaction()) {
				// Reads need no commit; disposing the transaction without Commit rolls it back,
				// which changes nothing for a Get.
				return session.Get<T>(id);
			}
		}

		public void RemoveChat(ChatHistory chat) {
			using(ITransaction transaction = session.BeginTransaction()) {
				session.Delete(chat);
				transaction.Commit();
			}
		}

		/// <summary>
		/// The chat of the user (login on the server host) with the device; null when none is stored.
		/// </summary>
		public ChatHistory LoadChat(string server, string login, int serial) {
			using(ITransaction transaction = session.BeginTransaction()) {
				return session.Query<ChatHistory>().FirstOrDefault(c => c.User.Login == login && c.User.Server.Host == server && c.Device.Serial == serial);
			}
		}

		public User LoadUser(Server server, string login) {
			using(ITransaction transaction = session.BeginTransaction()) {
				return session.Query<User>().FirstOrDefault(u => u.Login == login && u.Server == server);
			}
		}

		public Server LoadServer(string server) {
			using(ITransaction transaction = session.BeginTransaction()) {
				return session.Query<Server>().FirstOrDefault(u => u.Host == server);
			}
		}

		public Device LoadDevice(int serial) {
			using(ITransaction transaction = session.BeginTransaction()) {
				return session.Query<Device>().FirstOrDefault(d => d.Serial == serial);
			}
		}

		public void Dispose() {
			session.Close();
			if(session as IDisposable != null)
				(session as IDisposable).Dispose();
		}
	}
}
