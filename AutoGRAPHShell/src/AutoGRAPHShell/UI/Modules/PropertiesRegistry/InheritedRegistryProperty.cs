/*
 * Pairs a RegistryProperty with the element GUID and parent ID it sits under; name, type, value,
 * comment and IsDirectory read straight through to the wrapped property.
 */
using System;
using AGInterfaces;

namespace AutoGRAPHShell.UI.Modules.PropertiesRegistry
{
	public class InheritedRegistryProperty
	{
		public RegistryProperty Property;
		public Guid ParentElementGuid;
		public bool Cross;

		private Guid id;
		private Guid parentId;

		public Guid ID
		{
			get { return id; }
			set { id = value; }
		}

		public Guid ParentID
		{
			get { return parentId; }
			set { parentId = value; }
		}

		public InheritedRegistryProperty(RegistryProperty prop, Guid parentElementGuid, Guid parentID, bool cross = false)
		{
			Property = prop;
			Cross = cross;
			ParentElementGuid = parentElementGuid;
			// Each instance gets a fresh GUID, so wrapping the same property twice still yields
			// two distinct IDs.
			ID = Guid.NewGuid();
			ParentID = parentID;
		}
		
		public string name => Property.name;
		public PropType type => Property.type;
		public object value => Property.value;
		public string comment => Property.comment;


		public bool IsDirectory => Property.IsDirectory;
	}
}
