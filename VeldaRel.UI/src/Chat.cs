/*
 * Polls data loader servers for chat files exchanged with devices, sends text messages and files
 * to devices, and records both directions in a local history store. Loaders are kept per server
 * host, and a one-shot timer started by Start runs CheckMessage, which lists incoming and outgoing
 * files for every known device serial and collects the new ones per device. ShowIncomingMessages
 * then downloads and parses only the files of the selected device (LoaderDevice). Sending picks
 * the loader by the device's server host, uploads through PutFile, then raises events and saves
 * history. SetShell, SetSettings, AddLoaders and SetDeviceGuids have to run before Start for a
 * poll to find anything.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Media;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using VeldaRel.UI.Properties;
using AGInterfaces;
using AGInterfaces.UI;
using AGInterfaces.UI.ModuleProviders;
using DataLoader;
using TaskInfo;
using AutoGRAPHShell.Modules.OnlineDeviceProvider;

namespace VeldaRel.UI
{
	public partial class Chat : IDisposable
	{
		/// <summary>
		/// When set and InvokeRequired is true, every Fire method marshals its handler onto this
		/// object's thread with a blocking Invoke; otherwise handlers run on the caller's thread,
		/// which for polling is the timer's thread-pool thread.
		/// </summary>
		public ISynchronizeInvoke		SynchronizingObject;
		event EventHandler<ErrorEventArgs>	ErrorEvent;
		/// <summary>
		/// Subscription is lock-free: read the current delegate, combine it with the new one, and
		/// publish only if no other thread replaced it in between, retrying otherwise.
		/// </summary>
		public event EventHandler<ErrorEventArgs> Error
		{
			add
			{
				EventHandler<ErrorEventArgs> oldHandler;
				EventHandler<ErrorEventArgs> newHandler;
				do
				{
					oldHandler	= ErrorEvent;
					newHandler	= (EventHandler<ErrorEventArgs>)Delegate.Combine(oldHandler, value);
				} while(Interlocked.CompareExchange(ref ErrorEvent, newHandler, oldHandler) != oldHandler);
			}
			remove
			{
				EventHandler<ErrorEventArgs> oldHandler;
				EventHandler<ErrorEventArgs> newHandler;
				do
				{
					oldHandler	= ErrorEvent;
					newHandler	= (EventHandler<ErrorEventArgs>)Delegate.Remove(oldHandler, value);
				} while(Interlocked.CompareExchange(ref ErrorEvent, newHandler, oldHandler) != oldHandler);
			}
		}

		event EventHandler<MessageEventArgs>	MessageAddingEvent;
		/// <summary>
		/// Raised for each text message shown live or replayed from history; subscription uses the
		/// same compare-exchange loop as Error.
		/// </summary>
		public event EventHandler<MessageEventArgs> MessageAdding
		{
			add
			{
				EventHandler<MessageEventArgs> oldHandler;
				EventHandler<MessageEventArgs> newHandler;
				do
				{
					oldHandler	= MessageAddingEvent;
					newHandler	= (EventHandler<MessageEventArgs>)Delegate.Combine(oldHandler, value);
				} while(Interlocked.CompareExchange(ref MessageAddingEvent, newHandler, oldHandler) != oldHandler);
			}
			remove
			{
				EventHandler<MessageEventArgs> oldHandler;
				EventHandler<MessageEventArgs> newHandler;
				do
				{
					oldHandler	= MessageAddingEvent;
					newHandler	= (EventHandler<MessageEventArgs>)Delegate.Remove(oldHandler, value);
				} while(Interlocked.CompareExchange(ref MessageAddingEvent, newHandler, oldHandler) != oldHandler);
			}
		}

		event EventHandler<FileEventArgs>	FileAddingEvent;
		/// <summary>
		/// Raised for each sent or received file, with the full local path; subscription uses the
		/// same compare-exchange loop as Error.
		/// </summary>
		public event EventHandler<FileEventArgs> FileAdding
		{
			add
			{
				EventHandler<FileEventArgs> oldHandler;
				EventHandler<FileEventArgs> newHandler;
				do
				{
					oldHandler	= FileAddingEvent;
					newHandler	= (EventHandler<FileEventArgs>)Delegate.Combine(oldHandler, value);
				} while(Interlocked.CompareExchange(ref FileAddingEvent, newHandler, oldHandler) != oldHandler);
			}
			remove
			{
				EventHandler<FileEventArgs> oldHandler;
				EventHandler<FileEventArgs> newHandler;
				do
				{
					oldHandler	= FileAddingEvent;
					newHandler	= (EventHandler<FileEventArgs>)Delegate.Remove(oldHandler, value);
				} while(Interlocked.CompareExchange(ref FileAddingEvent, newHandler, oldHandler) != oldHandler);
			}
		}

		event EventHandler<ReadedMessageEventArgs>	MessageReadedEvent;
		/// <summary>
		/// Raised when a device reports an outgoing message as read, and when history replays a
		/// read message.
		/// </summary>
		public event EventHandler<ReadedMessageEventArgs> MessageReaded
		{
			add
			{
				EventHandler<ReadedMessageEventArgs> oldHandler;
				EventHandler<ReadedMessageEventArgs> newHandler;
				do
				{
					oldHandler	= MessageReadedEvent;
					newHandler	= (EventHandler<ReadedMessageEventArgs>)Delegate.Combine(oldHandler, value);
				} while(Interlocked.CompareExchange(ref MessageReadedEvent, newHandler, oldHandler) != oldHandler);
			}
			remove
			{
				EventHandler<ReadedMessageEventArgs> oldHandler;
				EventHandler<ReadedMessageEventArgs> newHandler;
				do
				{
					oldHandler	= MessageReadedEvent;
					newHandler	= (EventHandler<ReadedMessageEventArgs>)Delegate.Remove(oldHandler, value);
				} while(Interlocked.CompareExchange(ref MessageReadedEvent, newHandler, oldHandler) != oldHandler);
			}
		}

		/// <summary>
		/// PlaySound skips playback until IsLoadCompleted is true, so the alert is only heard after
		/// this background load has finished.
		/// </summary>
		public void				LoadAsyncSound()
		{
			SoundPlayer	player = COMBrowserSound;
			if(player != null) player.LoadAsync();
		}
		void					PlaySound()
		{
			// The loop runs at most once and works as an if with early exits: nothing plays when
			// sound is disabled or loading has not completed.
			while(Settings.EnableSound)
			{
				if(COMBrowserSound == null || !COMBrowserSound.IsLoadCompleted) break;
				COMBrowserSound.Play();
				break;
			}
		}

		void					FireErrorEvent(ErrorType type, string message = null)
		{
			// The handler is copied to a local so a concurrent unsubscribe cannot null it between
			// the check and the call; the loop with its unconditional break acts as an if.
			EventHandler<ErrorEventArgs>	handler = ErrorEvent;

			while(handler != null)
			{
				if(SynchronizingObject != null && SynchronizingObject.InvokeRequired)
				{
					// Invoke waits until the target thread has run the handler, so a slow handler
					// also holds up the polling thread.
					SynchronizingObject.Invoke(handler, new object[] { this, new ErrorEventArgs(type, message) });
				}
				else handler(this, new ErrorEventArgs(type, message));
				break;
			}
		}
		void					FireMessageAddingEvent(Guid id, DateTime dateTime, string user, string text, bool outgoing = false)
		{
			EventHandler<MessageEventArgs>	handler = MessageAddingEvent;

			while(handler != null)
			{
				if(SynchronizingObject != null && SynchronizingObject.InvokeRequired)
				{
					SynchronizingObject.Invoke(handler, new object[] { this, new MessageEventArgs(id, dateTime, user, text, outgoing) });
				}
				else handler(this, new MessageEventArgs(id, dateTime, user, text, outgoing));
				break;
			}
		}
		void					FireFileAddingEvent(DateTime dateTime, string user, string file, bool outgoing = false)
		{
			EventHandler<FileEventArgs>	handler = FileAddingEvent;

			while(handler != null)
			{
				if(SynchronizingObject != null && SynchronizingObject.InvokeRequired)
				{
					SynchronizingObject.Invoke(handler, new object[] { this, new FileEventArgs(dateTime, user, file, outgoing) });
				}
				else handler(this, new FileEventArgs(dateTime, user, file, outgoing));
				break;
			}
		}
		void					FireMessageReadedEvent(Guid id, DateTime dateTime)
		{
			EventHandler<ReadedMessageEventArgs>	handler = MessageReadedEvent;

			while(handler != null)
			{
				if(SynchronizingObject != null && SynchronizingObject.InvokeRequired)
				{
					SynchronizingObject.Invoke(handler, new object[] { this, new ReadedMessageEventArgs(id, dateTime) });
				}
				else handler(this, new ReadedMessageEventArgs(id, dateTime));
				break;
			}
		}

		public void				SetShell(AGInterfaces.UI.IAutoGRAPHShell shell)
		{
			Shell = shell;
		}
		public void				SetSettings(ModIndSettings settings)
		{
			Settings = settings;
		}
		public bool				IsLoadersExists()
		{
			return Loaders.Any();
		}

		/// <summary>
		/// Adds a loader for each server reported by any module implementing IServerInfo; servers
		/// whose password is null are skipped, and hosts already registered are ignored inside
		/// AddNewLoader.
		/// </summary>
		public void				AddLoaders(AGInterfaces.UI.IAutoGRAPHShell shellProvider)
		{
			var moduleGuids = shellProvider.GetModulesGuidArray(m => m is IServerInfo);
			for(int index = 0; index < moduleGuids.Length; index++)
			{
				var moduleGuid	= moduleGuids[index];
				var serverInfo	= shellProvider.GetModuleInfo(moduleGuid)?.module as IServerInfo;
				if(serverInfo == null) continue;
				var servers		= serverInfo.GetServers();
				foreach(var server in servers)
				{
					if(server == null || server.Password == null) continue;
					AddNewLoader(server, shellProvider);
				}
			}
		}
		public void				AddNewLoader(HostSetting hostSettings, AGInterfaces.UI.IAutoGRAPHShell shell)
		{
			// Loaders are keyed by host alone, so a second entry for the same host with another
			// port or login adds nothing.
			if(Loaders.Select(v => v.Value.Host).Contains(hostSettings.Host)) return;

			// Only Version43 hosts get a loader; any other version leaves the switch without
			// adding one.
			switch(hostSettings.Version)
			{
			case AGInterfaces.ServerVersion.Version43:
				{
					// The new loader is wrapped by the shell's proxy provider for TCP; if the
					// result is not an IDataLoader, nothing is stored.
					var loader = shell.ProxyProvider.AttachProxy(DataLoaderFactory.Create(DataLoader.ServerVersion.Version43, hostSettings.Host, hostSettings.Port, hostSettings.Login, hostSettings.Password, false), ProxyTarget.TCP) as IDataLoader;
					if(loader == null) break;
					Loaders[hostSettings.Host] = loader;
				}
				break;
			}
		}
		/// <summary>
		/// Removes by host only; an unknown host does nothing.
		/// </summary>
		public void				RemoveLoaders(HostSetting hostSettings)
		{
			if(Loaders.ContainsKey(hostSettings.Host))
			{
				IDataLoader loader;
				Loaders.TryRemove(hostSettings.Host, out loader);
			}
		}
		internal Guid[]			GetDeviceGuidsSource()
		{
			// Maps the serials that had new files in the last poll, in either direction, back to
			// device GUIDs without duplicates. ShowIncomingMessages removes the selected device's
			// entries, so after a poll it is not in this list.
			return HistoryLoadDateNotAsked.Keys.Select(v => DeviceGuids[v]).Concat(HistoryLoadDateAnswered.Keys.Select(v => DeviceGuids[v])).Distinct().ToArray();
		}
		internal bool			IsConnectedToCurrHost()
		{
			// True only when the selected device has a server host and a loader is registered for
			// that host.
			return LoaderDevice?.Server != null && Loaders.Count != 0 && Loaders.ContainsKey(LoaderDevice.Server);
		}

		/// <summary>
		/// Only the first path is sent; an empty array gives null, which the string overload
		/// rejects with false.
		/// </summary>
		internal void			SendFile(string[] files)
		{
			SendFile(LoaderDevice, files.FirstOrDefault());
		}
		internal void			SendFile(Guid guid, string[] files)
		{
			SendFile(guid, files.FirstOrDefault());
		}
		/// <summary>
		/// Only the first dictionary entry is sent; the rest are ignored.
		/// </summary>
		internal void			SendFile(Dictionary<string, byte[]> filesData)
		{
			SendFile(LoaderDevice, filesData.FirstOrDefault().Key, filesData.FirstOrDefault().Value);
		}
		internal void			SendFile(Guid guid, Dictionary<string, byte[]> filesData)
		{
			SendFile(guid, filesData.FirstOrDefault().Key, filesData.FirstOrDefault().Value);
		}

		/// <summary>
		/// The timer is created disarmed and then fired once at once; it has no period, and each
		/// CheckMessage run re-arms it itself.
		/// </summary>
		public void				Start()
		{
			lock(_timerLock)
			{
				StopAllThreads = false;
				_serviceTimer = new Timer(CheckMessage, null, Timeout.Infinite, Timeout.Infinite);
				_serviceTimer.Change(0, Timeout.Infinite);
			}
		}
		/// <summary>
		/// A second call finds _serviceTimer null and does nothing. CheckMessage also calls this
		/// when no loaders are registered.
		/// </summary>
		public void				Stop()
		{
			lock(_timerLock)
			{
				if(_serviceTimer != null)
				{
					// The flag is set and the timer disposed under the lock that CheckMessage holds
					// while re-arming, so a running callback never calls Change on the disposed timer.
					StopAllThreads = true;
					_serviceTimer.Dispose();
					_serviceTimer = null;
				}
			}
		}
		static	bool			IsNotSentItem(string fileName)								{ return fileName.EndsWith(_gss_NotSentMessageExtension); }
		static	bool			IsChatSentItem(string fileName)								{ return MessagesSentNamePattern.IsMatch(fileName);		}
		/// <summary>
		/// True for serials 5900001 to 5999999 inclusive, so 5900000 is false and 5999999 is true.
		/// These devices get the XML message format; all others get the plain chat block.
		/// </summary>
		static	bool			IsConnectedToDevice(int deviceId)							{ return 5900000 < deviceId && deviceId <= 5999999;		}
		/// <summary>
		/// CheckInterval is kept in seconds; for example, 30 becomes 30000 ms for the timer.
		/// </summary>
		int						CheckInterval()												{ return Settings.CheckInterval * MillisecondsPerSecond; }

		/// <summary>
		/// Rebuilds the serial-to-GUID map from every device node in the COM tree. Nodes with no
		/// serial, or serial 0, are skipped, and when two nodes share a serial the later one wins.
		/// Polling lists files only for serials in this map and does nothing while it is empty.
		/// </summary>
		public void				SetDeviceGuids()
		{
			DeviceGuids.Clear();

			var nodes = Shell.GetElementNodes(ElementType.COM, Guid.Empty, true).Where(n => n.Type == GroupNodeType.device);
			foreach(var node in nodes)
			{
				var serial = Shell.GetSerialNumber(node.GUID);
				if(serial == null) continue;
				if(serial.Value == 0) continue;
				DeviceGuids[serial.Value] = node.GUID;
			}
		}
		/// <summary>
		/// Sends to the selected device; with none selected, Error reports NullDevice.
		/// </summary>
		public bool				SendMessage(string message)
		{
			return SendMessage(LoaderDevice, message);
		}
		/// <summary>
		/// Failures for single devices are reported through Error, but the result is true in every
		/// case.
		/// </summary>
		public bool				SendMessage(Guid[] devices, string message)
		{
			foreach(var deviceGuid in devices)
			{
				var	deviceInfo = GetDeviceInfo(deviceGuid);
				SendMessage(deviceInfo, message);
			}
			return true;
		}
		/// <summary>
		/// Raises Error and returns false when the device, its server host or the host's loader is
		/// missing.
		/// </summary>
		public bool				SendMessage(DeviceInfo deviceInfo, string message)
		{
			if(deviceInfo == null || deviceInfo.Server == null)
			{
				FireErrorEvent(ErrorType.NullDevice);
				return false;
			}
			IDataLoader	loader;
			if(!Loaders.TryGetValue(deviceInfo.Server, out loader))
			{
				FireErrorEvent(ErrorType.LoaderNotFound, deviceInfo.Server);
				return false;
			}
			var checkDate	= DateTime.UtcNow;
			// The upload name is built from the UTC send time with
			// _gss_NotSentMessageExtensionFormat.
			var fileName	= string.Format(_gss_NotSentMessageExtensionFormat, checkDate);
			var id			= Guid.NewGuid();
			// Empty lines are removed, so "a", blank, "b" becomes two lines; the unsplit text is
			// what gets shown and stored.
			var lines		= message.Split(new[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries);
			// Devices in the IsConnectedToDevice range get UTF-16 XML carrying the id and sender
			// login; others get the code page 1251 Terminals block.
			var buffer		= IsConnectedToDevice(deviceInfo.Serial) ? GetAGNavigatorMessageBytes(id, lines, loader.UserLogin, checkDate) : GetByteChatMessage(lines);
			// Null only when XML serialization failed or gave whitespace, and the serialization
			// failure has already been reported.
			if(buffer == null) return false;
			var		request	= new DataLoader.RequestPutFile(deviceInfo.Serial, fileName, buffer, FileSource.DeviceMemory, 0, -1);
			if(!PutFile(request, loader)) return false;
			// The chat view is only told when the target is the selected device, but history is
			// saved for every target.
			if(LoaderDevice != null && (deviceInfo.Id == LoaderDevice.Id)) FireMessageAddingEvent(id, checkDate, loader.UserLogin, message, true);
			AddChatSentMessage(deviceInfo, id, checkDate, message, true);
			return true;
		}
		static byte[]			GetByteChatMessage(IEnumerable<string> buffer)
		{
			// The chat format is a "Terminals" header line, the text on one line, then a lone ';'
			// line. The lines are joined with ';' and then every ';' is replaced by a space, so a
			// ';' typed by the user never ends the body. For example, ["hi","a;b"] gives "hi a b".
			// An empty sequence gives an empty text line.
			var message = string.Concat("Terminals", Environment.NewLine, string.Join(";", buffer).Replace(';', ' '), Environment.NewLine, ";", Environment.NewLine);
			// Code page 1251 is a single-byte encoding, so each character becomes one byte.
			return Encoding.GetEncoding(1251).GetBytes(message);
		}
		/// <summary>
		/// Type 0 marks a text message; SaveDeviceMessage reads type 0 as text and type 1 as a read
		/// receipt.
		/// </summary>
		byte[]					GetAGNavigatorMessageBytes(Guid guid, string[] message, string login, DateTime date)
		{
			var deviceMsg = new AGNavigatorMessage(0, message, login, date) { guid = guid };
			var serialized = SerializeAGNavigatorMessage(deviceMsg);
			return string.IsNullOrWhiteSpace(serialized) ? null : GetFormattedOutputBytes(serialized);
		}
		string					SerializeAGNavigatorMessage(AGNavigatorMessage message)
		{
			try
			{
				// Line breaks are removed so each serialized message is a single line. On failure
				// the empty string returned makes GetAGNavigatorMessageBytes return null.
				return AGNavigatorMessage.Serialize(message).Replace(Environment.NewLine, String.Empty);
			}
			catch(Exception ex)
			{
				FireErrorEvent(ErrorType.XmlSerializerError, ex.Message + ex.InnerException);
				return String.Empty;
			}
		}
		/// <summary>
		/// Prepends FF FE, the UTF-16 little-endian byte order mark, to the UTF-16LE text; for
		/// example, "A" becomes FF FE 41 00.
		/// </summary>
		static byte[]			GetFormattedOutputBytes(string buffer)
		{
			var tempBuffer		= Encoding.Unicode.GetBytes(buffer);
			var encodedBuffer	= new byte[tempBuffer.Length + 2];
			encodedBuffer[0]	= 0xff;
			encodedBuffer[1]	= 0xfe;
			Array.Copy(tempBuffer, 0, encodedBuffer, 2, tempBuffer.Length);
			return encodedBuffer;
		}

		/// <summary>
		/// Returns false without raising Error when no device is selected, unlike the DeviceInfo
		/// overload, which reports NullDevice.
		/// </summary>
		public bool				SendFileToCurrDevice(string file)
		{
			if(LoaderDevice == null) return false;
			return SendFile(LoaderDevice, file);
		}
		public bool				SendFile(Guid deviceId, string file)
		{
			var deviceInfo = GetDeviceInfo(deviceId);
			return SendFile(deviceInfo, file);
		}
		public bool				SendFile(Guid deviceId, string file, byte[] data)
		{
			var deviceInfo = GetDeviceInfo(deviceId);
			return SendFile(deviceInfo, file, data);
		}
		/// <summary>
		/// Each failure is reported through Error, but the result is true in every case, as with
		/// SendMessage for an array.
		/// </summary>
		public bool				SendFile(Guid[] devices, string file)
		{
			foreach(var deviceGuid in devices)
			{
				SendFile(deviceGuid, file);
			}
			return true;
		}
		/// <summary>
		/// A blank path returns false without an event; a failed read has already been reported by
		/// GetFileBytes.
		/// </summary>
		public bool				SendFile(DeviceInfo deviceInfo, string file)
		{
			if(string.IsNullOrWhiteSpace(file)) return false;
			var bytes = GetFileBytes(file);
			if(bytes == null) return false;
			return SendFile(deviceInfo, file, bytes);
		}
		/// <summary>
		/// Reads the whole file into memory; any exception becomes a BytesReadingError event and
		/// null.
		/// </summary>
		byte[]					GetFileBytes(string file)
		{
			try
			{
				return File.ReadAllBytes(file);
			}
			catch(Exception ex)
			{
				FireErrorEvent(ErrorType.BytesReadingError, ex.Message + ex.InnerException);
				return null;
			}
		}
		bool					SendFile(DeviceInfo deviceInfo, string file, byte[] data)
		{
			if(deviceInfo == null || deviceInfo.Server == null)
			{
				FireErrorEvent(ErrorType.NullDevice);
				return false;
			}

			IDataLoader	loader;
			if(!Loaders.TryGetValue(deviceInfo.Server, out loader))
			{
				FireErrorEvent(ErrorType.LoaderNotFound, deviceInfo.Server);
				return false;
			}
			// Only the file name, not its folder, goes to the device, and the source is TargetFile
			// rather than the DeviceMemory used for messages.
			var request			= new DataLoader.RequestPutFile(deviceInfo.Serial, Path.GetFileName(file), data, FileSource.TargetFile, 0, -1);
			// SplitTo is set to 5 MiB, which is 5,242,880 bytes.
			request.SplitTo	= 5 * 1024 * 1024;
			if(!PutFile(request, loader)) return false;
			var date = DateTime.UtcNow;
			// FileAdding and history both get the full local path, not the uploaded name.
			if(LoaderDevice != null && (deviceInfo.Id == LoaderDevice.Id)) FireFileAddingEvent(date, loader.UserLogin, file, true);
			AddChatSentFile(deviceInfo, date, file, true);
			return true;
		}

		/// <summary>
		/// Builds the history folder for the selected device, for example
		/// HistoryFolder\host\login\12345 under UserDataFolder; returns null when no device is
		/// selected or its host has no loader.
		/// </summary>
		internal string			GetChatFolderFromBrowser(int serial)
		{
			if(LoaderDevice?.Server == null || !Loaders.TryGetValue(LoaderDevice.Server, out var loader)) return null;
			return Shell.GetAbsoluteFileName(Shell.UserDataFolder, Path.Combine(Settings.HistoryFolder, LoaderDevice.Server, loader.UserLogin, serial.ToString()), true);
		}
		/// <summary>
		/// Incoming messages also come through here, with outgoing false.
		/// </summary>
		void					AddChatSentMessage(DeviceInfo deviceInfo, Guid id, DateTime date, string text, bool outgoing = false)
		{
			var message = ChatMessageFactory.CreateTextMessage(id, date, text, outgoing);
			LoadToChat(deviceInfo, message);
		}
		void					AddChatSentFile(DeviceInfo deviceInfo, DateTime date, string name, bool outgoing = false)
		{
			var message = ChatMessageFactory.CreateFileMessage(Guid.NewGuid(), date, name, outgoing);
			LoadToChat(deviceInfo, message);
		}
		/// <summary>
		/// Finds the chat stored for this server host, loader login and serial. When there is none,
		/// it reuses the stored server, user and device records where they exist, creates only the
		/// missing ones, and links the device to the server if needed. The message is then attached
		/// to that chat and saved. It does nothing when the device, host or loader is missing.
		/// </summary>
		void					LoadToChat(DeviceInfo deviceInfo, ChatMessage message)
		{
			if(deviceInfo == null || deviceInfo.Server == null) return;

			IDataLoader loader;
			if(!Loaders.TryGetValue(deviceInfo.Server, out loader)) return;
			var		loader1 = loader;
			using(var history = new HistoryLoader(Shell.UserDataFolder))
			{
				var chat	= history.LoadChat(deviceInfo.Server, loader1.UserLogin, deviceInfo.Serial);
				if(chat == null)
				{
					var serverInfo	= history.LoadServer(deviceInfo.Server);
					User user		= null;
					// A user is only looked up under an existing server; for a new server a new
					// user is always created.
					if(serverInfo == null) serverInfo = new Server { Host = deviceInfo.Server };
					else user		= history.LoadUser(serverInfo, loader1.UserLogin);
					if(user == null) user = new User { Login = loader1.UserLogin, Server = serverInfo };
					var device	= history.LoadDevice(deviceInfo.Serial);
					if(device == null) device = new Device { Serial = deviceInfo.Serial };
					if(!device.Servers.Contains(serverInfo)) device.AddServer(serverInfo);
					chat = new ChatHistory { Device = device, User = user };
				}
				message.Chat = chat;
				history.SaveMessage(message);
			}
		}
		/// <summary>
		/// Marks a stored SentMessage as read at the given time; an unknown id is ignored.
		/// </summary>
		void					LoadToMessage(Guid id, DateTime dateTime)
		{
			using(var historyLoader = new HistoryLoader(Shell.UserDataFolder))
			{
				var message = historyLoader.LoadMessage<SentMessage>(id);
				if(message == null) return;
				message.IsReaded		= true;
				message.ReadingTime		= dateTime;
				historyLoader.SaveMessage(message);
			}
		}
		/// <summary>
		/// Replays only the messages from the calendar day of the last stored message, using the
		/// same events as live traffic. If the last message is on day D, only messages whose
		/// Date.Date equals D are shown, and read sent messages also raise MessageReaded.
		/// </summary>
		public void				LoadLastHistory(DeviceInfo deviceInfo)
		{
			if(deviceInfo == null || deviceInfo.Server == null) return;

			IDataLoader loader;
			if(!Loaders.TryGetValue(deviceInfo.Server, out loader)) return;
			using(var history = new HistoryLoader(Shell.UserDataFolder))
			{
				ChatHistory chatHistory = history.LoadChat(deviceInfo.Server, loader.UserLogin, deviceInfo.Serial);
				if(chatHistory == null) return;
				// Every replayed event, including those for received items, carries the chat's
				// user login as the sender name.
				string userName = chatHistory.User.Login;
				ChatMessage lastMessage = chatHistory.Messages.LastOrDefault();
				if(lastMessage == null) return;
				IEnumerable<ChatMessage> messages = chatHistory.Messages.Where(x => x.Date.Date == lastMessage.Date.Date);
				foreach(ChatMessage message in messages)
				{
					SentMessage		outgoing		= message as SentMessage;
					if(outgoing != null)
					{
						FireMessageAddingEvent(outgoing.Id, outgoing.Date, userName, outgoing.Text, true);
						if(outgoing.IsReaded) FireMessageReadedEvent(outgoing.Id, outgoing.ReadingTime);
						continue;
					}
					ReceivedMessage	input			= message as ReceivedMessage;
					if(input != null)
					{
						FireMessageAddingEvent(input.Id, input.Date, userName, input.Text);
						continue;
					}
					SentFile		sentFile		= message as SentFile;
					if(sentFile != null)
					{
						FireFileAddingEvent(sentFile.Date, userName, sentFile.Text, true);
						continue;
					}
					ReceivedFile	receivedFile	= message as ReceivedFile;
					if(receivedFile != null)
					{
						FireFileAddingEvent(receivedFile.Date, userName, receivedFile.Text);
						continue;
					}
				}
			}
		}
		/// <summary>
		/// Hands the selected device's whole chat to the viewer while the HistoryLoader is still
		/// open.
		/// </summary>
		public void				LoadAllHistory(HistoryViewer historyViewer)
		{
			if(LoaderDevice == null || LoaderDevice.Server == null) return;
			if(!Loaders.TryGetValue(LoaderDevice.Server, out var loader)) return;
			using(var history = new HistoryLoader(Shell.UserDataFolder))
			{
				var chat = history.LoadChat(LoaderDevice.Server, loader.UserLogin, LoaderDevice.Serial);
				if(chat == null) return;
				historyViewer.Start(chat);
			}
		}
		/// <summary>
		/// Does nothing unless a device is selected and its host has a loader; the chat removed is
		/// the one passed in.
		/// </summary>
		public void				RemoveChatHistory(ChatHistory chatHistory)
		{
			if(LoaderDevice == null || LoaderDevice.Server == null) return;
			if(!Loaders.TryGetValue(LoaderDevice.Server, out var loader)) return;
			using(var history = new HistoryLoader(Shell.UserDataFolder))
			{
				history.RemoveChat(chatHistory);
			}
		}

		/// <summary>
		/// Timer callback. With no loaders it stops the timer, which is then never re-armed. With
		/// no device serials it skips the scan but still re-arms. Otherwise it scans every loader
		/// for incoming (NotAsked) and then outgoing (Answered) files, plays the alert if anything
		/// new was found, processes the selected device's files and notifies the viewer.
		/// </summary>
		void					CheckMessage(object dateTimeObject)
		{
			if(!Loaders.Any())
			{
				Stop();
				return;
			}
			// The loop runs at most once and serves as an if that break can leave.
			while(DeviceGuids.Any())
			{
				var		dateTime = DateTime.UtcNow;
				// Host files modified before this cutoff are deleted; with a CheckPeriod of 7,
				// anything older than seven days goes.
				var		dateCheck = dateTime.AddDays(-Settings.CheckPeriod);

				// Both maps are rebuilt on every poll, so entries for devices that were not
				// selected are dropped by the next poll.
				HistoryLoadDateNotAsked.Clear();
				HistoryLoadDateAnswered.Clear();

				bool	hasUpdates = false;
				foreach(var loader in Loaders.Values)
				{
					hasUpdates |= LoaderCheckNewMessagesV3(dateCheck, loader, MessageFileType.NotAsked, HistoryLoadDateNotAsked);
					// A Stop during the scan ends the run here, without re-arming the timer.
					if(StopAllThreads) return;
					hasUpdates |= LoaderCheckNewMessagesV3(dateCheck, loader, MessageFileType.Answered, HistoryLoadDateAnswered);
					if(StopAllThreads) return;
				}
				if(hasUpdates) PlaySound();
				ShowIncomingMessages();
				Shell.InvokeMethod(new Action(() => ((IViewerProvider)Shell.Viewer).NewMessage()));
				break;
			}
			lock(_timerLock)
			{
				if(StopAllThreads) return;
				// The next run is scheduled CheckInterval ms after this one ends, so runs never
				// overlap.
				_serviceTimer.Change(CheckInterval(), Timeout.Infinite);
			}
		}

		/// <summary>
		/// Makes one listing per call: IncomingFiles for NotAsked and OutgoingFiles for Answered,
		/// for all known serials. Items older than dateCheck are deleted from the host, and items
		/// newer than the device's LastCheck are added to files. It returns true if anything was
		/// added.
		/// </summary>
		bool LoaderCheckNewMessagesV3(DateTime dateCheck, IDataLoader loader, MessageFileType type, Dictionary<int, List<DataLoader.ResponseFileItem>> files)
		{
			var hasUpdates = false;
			while(true)
			{
				var md = (type == MessageFileType.NotAsked) ? FileSource.IncomingFiles : FileSource.OutgoingFiles;
				var pack = GetFilesListFromHost(DeviceGuids.Keys.ToArray(), md, loader);
				if(!pack.Any()) break;
				var fileDelList = new List<DataLoader.RequestDeleteFile>() { };
				for(int index = 0; index < pack.Length; index++)
				{
					var item = pack[index];
					// Skips names ending in the not-sent extension unless they also match
					// MessagesSentNamePattern.
					if(!IsChatSentItem(item.FileName) && IsNotSentItem(item.FileName)) continue;
					if(item.Modified < dateCheck)
					{
						fileDelList.Add(new RequestDeleteFile(item));
						continue;
					}
					// A device with no LastCheck entry collects nothing; ShowIncomingMessages
					// creates that entry when the device is selected, so its files are picked up
					// from the next poll. The comparison is strict, so with LastCheck at 10:00 a
					// file from 10:00 is skipped and one from 10:01 is taken.
					if(LastCheck.TryGetValue(item.DeviceID, out DateTime lastCheck) && item.Modified > lastCheck)
					{
						if(files.TryGetValue(item.DeviceID, out List<DataLoader.ResponseFileItem> items))
							items.Add(item);
						else
							files[item.DeviceID] = new List<DataLoader.ResponseFileItem> { item };
						hasUpdates = true;
					}
				}
				if(fileDelList.Any())
					DeleteFiles(fileDelList.ToArray(), loader);
				break;
			}
			return hasUpdates;
		}

		/// <summary>
		/// Downloads the listed incoming files, parses each non-empty one for deviceInfo, and
		/// deletes them on the host. Files from serials in the IsConnectedToDevice range stay on
		/// the host; for those, LastMsgGuidDict is what stops messages being shown twice.
		/// </summary>
		void					LoadNonSentMessages(DataLoader.ResponseFileItem[] items, IDataLoader loader, DeviceInfo deviceInfo)
		{
			var messages	= GetChatHistoryFromHost(items, loader);

			List<DataLoader.RequestDeleteFile> delList = new List<DataLoader.RequestDeleteFile>();
			foreach(var message in messages.Where(x => x.Data.Length > 0))
			{
				AddHistoryMessage(message.Data, deviceInfo);
				if(IsConnectedToDevice(message.DeviceID)) continue;
				delList.Add(new RequestDeleteFile(message.DeviceID, message.FileName, message.Source));
			}
			if(delList.Any()) DeleteFiles(delList.ToArray(), loader);
		}
		/// <summary>
		/// Flattens the per-device lists; on an exception it reports Error and returns an empty
		/// array, which the scan treats as no files.
		/// </summary>
		DataLoader.ResponseFileItem[]	GetFilesListFromHost(int[] deviceIds, FileSource dataSource, IDataLoader adminLoader)
		{
			try
			{
				return adminLoader.GetFileList(deviceIds, dataSource).Values.Where(x => x.Items.Any()).SelectMany(x => x.Items).ToArray();
			}
			catch(Exception ex)
			{
				FireErrorEvent(ErrorType.FileList, adminLoader.Host + Environment.NewLine + ex.Message + ex.InnerException);
				return new DataLoader.ResponseFileItem[0];
			}
		}

		/// <summary>
		/// Downloads the outgoing-side files and saves each non-empty one from a known serial to
		/// disk as a received file.
		/// </summary>
		void					LoadInAnswersMessages(DataLoader.ResponseFileItem[] items, IDataLoader loader)
		{
			var filesHistory = GetChatHistoryFromHost(items, loader);
			foreach(var item in filesHistory.Where(x => x.Data.Length > 0 && DeviceGuids.ContainsKey(x.DeviceID)))
			{
				ReceiveFiles(item, loader);
			}
		}
		DataLoader.GetFileItem[]		GetChatHistoryFromHost(DataLoader.ResponseFileItem[] items, IDataLoader loader)
		{
			if(items == null || !items.Any()) return new DataLoader.GetFileItem[0];
			try
			{
				return loader.GetFile(items).ToArray();
			}
			catch(Exception ex)
			{
				FireErrorEvent(ErrorType.FileList, loader.Host + Environment.NewLine + ex.Message + ex.InnerException);
				return new DataLoader.GetFileItem[0];
			}
		}

		/// <summary>
		/// The serial range selects the parser: XML for devices in the IsConnectedToDevice range,
		/// the 1251 chat block for the rest.
		/// </summary>
		void					AddHistoryMessage(byte[] data, DeviceInfo deviceInfo)
		{
			if(IsConnectedToDevice(deviceInfo.Serial))
				ProcessAGNavigatorMessages(data, deviceInfo.Serial, deviceInfo.Name);
			else
				ProcessChatMessages(data, deviceInfo.Name);
		}
		/// <summary>
		/// The UTF-16 buffer holds messages separated by "\0;". If the device's last seen GUID
		/// occurs in the buffer, every message up to and including the one containing it is
		/// skipped; for A, B, C with the GUID in B, only C is processed. If no GUID is recorded or
		/// it is absent, all are processed.
		/// </summary>
		void					ProcessAGNavigatorMessages(byte[] data, int deviceId, string org)
		{
			const string navigatorDelim  = "\0;";
			string buffer = Encoding.Unicode.GetString(data);
			if(string.IsNullOrWhiteSpace(buffer)) return;
			var messages = buffer.Split(new string[] { navigatorDelim }, StringSplitOptions.RemoveEmptyEntries);
			bool isFirstMsg = !LastMsgGuidDict.ContainsKey(deviceId) || !buffer.Contains(LastMsgGuidDict[deviceId].ToString());
			foreach(var item in messages)
			{
				if(!isFirstMsg)
				{
					isFirstMsg = item.Contains(LastMsgGuidDict[deviceId].ToString());
					continue;
				}
				var message = DeserializeAGNavigatorMessage(item);
				if(!IsValidAGNavigatorMessage(message)) continue;
				SaveDeviceMessage(message, deviceId, org);
			}
		}
		/// <summary>
		/// Each piece has no XML declaration, so the UTF-16 declaration in XmlHeader is prepended;
		/// failures are reported and give null.
		/// </summary>
		AGNavigatorMessage		DeserializeAGNavigatorMessage(string value)
		{
			try
			{
				return AGNavigatorMessage.DeSerialize(XmlHeader + value);
			}
			catch(Exception ex)
			{
				FireErrorEvent(ErrorType.XmlSerializerErrorInLoad, ex.Message + ex.InnerException);
				return null;
			}
		}
		static bool				IsValidAGNavigatorMessage(AGNavigatorMessage message)
		{
			return message != null && message.message != null && message.guid != Guid.Empty;
		}
		/// <summary>
		/// Type 0 is a text message: its lines are joined with line breaks, shown, stored under
		/// LoaderDevice and recorded as the device's last GUID. Type 1 marks a stored message as
		/// read, but only for the selected device. Any other type is ignored.
		/// </summary>
		void					SaveDeviceMessage(AGNavigatorMessage message, int deviceId, string org)
		{
			int MsgType = message.type;
			switch(MsgType)
			{
			case 0:
				var text = message.message.Aggregate((a, b) => a + Environment.NewLine + b);
				FireMessageAddingEvent(message.guid, message.dateTime, org, text);
				AddChatSentMessage(LoaderDevice, message.guid, message.dateTime, text);
				LastMsgGuidDict[deviceId] = message.guid;
				break;
			case 1:
				if(LoaderDevice == null || LoaderDevice.Serial != deviceId) break;
				FireMessageReadedEvent(message.guid, message.dateTime);
				LoadToMessage(message.guid, message.dateTime);
				break;
			}
		}
		/// <summary>
		/// Decodes code page 1251 and extracts message bodies with MessageBodyMatchingRegexp. A
		/// line break is appended because the second pattern needs one after the body. Each match
		/// yields group 1 when the first alternative matched, otherwise group 2. With no match, the
		/// text is split on ';'. All resulting messages get the same UTC time and new ids.
		/// </summary>
		void					ProcessChatMessages(byte[] data, string org)
		{
			var messages = Encoding.GetEncoding(1251).GetString(data);
			if(string.IsNullOrWhiteSpace(messages)) return;
			var matches = MessageBodyMatchingRegexp.Matches(messages + Environment.NewLine);
			IEnumerable<string> texts = matches.Count != 0
				? matches.Cast<System.Text.RegularExpressions.Match>().Select(m => m.Groups[1].Success ? m.Groups[1].Value : m.Groups[2].Value)
				: messages.Split(';');
			var		dateTime = DateTime.UtcNow;
			foreach(var text in texts.Where(x => !string.IsNullOrEmpty(x)))
			{
				var id		= Guid.NewGuid();
				var msg		= text.Trim();
				FireMessageAddingEvent(id, dateTime, org, msg);
				AddChatSentMessage(LoaderDevice, id, dateTime, msg);
			}
		}

		/// <summary>
		/// True only when the loader returns at least one result and every result is IsOK; an
		/// exception is reported as FileList and gives false.
		/// </summary>
		bool					PutFile(DataLoader.RequestPutFile file, DataLoader.IDataLoader loader)
		{
			try
			{
				var result = loader.PutFile(new[] { file }, null).ToArray();
				if(result.Any()) return result.All(x => x.IsOK);
				return false;
			}
			catch(Exception ex)
			{
				FireErrorEvent(ErrorType.FileList, loader.Host + Environment.NewLine + ex.Message + ex.InnerException);
				return false;
			}
		}
		/// <summary>
		/// Saves a downloaded file under UserDataFolder, then FilesFolder, login and serial,
		/// creating the folder if needed.
		/// </summary>
		public void				ReceiveFiles(DataLoader.GetFileItem file, DataLoader.IDataLoader loader)
		{
			var		dstPath = Shell.GetAbsoluteFileName(Shell.UserDataFolder, Path.Combine(Settings.FilesFolder, loader.UserLogin, file.DeviceID.ToString()), false);
			while(!Directory.Exists(dstPath))
			{
				DirectoryInfo dir = Directory.CreateDirectory(dstPath);
				break;
			}

			var absoluteFileName = dstPath + @"\" + file.FileName;
			// Rejects host-supplied names that resolve outside dstPath, such as "..\x.txt", and
			// reports the name as SaveFile.
			if(!IsInsideFolder(dstPath, absoluteFileName))
			{
				FireErrorEvent(ErrorType.SaveFile, file.FileName);
				return;
			}
			// The loop runs at most once; on success the sender shown is the serial as text.
			while(SaveFile(absoluteFileName, file.Data))
			{
				var date = DateTime.UtcNow;
				FireFileAddingEvent(date, file.DeviceID.ToString(), absoluteFileName);
				AddChatSentFile(LoaderDevice, date, absoluteFileName, false);
				break;
			}
		}
		/// <summary>
		/// The root gets exactly one trailing separator, so for folder C:\a\b the path C:\a\bc\f is
		/// rejected while C:\a\b\f passes. The comparison ignores case, and any path exception
		/// gives false.
		/// </summary>
		static bool				IsInsideFolder(string folder, string path)
		{
			try
			{
				var root = Path.GetFullPath(folder).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
				var full = Path.GetFullPath(path);
				return full.StartsWith(root, StringComparison.OrdinalIgnoreCase);
			}
			catch(Exception)
			{
				return false;
			}
		}
		/// <summary>
		/// Overwrites an existing file; any exception is reported and gives false.
		/// </summary>
		bool					SaveFile(string path, byte[] data)
		{
			try
			{
				File.WriteAllBytes(path, data);
				return true;
			}
			catch(Exception ex)
			{
				FireErrorEvent(ErrorType.SaveFile, ex.Message + ex.InnerException);
				return false;
			}
		}
		/// <summary>
		/// Delete errors are reported through Error and not rethrown.
		/// </summary>
		void					DeleteFiles(DataLoader.RequestDeleteFile[] deleteFiles, IDataLoader loader)
		{
			try
			{
				loader.DeleteFile(deleteFiles);
			}
			catch(Exception ex)
			{
				FireErrorEvent(ErrorType.FileDeleting, ex.Message + ex.InnerException);
			}
		}

		/// <summary>
		/// True between Start and Stop, and false again once CheckMessage stops itself for lack of
		/// loaders.
		/// </summary>
		public bool				IsWorking
		{
			get { return this._serviceTimer != null; }
		}
		/// <summary>
		/// Handles only the selected device: it processes its collected incoming files, then its
		/// outgoing files, removes both from the maps and tracks the newest Modified time among
		/// them.
		/// </summary>
		public void				ShowIncomingMessages()
		{
			var deviceLoader = LoaderDevice;
			if(deviceLoader?.Server == null || Loaders.TryGetValue(LoaderDevice.Server, out var loader) == false) return;
			var id = LoaderDevice.Serial;
			var flag = DateTime.MinValue;

			while(HistoryLoadDateNotAsked.TryGetValue(id, out var filesListNotAsked))
			{
				LoadNonSentMessages(filesListNotAsked.ToArray(), loader, LoaderDevice);
				var val = filesListNotAsked.Max(x => x.Modified);
				if(val > flag) flag = val;
				HistoryLoadDateNotAsked.Remove(id);
				break;
			}

			while(HistoryLoadDateAnswered.TryGetValue(id, out var filesListAnswered))
			{
				LoadInAnswersMessages(filesListAnswered.ToArray(), loader);
				var val2 = filesListAnswered.Max(x => x.Modified);
				if(val2 > flag) flag = val2;
				HistoryLoadDateAnswered.Remove(id);
				break;
			}

			// Runs at most once: it creates LastCheck for the device (MinValue when nothing was
			// loaded) or moves it forward to the newest time; it never moves back. LastCheck 10:00
			// and a newest file at 10:05 gives 10:05.
			while(LastCheck.TryGetValue(id, out var dt) == false || flag > dt) { LastCheck[id] = flag; break; }
		}
		/// <summary>
		/// Sets LoaderDevice, which every method for the current device uses; with nothing selected
		/// it returns null and leaves LoaderDevice unchanged.
		/// </summary>
		public DeviceInfo		GetSelectedDevice()
		{
			var selectedNode = ((IViewerProvider)Shell.Viewer).GetCurrentDSGroupOrDevice();

			if(selectedNode == Guid.Empty) return null;
			return LoaderDevice = GetDeviceInfo(selectedNode);
		}
		/// <summary>
		/// The serial is 0 when the shell has none; the IMEI comes from the properties registry and
		/// the host from GetDeviceEndPoint.
		/// </summary>
		DeviceInfo				GetDeviceInfo(Guid guid)
		{
			var deviceId = Shell.GetSerialNumber(guid).GetValueOrDefault();
			var info = Shell.GetElementNodeInfo(ElementType.COM, guid);
			var name = info?.Name;
			var path = info?.GroupPath;
			var prop = new RegistryProperty(DeviceInfo.IMEI);
			Shell.PropertiesRegistry.GetProps(ElementType.COM, guid, false, prop);
			var imei = prop.value?.ToString();
			var server = GetDeviceEndPoint(guid);
			var device = new DeviceInfo(guid, deviceId, name, path, imei, server);
			return device;
		}
		/// <summary>
		/// Only the first IServerInfo module is asked. It checks the node's children, or the node
		/// itself when it has none, and returns the hostName of the first server found, or null.
		/// </summary>
		string					GetDeviceEndPoint(Guid id)
		{
			var module	= Shell.GetModulesGuidArray(m => m is IServerInfo).FirstOrDefault();
			var info	= Shell.GetModuleInfo(module).module as IServerInfo;
			if(info == null) return null;
			var nodeGuids	= Shell.GetElementNodes(ElementType.COM, id, true);
			if(nodeGuids.Length == 0) nodeGuids = new[] { Shell.GetElementNodeInfo(ElementType.COM, id) };
			var server	= info.GetServersFromNodes(nodeGuids, null).ServerItems.Keys.FirstOrDefault();
			return server?.hostName;
		}

		public void				Dispose()
		{
			Stop();
			COMBrowserSound?.Dispose();
		}

		/// <summary>
		/// Per serial, the newest Modified time already handled; written by ShowIncomingMessages
		/// and read by the scan.
		/// </summary>
		public	Dictionary<int, DateTime>				LastCheck				= new Dictionary<int, DateTime>();
		/// <summary>
		/// Per serial, the GUID of the last text message from an XML-format device; used to skip
		/// messages that remain on the host.
		/// </summary>
		public	Dictionary<int, Guid>					LastMsgGuidDict			= new Dictionary<int, Guid>();
		const	string									XmlHeader				= @"<?xml version=""1.0"" encoding=""utf-16""?>";
		const	int										MillisecondsPerSecond	= 1000;
		AGInterfaces.UI.IAutoGRAPHShell					Shell;
		/// <summary>
		/// The selected device, set by GetSelectedDevice.
		/// </summary>
		DeviceInfo										LoaderDevice;
		Timer											_serviceTimer;
		/// <summary>
		/// Set by Stop under _timerLock; CheckMessage checks it between loaders and before
		/// re-arming.
		/// </summary>
		bool											StopAllThreads;
		readonly object									_timerLock				= new object();
		ModIndSettings									Settings				= new ModIndSettings();
		/// <summary>
		/// Keyed by server host name, the same string DeviceInfo.Server holds.
		/// </summary>
		readonly ConcurrentDictionary<string, DataLoader.IDataLoader>
														Loaders					= new ConcurrentDictionary<string, DataLoader.IDataLoader>();
		readonly SoundPlayer							COMBrowserSound			= new SoundPlayer { Stream = Resources.alert };
		readonly ConcurrentDictionary<int, Guid>		DeviceGuids				= new ConcurrentDictionary<int, Guid>();
		/// <summary>
		/// New incoming files per serial, collected by the current poll.
		/// </summary>
		readonly Dictionary<int, List<DataLoader.ResponseFileItem>> HistoryLoadDateNotAsked = new Dictionary<int, List<DataLoader.ResponseFileItem>>();
		/// <summary>
		/// New outgoing-side files per serial, collected by the current poll.
		/// </summary>
		readonly Dictionary<int, List<DataLoader.ResponseFileItem>> HistoryLoadDateAnswered = new Dictionary<int, List<DataLoader.ResponseFileItem>>();
		static	readonly Regex							MessageBodyMatchingRegexp	= new Regex(@"(?:^(?![^:]+?\:\>)([\+\-\[\(]{0,1}\d[\d\,\+\- \<\>\[\]\(\)]{0,42}[\d\>\)\]])[ ].+$)|(?:^(?!Terminals\r?$)([^;\r\n]{1,160})[\r\n]+([ ]*)$)", RegexOptions.Multiline);
		/// <summary>
		/// Matches names that start with "+ ", then an alphanumeric token, a number from 2020 to
		/// 2039 and up to 160 more characters.
		/// </summary>
		static	readonly Regex							MessagesSentNamePattern = new Regex(@"^(\+\s[A-Za-z0-9]+\s(202[0-9]|203[0-9])\s[^\r\n]{1,160})[\r\n]+([ ]*)$");
	}
}
