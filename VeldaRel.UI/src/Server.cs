/*
 * A server host holding its users and devices; both lists are created empty on first read.
 */
using System;
using System.Collections.Generic;

namespace VeldaRel.UI {
	public class Server {
		private IList<User> users;
		private IList<Device> devices;

		public virtual Guid Id { get; protected set; }
		public virtual string Host { get; set; }
		public virtual IList<User> Users {
			get { return users ?? (users = new List<User>()); }
			set { users = value; }
		}
		public virtual IList<Device> Devices {
			get { return devices ?? (devices = new List<Device>()); }
			set { devices = value; }
		}
	}
}
