namespace AutoGRAPHShell.Modules.DeviceDataHandler
{
    /// <summary>Where the value of a parameter comes from, in the order the handler computes them.</summary>
    public enum DevPrmsOrderedType
    {
        /// <summary>From the device (its node).</summary>
        fromNode,
        /// <summary>From the database (the stored records).</summary>
        fromBD,
        /// <summary>Computed by the parameter's expression.</summary>
        virts,
        /// <summary>From the database session (values kept while the data is read).</summary>
        sessionBD,
        /// <summary>From an algorithm (the parameter designer's).</summary>
        alghs,
        /// <summary>The source could not be told.</summary>
        undefined
    }
}
