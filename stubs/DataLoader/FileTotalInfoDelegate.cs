// Stand-in for the DataLoader library (the program's server client): only what the code calls.
using System.Collections.Generic;

namespace DataLoader
{
    /// <summary>Before a transfer: how many files the server will send for each requested device (serial, count).</summary>
    public delegate void FileTotalInfoDelegate(Dictionary<int, int> counts);
}
