/*
 * A login on one server and the chats held under it; the chat list is created empty on first read.
 */
using System;
using System.Collections.Generic;

namespace VeldaRel.UI {
	public class User {
		private IList<ChatHistory> chats;

		public virtual Guid Id { get; protected set; }
		public virtual string Login { get; set; }
		public virtual Server Server { get; set; }
		public virtual IList<ChatHistory> Chats {
			get { return chats ?? (chats = new List<ChatHistory>()); }
			set { chats = value; }
		}
	}
}
