/*
 * Holds one file entry: its ID and parent ID, type, name, size, modification time, checked, new
 * and own-file flags, the raw bytes and the server response item it came from. The members are
 * plain get/set pairs over fields or public fields, with one exception: FromUser is derived from
 * Item.
 */
using System;
using DataLoader;

namespace AutoGRAPHUserManager
{
  public sealed class UserFileItem
  {
    private Guid id;
    private Guid? parentId;
    private int type;
    private string name;
    private bool isChecked;
    private int? length;
    private DateTime? modified;
    private bool isNew;
    public byte[] Data;
    public ResponseFileItem Item;
    private bool isMyFile;

    public Guid ID
    {
      get => this.id;
      set => this.id = value;
    }

    public Guid? ParentID
    {
      get => this.parentId;
      set => this.parentId = value;
    }

    public int Type
    {
      get => this.type;
      set => this.type = value;
    }

    public string Name
    {
      get => this.name;
      set => this.name = value;
    }

    public bool IsChecked
    {
      get => this.isChecked;
      set => this.isChecked = value;
    }

    public int? Length
    {
      get => this.length;
      set => this.length = value;
    }

    public DateTime? Modified
    {
      get => this.modified;
      set => this.modified = value;
    }

    public bool IsNew
    {
      get => this.isNew;
      set => this.isNew = value;
    }

    /// <summary>
    /// Returns "" when Item is null; otherwise Item is cast to GetFileItem, so it must be one for
    /// the cast to succeed.
    /// </summary>
    public string FromUser => (object) this.Item != null ? ((GetFileItem) this.Item).User : "";

    public bool IsMyFile
    {
      get => this.isMyFile;
      set => this.isMyFile = value;
    }
  }
}
