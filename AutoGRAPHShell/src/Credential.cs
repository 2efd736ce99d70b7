internal class DeviceEntry
{
    private readonly string label;

    private readonly string code;

    private readonly string description;

    private readonly DeviceHandle handle;

    public DeviceHandle Handle => handle;

    public string Label => label;

    public string Code => code;

    public string Description => description;

    public DeviceEntry(DeviceHandle handle, string label, string code, string description)
    {
        this.label = label;
        this.code = code;
        this.description = description;
        this.handle = handle;
    }

    public override string ToString()
    {
        return string.Format(StringDecoder.ResolveString("Øýì\u009d\u008a\u009e\u008e\u009d\u001bܼٽ\rظٸ\u0012ӔѺ$۶؜ۛՉԎҝ۽", 58167), Handle, Label, Code, Description);
    }
}
