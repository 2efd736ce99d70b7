/*
 * Serves an assembly packed inside this assembly's manifest resources when the AppDomain raises
 * ResourceResolve. EnsureResolverHooked subscribes the handler once. The first resolve reads the
 * resource named by DecodeName, unpacks a list of names and one assembly image, and caches both in
 * static fields for later requests.
 */
using System;
using System.IO;
using System.Reflection;


internal class EmbeddedAssemblyLoader
{
	private static Assembly embeddedAssembly;

	private static object syncRoot;

	private static int hooked;

	private static string[] assemblyNames;

	private static NameDecoder nameDecoder;

	static EmbeddedAssemblyLoader()
	{
		syncRoot = new object();
		nameDecoder = new NameDecoder(DecodeName);
	}

	/// <summary>
	/// Double-checked under syncRoot, so concurrent callers subscribe the handler at most once.
	/// </summary>
	public static void EnsureResolverHooked()
	{
		if(hooked == 0)
		{
			lock(syncRoot)
			{
				if(hooked == 0)
				{
					AppDomain.CurrentDomain.ResourceResolve += OnResourceResolve;
					hooked = 1;
				}
			}
		}
	}

	public static string DecodeName(int id)
	{
		char[] chars = "ZQhAM".ToCharArray();
		for(var index = chars.Length; --index >= 0; )
			chars[index] = (char)(chars[index] ^ 87 ^ id);
		return new string(chars);
	}

	public static Assembly OnResourceResolve(object sender, ResolveEventArgs args)
	{
		return ResolveResource(args.Name);
	}

	private static Assembly ResolveResource(string resourceName)
	{
		if(assemblyNames == null)
		{
			lock(syncRoot)
			{
				// Any failure while reading is swallowed. If assemblyNames was not set, the next
				// request tries again.
				try
				{
					if(assemblyNames == null)
					{
						Stream manifestResourceStream = typeof(EmbeddedAssemblyLoader).Assembly.GetManifestResourceStream(nameDecoder(92));
						if(manifestResourceStream != null)
						{
							embeddedAssembly = LoadEmbeddedAssembly(manifestResourceStream);
						}
					}
				}
				catch
				{
				}
			}
		}
		string[] names = assemblyNames;
		if(names == null)
			return null;
		for(int i = 0; i < names.Length; i++)
		{
			// Names match ordinally, ignoring case, and every listed name resolves to the same
			// single assembly.
			if(string.Equals(resourceName, names[i], StringComparison.OrdinalIgnoreCase))
			{
				return embeddedAssembly;
			}
		}
		return null;
	}

	private static Assembly LoadEmbeddedAssembly(Stream stream)
	{
		// Reads in order: a masked Int32 count, that many strings each masked per character, a
		// masked Int32 byte length, then the assembly bytes.
		using(BinaryReader binaryReader = new BinaryReader(r.cm(stream)))
		{
			int nameCount = binaryReader.ReadInt32() ^ 653826104;
			string[] decodedNames = new string[nameCount];
			for(int i = 0; i < nameCount; i++)
			{
				string maskedName = binaryReader.ReadString();
				char[] nameChars = new char[maskedName.Length];
				for(int j = 0; j < nameChars.Length; j++)
				{
					nameChars[j] = (char)(maskedName[j] ^ 3915);
				}
				decodedNames[i] = new string(nameChars);
			}
			// Names are stored before Assembly.Load runs. If loading then throws, later matches
			// return null instead of retrying the load.
			assemblyNames = decodedNames;
			int assemblyLength = binaryReader.ReadInt32() ^ 207076781;
			byte[] assemblyBytes = new byte[assemblyLength];
			binaryReader.Read(assemblyBytes, 0, assemblyLength);
			return Assembly.Load(assemblyBytes);
		}
	}

	private delegate string NameDecoder(int id);
}
