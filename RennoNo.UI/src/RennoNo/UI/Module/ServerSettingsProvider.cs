namespace RennoNo.UI.Module
{
    using AGInterfaces;
    using AGInterfaces.Classes;
    using ServerProtocol;
    using ServerProtocol.Structure;
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Security;
    using System.Security.Cryptography;
    using System.Security.Principal;
    using System.Text;
    using System.Threading;

    public sealed partial class ServerSettingsProvider : IList<Server>
    {
        /// <summary> Extension appended to password files saved. </summary>
        private const string PwdExtension = ".pwd";
        
        /// <summary> The interface to the AutoGRAPH general settings. </summary>
        private IAutoGRAPHShell _autoGRAPHShell;

        /// <summary> Serialiser to use to serialize/deserialize this object. </summary>
        private SchemeStore _formatter;
        /// <summary> The list of servers. </summary>
        private readonly List<Server> _servers;
        /// <summary> The dictionary of server addresses to their accompanying users. </summary>
        private readonly Dictionary<string, List<User>> _serversWithUsers;

        /// <summary> Additional entropy to use when decrypting/encrypting. </summary>
        private readonly byte[] _encryptorAdditionalEntropy = new byte[20];

        /// <summary> Additional entropy to use when decrypting/encrypting. </summary>
        private readonly byte[] _aesCryptoAdditionalEntropy = new byte[32];

        /// <summary> Synchroniser for the servers. </summary>
        private readonly ReaderWriterLockSlim _rwLock = new ReaderWriterLockSlim(LockRecursionPolicy.SupportsRecursion);

        /// <summary> Synchroniser for the servers. </summary>
        public ReaderWriterLockSlim RwLock => _rwLock;

	    /// <summary> The interface to the AutoGRAPH general settings. </summary>
	    public IAutoGRAPHShell ShellProvider
        {
            get { return _autoGRAPHShell; }
            set
            {
                _autoGRAPHShell = value;

                _formatter = new SchemeStore(_autoGRAPHShell);
            }
        }

        /// <summary> Whether there are user credentials or not. </summary>
        public bool IsAnyUserSettings
        {
            get
            {
                RwLock.EnterReadLock();

                bool any = _serversWithUsers.Any();

                RwLock.ExitReadLock();

                return any;
            }
        }

        /// <summary>
        /// Initialises a new instance of the <see cref="ServerSettingsProvider"/> class.
        /// </summary>
        public ServerSettingsProvider()
        {
            _servers = new List<Server>();

            _serversWithUsers = new Dictionary<string, List<User>>();
        }

        /// <summary>
        /// Loads the user passwords from storage files.
        /// </summary>
        public void LoadPwd()
        {
            if (_autoGRAPHShell == null)
            {
                throw new ArgumentNullException("ShellProvider is null");
            }
             
            if (_formatter == null)
            {
                throw new ArgumentNullException("_formatter is null");
            }
             
            try
            {
                try
                {
                    LoadPwdFromFileUncommitted();
                }
                catch (Exception ex)
                {
                    _autoGRAPHShell.Logger.LogWarn("Load pwd from file and secure store: ", ex);

                    LoadPwdFromSecureCommitted();
                }
            }
            catch (Exception ex)
            {
                _autoGRAPHShell.Logger.LogWarn(StringLookup.cud(31816), ex);

                Clear();
            }
        }

        /// <summary>
        /// Loads the stored passwords and fills the pwd structures that then get used.
        /// </summary>
        private void LoadPwdFromFileUncommitted()
        {
            _autoGRAPHShell.Logger.LogTrace("Loading passwords with AE");

            var folder = GetPwdFileWithSidUncommitted();

            byte[] encrypted = LoadFileToStore(folder);

            _autoGRAPHShell.Logger.LogTrace(StringLookup.cud(25489));

            var decrypted = Decrypt(encrypted);

            RwLock.EnterWriteLock();
            _serversWithUsers.Clear();
            RwLock.ExitWriteLock();

            var dictionary = BytesToDictionary(decrypted);

            if (dictionary != null)
            {
                _autoGRAPHShell.Logger.LogTrace("Passwords Loaded");

                RwLock.EnterWriteLock();

                foreach (var kvp in dictionary)
                {
                    _serversWithUsers.Add(kvp.Key, kvp.Value);
                }

                LoadServersWithUsersUncommitted();

                RwLock.ExitWriteLock();
                _autoGRAPHShell.Logger.LogInfo("Server storage settings were loaded from Shell provided location");

                return;
            }

            throw new CryptographicException(StringLookup.cud(25349));
        }

        /// <summary>
        /// Loads the stored passwords and fills the pwd structures that then get used.
        /// </summary>
        private void LoadPwdFromSecureCommitted()
        {
            _autoGRAPHShell.Logger.LogTrace("Loading passwords with DPAPI");

            var folder = GetPwdFileUncommitted();

            var encrypted = LoadFileToStore(folder);

            _autoGRAPHShell.Logger.LogTrace(StringLookup.cud(25279));

            var decrypted = DecryptSecure(encrypted);

            _autoGRAPHShell.Logger.LogTrace("Passwords Loaded");

            Clear();

            var serversList = BytesToServers(decrypted);

            RwLock.EnterWriteLock();

            try
            {
                foreach (var server in serversList)
                {
                    Add(server);
                }
            }
            finally
            {
                RwLock.ExitWriteLock();
            }

            _autoGRAPHShell.Logger.LogInfo("Server storage settings were loaded from DPAPI secure location");
        }

        /// <summary>
        /// Encrypts and saves the key object to the file.
        /// </summary>
        public void SavePwd()
        {
            if (_autoGRAPHShell == null)
            {
                throw new ArgumentNullException("ShellProvider is null");
            }
             
            if (_formatter == null)
            {
                throw new ArgumentNullException("_formatter is null");
            }
             
            try
            {
                var ms = GetBytesOfServersWithUsers();

                _autoGRAPHShell.Logger.LogTrace(StringLookup.cud(25309));

                byte[] encrypted = Encrypt(ms);

                _autoGRAPHShell.Logger.LogTrace(StringLookup.cud(25149));

                SaveFile(encrypted);

                _autoGRAPHShell.Logger.LogInfo(StringLookup.cud(25116));
            }
            catch (Exception ex)
            {
                _autoGRAPHShell.Logger.LogError("Error occurred during save pwd to file: ", ex);
            }
        }

        /// <summary>
        /// Loads the encrypted bytes from a file.
        /// </summary>
        /// <param name="path">The path of the file to load from.</param>
        /// <returns>The encrypted bytes of the file.</returns>
        private byte[] LoadFileToStore(string path)
        {
            return File.ReadAllBytes(path);
        }

        /// <summary>
        /// Decrypts the specified encrypted serialised object.
        /// </summary>
        /// <param name="encrypted">The serialised and encrypted object.</param>
        private byte[] Decrypt(byte[] encrypted)
        {
            string input = PwdWithSidAppended;

            input = input ?? string.Empty + StringLookup.cud(25178);

            var key = SHA256.Create().ComputeHash(Encoding.Default.GetBytes(input));

            return AesCryptographer.Decrypt(encrypted, key, _aesCryptoAdditionalEntropy);
        }

        /// <summary>
        /// Decrypts the specified encrypted serialised object in a secure way.
        /// </summary>
        /// <param name="encrypted">The serialised and encrypted object.</param>
        /// <returns>The decoded serialised object.</returns>
        private byte[] DecryptSecure(byte[] encrypted)
        {
            byte[] plain = ProtectedData.Unprotect(new MemoryStream(encrypted).ToArray(), _encryptorAdditionalEntropy, DataProtectionScope.CurrentUser);

            return plain;
        }

        /// <summary>
        /// Loads the saved Servers with Users from storage.
        /// </summary>
        /// <param name="decrypted">The serialised byte[].</param>
        /// <returns>The serialised object as Dictionary of Servers with Users.</returns>
        private Dictionary<string, List<User>> BytesToDictionary(byte[] decrypted)
        {
            if (decrypted != null && decrypted.Any())
            {
                using (var stream = new MemoryStream(decrypted))
                {
                    var dictionary = _formatter.jj<Dictionary<string, List<User>>>(stream, true);

                    return dictionary;
                }
            }

            return null;
        }

        /// <summary>
        /// Loads the saved Servers from storage.
        /// </summary>
        /// <param name="decrypted">The serialised byte[].</param>
        /// <returns>The serialised object as Server array.</returns>
        private Server[] BytesToServers(byte[] decrypted)
        {
            if (decrypted != null && decrypted.Any())
            {
                using (var stream = new MemoryStream(decrypted))
                {
                    var servers = _formatter.jj<Server[]>(stream, true);

                    return servers;
                }
            }

            return null;
        }

        /// <summary>
        /// Serialises the users of the servers that have any.
        /// </summary>
        /// <returns>The serialised Dictionary of Servers with Users.</returns>
        private byte[] GetBytesOfServersWithUsers()
        {
            var rwLock = RwLock;
            Dictionary<string, List<User>> dictionary;

            rwLock.EnterReadLock();

            try
            {
                dictionary = this.OfType<ServerWithUsers>().Where(e => e.Users.Any()).ToDictionary(e => e.Address.ToString(), e => e.Users);
            }
            finally
            {
                RwLock.ExitReadLock();
            }

            using (var ms = new MemoryStream())
            {
                _formatter.jj<Dictionary<string, List<User>>>(ms, dictionary, true);

                return ms.ToArray();
            }
        }

        /// <summary>
        /// Encrypts the password containing object.
        /// </summary>
        /// <param name="ms">The memory stream that contains the serialised object to be encrypted.</param>
        /// <returns>Encrypted object.</returns>
        private byte[] Encrypt(byte[] ms)
        {
            string input = PwdWithSidAppended;

            input = input ?? string.Empty + StringLookup.cud(25018);

            var key = SHA256.Create().ComputeHash(Encoding.Default.GetBytes(input));

            return AesCryptographer.Encrypt(ms, key, _aesCryptoAdditionalEntropy);
        }

        /// <summary>
        /// Saves the encrypted password file to its location.
        /// </summary>
        /// <param name="encrypted">The encrypted bytes.</param>
        private void SaveFile(byte[] encrypted)
        {
            var file = GetPwdFileWithSidUncommitted();

            Directory.CreateDirectory(Path.GetDirectoryName(file));

            using (var writer = new BinaryWriter(File.Create(file)))
            {
                writer.Write(encrypted);
            }
        }

        /// <summary>
        /// Gets the active servers with users.
        /// </summary>
        /// <returns>The list of servers with user credentials.</returns>
        public IEnumerable<Server> GetActiveServersWithUsers()
        {
            try
            {
                RwLock.EnterReadLock();

                return this.Where(e => e.IsActive && (e.Type == ServerType.DeviceListener || e.Type == ServerType.QueueService)).ToList();
            }
            finally
            {
                RwLock.ExitReadLock();
            }
        }
            
        /// <summary>
        /// Determines whether any active servers that require user credentials exist.
        /// </summary>
        /// <returns><see langword="true"/> if any active servers that require user credentials exist; otherwise, <see langword="false"/>.</returns>
        public bool AnyActiveServersWithUsers()
        {
            return GetActiveServersWithUsers().Any();
        }

        /// <summary>
        /// Loads the servers.
        /// </summary>
        /// <param name="servers">The servers list.</param>
        public void LoadServers(IEnumerable<Server> servers)
        {
            RwLock.EnterWriteLock();

            _servers.Clear();

            if (servers != null)
            {
                _servers.AddRange(servers);
            }

            LoadServersWithUsersUncommitted();

            RwLock.ExitWriteLock();
        }

        /// <summary>
        /// Loads the servers with users as determined from what was stored for the current Shell profile.
        /// </summary>
        private void LoadServersWithUsersUncommitted()
        {
            foreach (var server in _servers)
            {
                LoadServerWithUsersInternalUncommitted(server);
            }
        }

        /// <summary>
        /// Loads the server with users inside.
        /// </summary>
        /// <param name="server">The server.</param>
        private void LoadServerWithUsersInternalUncommitted(Server server)
        {
            if (server is ServerWithUsers swu)
            {
                var address = swu.Address.ToString();

                if (_serversWithUsers.TryGetValue(address, out List<User> users))
                {
                    swu.Users.Clear();

                    foreach (var user in users)
                    {
                        if (swu.SupportedAuthenticationTypes.HasFlag(user.UserCredentials.AuthenticationType))
                        {
                            swu.Users.Add(user);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Gets the pwd File.
        /// </summary>
        /// <returns> The path to the PWD file to use. </returns>
        private string GetPwdFileUncommitted()
        {
            return Path.Combine(_autoGRAPHShell.UserDataFolder, _autoGRAPHShell.SchemeGuid.ToString(), _autoGRAPHShell.Guid.ToString()) + PwdExtension;
        }

        /// <summary>
        /// Gets the pwd File with SID attached.
        /// </summary>
        /// <returns> The path to the PWD file to use with SID attached. </returns>
        private string GetPwdFileWithSidUncommitted()
        {
            return Path.Combine(_autoGRAPHShell.UserDataFolder, "Settings", _autoGRAPHShell.SchemeGuid.ToString(), _autoGRAPHShell.Guid.ToString(), PwdWithSidAppended) + PwdExtension;
        }

        /// <summary> The SID of the current user, used in the storage file name and the encryption key. </summary>
        private static readonly string PwdWithSidAppended = GetDefaultUsername();

        /// <summary>
        /// Gets the SID to append to the pwd file name.
        /// </summary>
        /// <returns> The SID of the current user (its account name where the account maps to no SID, as under Mono), or <c>null</c> if it cannot be determined. </returns>
        private static string GetDefaultUsername()
        {
            try
            {
                return new NTAccount(System.Security.Principal.WindowsIdentity.GetCurrent().Name).Translate(typeof(System.Security.Principal.SecurityIdentifier)).ToString();
            }
            catch (IdentityNotMappedException)
            {
                return System.Security.Principal.WindowsIdentity.GetCurrent().Name;
            }
            catch (Exception)
            {
                return null;
            }
        }

        #region special extras

        /// <summary>
        /// Gets the count.
        /// </summary>
        /// <value> The count. </value>
        public int Count { get { RwLock.EnterReadLock(); var count = this._servers.Count; RwLock.ExitReadLock(); return count; } }

        /// <summary>
        /// Gets a value indicating whether this instance is read only.
        /// </summary>
        /// <value> <c> true </c> if this instance is read only; otherwise, <c> false </c> . </value>
        public bool IsReadOnly => false;

        /// <summary> Gets the <see cref="Server"/> at the specified index. </summary>
        /// <value> The <see cref="Server"/> . </value>
        /// <param name="index"> The index. </param>
        /// <returns> The server at the specified index. </returns>
        public Server this[int index] { get { RwLock.EnterReadLock(); var server = _servers[index]; RwLock.ExitReadLock(); return server; } set { RwLock.EnterWriteLock(); try { StoreServerUsersUncommitted(value); _servers[index] = value; } finally { RwLock.ExitWriteLock(); } } }

	    /// <summary>
	    /// Returns an enumerator that iterates through the collection.
	    /// </summary>
		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
		{
	        return GetEnumerator();
	    }

	    /// <summary>
	    /// Returns an enumerator that iterates through the collection.
	    /// </summary>
		public IEnumerator<Server> GetEnumerator()
	    {
	        return _servers.GetEnumerator();
	    }

	    /// <summary>
	    /// Inserts an item to the <see cref="IList{T}" /> at the specified index.
	    /// </summary>
	    /// <param name="index">The zero-based index at which <paramref name="server" /> should be inserted.</param>
	    /// <param name="server">The object to insert into the <see cref="IList{T}" />.</param>
		public void Insert(int index, Server server)
	    {
		    RwLock.EnterWriteLock();

            try
		    {
			    StoreServerUsersUncommitted(server);
			
			    _servers.Insert(index, server);
		    }
            finally
		    {
			    RwLock.ExitWriteLock();
		    }
	    }
	    
        /// <summary>
        /// Removes all items from the <see cref="IList{T}" />.
        /// </summary>
        public void Clear()
	    {
		    RwLock.EnterWriteLock();

		    _servers.Clear();
		    _serversWithUsers.Clear();

		    RwLock.ExitWriteLock();
	    }

	    /// <summary>
	    /// Determines whether the <see cref="IList{T}" /> contains a specific value.
	    /// </summary>
	    /// <param name="item">The object to locate in the <see cref="IList{T}" />.</param>
	    /// <returns><c>true</c> if <paramref name="item" /> is found in the <see cref="IList{T}" />; otherwise, <c>false</c>.</returns>
		public bool Contains(Server item)
	    {
		    RwLock.EnterReadLock();

		    var contains = _servers.Contains(item);

		    RwLock.ExitReadLock();

		    return contains;
	    }

	    /// <summary>
	    /// Copies to.
	    /// </summary>
	    /// <param name="array">The array.</param>
	    /// <param name="arrayIndex">Index of the array.</param>
		public void CopyTo(Server[] array, int arrayIndex)
	    {
		    RwLock.EnterReadLock();

            try
		    {
			    _servers.CopyTo(array, arrayIndex);
		    }
            finally
		    {
			    RwLock.ExitReadLock();
		    }
	    }

	    /// <summary>
	    /// Removes the first occurrence of a specific object from the <see cref="IList{T}" />.
	    /// </summary>
	    /// <param name="item">The object to remove from the <see cref="IList{T}" />.</param>
	    /// <returns><c>true</c> if <paramref name="item" /> was successfully removed from the <see cref="IList{T}" />; otherwise, <c>false</c>. This method also returns <c>false</c> if <paramref name="item" /> is not found in the original <see cref="IList{T}" />.</returns>
	    public bool Remove(Server item)
	    {
		    if (item == null)
		    {
			    throw new ArgumentNullException(nameof(item));
		    }
		    
	        RwLock.EnterWriteLock();

	        try
	        {
		        bool removed = _servers.Remove(item);

		        if (!removed)
		        {
			        return false;
		        }

		        _serversWithUsers.Remove(item.Address.ToString());

		        return true;
	        }
	        finally
	        {
		        RwLock.ExitWriteLock();
	        }
	    }

	    /// <summary>
	    /// Determines the index of a specific item in the <see cref="IList{T}" />.
	    /// </summary>
	    /// <param name="item">The object to locate in the <see cref="IList{T}" />.</param>
	    /// <returns>The index of <paramref name="item" /> if found in the list; otherwise, -1.</returns>
		public int IndexOf(Server item)
	    {
		    RwLock.EnterReadLock();

		    var index = _servers.IndexOf(item);

		    RwLock.ExitReadLock();

		    return index;
	    }

	    /// <summary>
	    /// Removes the <see cref="IList{T}" /> item at the specified index.
	    /// </summary>
	    /// <param name="index">The zero-based index of the item to remove.</param>
		public void RemoveAt(int index)
	    {
		    RwLock.EnterWriteLock();

            try
		    {
			    var address = _servers[index].Address.ToString();

			    _serversWithUsers.Remove(address);

			    _servers.RemoveAt(index);
		    }
            finally
		    {
			    RwLock.ExitWriteLock();
		    }
	    }

	    /// <summary>
	    /// Stores the users of the server under its address.
	    /// </summary>
	    /// <param name="server">The server.</param>
	    private void StoreServerUsersUncommitted(Server server)
        {
            if (server is ServerWithUsers swu)
            {
                var address = swu.Address.ToString();

                if(_serversWithUsers.TryGetValue(address,out List<User> users))
                {
                    users.Clear();
                    users.AddRange(swu.Users);
                }
                else
                {
                    _serversWithUsers.Add(address, new List<User>(swu.Users));
                }
            }
	    }

        #endregion
    }
}
