/*
 * A device known by its serial number and linked to servers and chats; both lists are created
 * empty on first read. AddServer changes only this device's list, not the server's Devices.
 */
using System;
using System.Collections.Generic;

namespace VeldaRel.UI {
	public class Device {
		private IList<Server> servers;
		private IList<ChatHistory> chats;

		public virtual Guid Id { get; protected set; }
		public virtual int Serial { get; set; }
		public virtual IList<Server> Servers {
			get { return servers ?? (servers = new List<Server>()); }
			set { servers = value; }
		}
		public virtual IList<ChatHistory> Chats {
			get { return chats ?? (chats = new List<ChatHistory>()); }
			set { chats = value; }
		}

		public virtual void AddServer(Server server) {
			Servers.Add(server);
		}
	}
}
