using System;
using System.ComponentModel;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;

/// <summary>
///     A breadcrumb node that represents a directory collection and follows its name.
/// </summary>
internal class BreadCrumbItem : BreadCrumbNode
{
	/// <summary>
	/// The directory is kept in Tag and its name changes are followed for the node's lifetime.
	/// </summary>
	public BreadCrumbItem(DirectoryCollection directory)
	{
		if (directory == null)
		{
			// A missing directory is rejected at once, before any event subscription is made.
			throw new NullReferenceException();
		}

		this.Tag = directory;
		directory.PropertyChanged += new PropertyChangedEventHandler(this.OnDirectoryPropertyChanged);
		this.Value = directory.UniqueName;
		this.Caption = directory.Name;
		// Children are filled in only when the node is expanded.
		this.PopulateOnDemand = true;
	}

	/// <summary>
	///     Updates the caption when the directory changes, switching to the UI thread when needed.
	/// </summary>
	private void OnDirectoryPropertyChanged(object sender, PropertyChangedEventArgs e)
	{
		try
		{
			RepositoryItemBreadCrumbEdit properties = this.Properties;
			// Property changes can arrive on another thread; the handler re-enters itself on the
			// UI thread, and the caption is only set there.
			if (properties != null && properties.OwnerEdit.InvokeRequired)
			{
				this.Properties.OwnerEdit.Invoke(new Action(() => this.OnDirectoryPropertyChanged(sender, e)));
				return;
			}
		}
		catch (Exception ex)
		{
			DebugLog.Write(ex.ToString());
		}

		try
		{
			DirectoryCollection directory = sender as DirectoryCollection;
			if (directory == null)
			{
				return;
			}

			// The caption follows the current name, while the node's value stays the unique name
			// set at construction.
			this.Caption = directory.Name;
		}
		catch (Exception)
		{
		}
	}
}
