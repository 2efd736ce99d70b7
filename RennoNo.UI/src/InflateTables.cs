using System.IO;

/// <summary>
/// The inflater's tables (deflate, RFC 1951): length and distance bases and extra bits, the order of the code-length
/// codes, the fixed Huffman codes, and canonical code assignment and tree building.
/// </summary>
internal static class InflateTables
{
    /// <summary>Order in which the code-length code lengths arrive.</summary>
    public static readonly int[] CodeLengthOrder = { 16, 17, 18, 0, 8, 7, 9, 6, 10, 5, 11, 4, 12, 3, 13, 2, 14, 1, 15 };

    private static readonly int[] lengthBase = { 3, 4, 5, 6, 7, 8, 9, 10, 11, 13, 15, 17, 19, 23, 27, 31, 35, 43, 51, 59, 67, 83, 99, 115, 131, 163, 195, 227, 258 };

    private static readonly int[] lengthExtra = { 0, 0, 0, 0, 0, 0, 0, 0, 1, 1, 1, 1, 2, 2, 2, 2, 3, 3, 3, 3, 4, 4, 4, 4, 5, 5, 5, 5, 0 };

    /// <summary>Base distance of each distance symbol.</summary>
    public static readonly int[] DistanceBase = { 1, 2, 3, 4, 5, 7, 9, 13, 17, 25, 33, 49, 65, 97, 129, 193, 257, 385, 513, 769, 1025, 1537, 2049, 3073, 4097, 6145, 8193, 12289, 16385, 24577 };

    /// <summary>Extra bits of each distance symbol.</summary>
    public static readonly int[] DistanceExtraBits = { 0, 0, 0, 0, 1, 1, 2, 2, 3, 3, 4, 4, 5, 5, 6, 6, 7, 7, 8, 8, 9, 9, 10, 10, 11, 11, 12, 12, 13, 13 };

    /// <summary>The fixed Huffman codes: literals 0-143 in 8 bits, 144-255 in 9, 256-279 in 7, 280-287 in 8; distances in 5.</summary>
    public static readonly CodeTable FixedTrees = FixedCodes();

    private static CodeTable FixedCodes()
    {
        int[] literals = new int[288];
        for (int i = 0; i < literals.Length; i++)
        {
            literals[i] = i < 144 ? 8 : i < 256 ? 9 : i < 280 ? 7 : 8;
        }
        int[] distances = new int[30];
        for (int i = 0; i < distances.Length; i++)
        {
            distances[i] = 5;
        }
        return BuildTrees(CreateCodes(literals), CreateCodes(distances));
    }

    /// <summary>Base length and extra bits of a length symbol (257-285).</summary>
    public static void GetLengthBase(int symbol, out int baseLength, out int extraBits)
    {
        int index = symbol - 257;
        if (index < 0 || index >= lengthBase.Length)
        {
            throw new InvalidDataException();
        }
        baseLength = lengthBase[index];
        extraBits = lengthExtra[index];
    }

    /// <summary>Codes for the code lengths given, assigned canonically.</summary>
    public static CodeEntry[] CreateCodes(int[] lengths)
    {
        CodeEntry[] codes = new CodeEntry[lengths.Length];
        for (int i = 0; i < lengths.Length; i++)
        {
            codes[i].Value = lengths[i];
        }
        AssignCodes(codes);
        return codes;
    }

    /// <summary>Assigns canonical Huffman codes to the entries by their lengths.</summary>
    public static void AssignCodes(CodeEntry[] codes)
    {
        int[] count = new int[16];
        foreach (CodeEntry code in codes)
        {
            count[code.Value]++;
        }
        count[0] = 0;
        int[] next = new int[16];
        int value = 0;
        for (int bits = 1; bits < 16; bits++)
        {
            value = (value + count[bits - 1]) << 1;
            next[bits] = value;
        }
        for (int i = 0; i < codes.Length; i++)
        {
            if (codes[i].Value != 0)
            {
                codes[i].Code = next[codes[i].Value]++;
            }
        }
    }

    /// <summary>The decoding trees of a block's literal/length and distance codes.</summary>
    public static CodeTable BuildTrees(CodeEntry[] literalCodes, CodeEntry[] distanceCodes)
    {
        return new CodeTable { Literals = BuildTree(literalCodes), Distances = BuildTree(distanceCodes) };
    }

    /// <summary>The decoding tree of the codes: each code's bits, first bit first, lead from the root to its symbol.</summary>
    public static HuffmanTable BuildTree(CodeEntry[] codes)
    {
        HuffmanTable root = new HuffmanTable();
        for (int symbol = 0; symbol < codes.Length; symbol++)
        {
            int length = codes[symbol].Value;
            if (length == 0)
            {
                continue;
            }
            HuffmanTable node = root;
            for (int bit = length - 1; bit >= 0; bit--)
            {
                if (((codes[symbol].Code >> bit) & 1) != 0)
                {
                    node = node.One ?? (node.One = new HuffmanTable());
                }
                else
                {
                    node = node.Zero ?? (node.Zero = new HuffmanTable());
                }
            }
            node.IsLeaf = true;
            node.Symbol = symbol;
        }
        return root;
    }
}
