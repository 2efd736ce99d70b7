/*
 * Writes a new XML file at the given path, built from the running app domain's configuration file.
 * PrepareConfigFile copies one named child of that file's root element, or creates an empty
 * element with that name when the file is missing, unreadable or lacks it. It drops an attribute
 * whose name and value match fixed strings, then hands the document to SaveDocumentIndented, which
 * writes it as indented UTF-8.
 */
using System;
using System.IO;
using System.Text;
using System.Xml;

internal static partial class AppState
{
	private static void PrepareConfigFile(string path)
	{
		XmlElement element = null;
		XmlDocument xmlDocument = new XmlDocument();
		string configFile = AppDomain.CurrentDomain.SetupInformation.ConfigurationFile;
		if (File.Exists(configFile))
		{
			try
			{
				XmlDocument sourceDocument = new XmlDocument();
				sourceDocument.Load(configFile);
				// The indexer yields the first child element with this name, or null; a load
				// failure also ends as null below.
				element = sourceDocument.DocumentElement?[StringDecoder.DecodeString("", 62925)];
			}
			catch (Exception)
			{
				element = null;
			}
		}
		XmlNode node;
		if (element == null)
		{
			node = xmlDocument.CreateElement(StringDecoder.DecodeString("", 62925));
		}
		else
		{
			// The element belongs to another document, so it must be imported before appending; a
			// deep import keeps its children.
			node = xmlDocument.ImportNode(element, deep: true);
			if (node.Attributes != null)
			{
				for (int i = 0; i < node.Attributes.Count; i++)
				{
					XmlAttribute attribute = node.Attributes[i];
					if (attribute.Name.Equals(StringDecoder.DecodeString("", 58328), StringComparison.InvariantCultureIgnoreCase) && attribute.Value.Equals(StringDecoder.DecodeString("", 59497), StringComparison.CurrentCultureIgnoreCase))
					{
						node.Attributes?.RemoveNamedItem(attribute.Name);
					}
				}
			}
		}
		// The copied or created element becomes the root of the new document.
		xmlDocument.AppendChild(node);
		SaveDocumentIndented(xmlDocument, path);
	}

	private static void SaveDocumentIndented(XmlDocument document, string path)
	{
		XmlWriterSettings xmlWriterSettings = new XmlWriterSettings();
		xmlWriterSettings.Encoding = Encoding.UTF8;
		xmlWriterSettings.Indent = true;
		xmlWriterSettings.IndentChars = StringDecoder.DecodeString("", 61029);
		// Create overwrites any file at path, and disposing the writer in finally flushes and
		// closes it even when WriteTo throws.
		XmlWriter xmlWriter = XmlWriter.Create(path, xmlWriterSettings);
		try
		{
			document.WriteTo(xmlWriter);
		}
		finally
		{
			if (xmlWriter != null)
			{
				((IDisposable)xmlWriter).Dispose();
			}
		}
	}
}
