/// <summary>An abstract collection item that carries an active flag.</summary>
internal abstract class ActivatableItem : DirectoryCollection, IReadyState
{
    /// <summary>Caching place for <see cref="IsActive2"/>.</summary>
    private bool isActive2;

    /// <inheritdoc/>
    public bool IsActive2
    {
        get { return this.isActive2; }
        set
        {
            // Setting the flag always raises a change notification, even when the value is the
            // same, and the notification is named HasReport.
            this.isActive2 = value;
            this.RaisePropertyChanged("HasReport");
        }
    }

    /// <summary>Whether the item is ready (its server signs in); IsActive2 under the name IReadyState gives it.</summary>
    public bool IsReady => this.IsActive2;

    /// <summary>Whether the item matches the explorer's filter: a ready one.</summary>
    public bool IsMatch => this.IsReady;

    /// <summary>Initializes a new instance of the <see cref="ActivatableItem"/> class.</summary>
    /// <param name="type">The data type that indicates what sort of items it kept in the tree view.</param>
    protected ActivatableItem(System.Type type) : base(type)
    {
    } // ctor
} // class
