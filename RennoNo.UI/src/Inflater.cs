/*
 * Decompresses a bit-packed stream of blocks into bytes. Decompress pumps an InflaterStream in
 * 81920-byte chunks. InflaterStream pulls bits through BitReader, decodes block headers and
 * Huffman symbols with InflateTables, and mirrors every produced byte into a SlidingWindow so
 * later length/distance pairs can copy from recent output. Block state and the pending match
 * length and distance live in fields, so a Read call may stop mid-block or mid-match and the next
 * call resumes there. Stored blocks hand out raw aligned bytes, while types 5 and 6 decode
 * literals, matches and the end-of-block symbol 256.
 */
using System;
using System.IO;

internal sealed class Inflater
{
    /// <summary>
    /// Copies until Read returns 0, which happens once the final block is used up; the output
    /// stream is written to but not flushed or closed here.
    /// </summary>
    public static void Decompress(Stream input, Stream output)
    {
        byte[] buffer = new byte[81920];
        InflaterStream inflater = new InflaterStream(input);
        int read;
        while ((read = inflater.Read(buffer, 0, buffer.Length)) > 0)
        {
            output.Write(buffer, 0, read);
        }
    }

    /// <summary>
    /// Pull-based decoder with no Stream base class; Read fills the caller's buffer with up to
    /// count decoded bytes and returns 0 at the end.
    /// </summary>
    public sealed class InflaterStream
    {
        private BitReader reader;

        /// <summary>
        /// Holds the most recent 32769 output bytes; ReadBlockData rejects any match that reaches
        /// farther back than this capacity.
        /// </summary>
        private SlidingWindow window = new SlidingWindow(32769);

        /// <summary>
        /// Literal and distance trees for the current block; null during a stored block.
        /// </summary>
        private CodeTable codeTable;

        /// <summary>
        /// -1 means no block is active, which makes Read fetch the next header before decoding.
        /// </summary>
        private int blockType = -1;

        /// <summary>
        /// Distance of the current match, kept so that a match cut short by a full output buffer
        /// can resume on the next Read.
        /// </summary>
        private int distance = -1;

        /// <summary>
        /// Set from the header's first bit; once true, the next header request returns false and
        /// ends decoding.
        /// </summary>
        private bool isFinalBlock;

        /// <summary>
        /// Bytes of the current stored block not yet handed out.
        /// </summary>
        private int storedLength;

        private long blockStart;

        private long blockEnd;

        /// <summary>
        /// Sticky end flag: once it is set, every Read returns 0.
        /// </summary>
        private bool finished;

        /// <summary>
        /// Match bytes still owed to the caller, carried across Read calls.
        /// </summary>
        private int matchLength;

        /// <summary>
        /// True once symbol 256 has ended a Huffman block; stored blocks also set it, so the
        /// Huffman branch is never entered for them.
        /// </summary>
        private bool endOfBlock;

        public InflaterStream(Stream stream)
        {
            this.reader = new BitReader(stream);
        }

        /// <summary>
        /// A block whose data call yields nothing is treated as exhausted, and blockType is reset
        /// to -1 so the loop reads the next header. Fewer than count bytes come back only when the
        /// final block ends; for example, count 100 with 40 bytes left yields 40, and the next call
        /// yields 0.
        /// </summary>
        public int Read(byte[] buffer, int offset, int count)
        {
            if (count == 0 || this.finished)
            {
                return 0;
            }

            int total = 0;
            while (total < count)
            {
                while (this.blockType < 0 && !this.finished)
                {
                    this.finished = !this.ReadBlockHeader();
                }

                if (this.finished)
                {
                    break;
                }

                int read = this.ReadBlockData(buffer, offset + total, count - total);
                if (read <= 0)
                {
                    this.blockType = -1;
                }
                else
                {
                    total += read;
                }
            }

            return total;
        }

        /// <summary>
        /// Returns false only when the previous block was flagged final. Otherwise it reads one
        /// final-flag bit and a 3-bit type. Type 1 is stored, and its 16-bit length is XORed with a
        /// fixed constant. Type 5 uses the prebuilt fixed trees, and type 6 reads its own trees
        /// from the stream.
        /// </summary>
        private bool ReadBlockHeader()
        {
            if (this.isFinalBlock)
            {
                return false;
            }

            // Positions are bit counts taken from the reader.
            this.blockStart = this.reader.position;
            this.isFinalBlock = this.reader.ReadBits(1) > 0;
            this.blockType = this.reader.ReadBits(3);
            if (this.blockType == 1)
            {
                // Alignment must come first so that the 16-bit length and the raw bytes after it
                // start on a byte boundary.
                this.reader.AlignToByte();
                this.storedLength = this.reader.ReadBits(16) ^ 31529;
                this.codeTable = null;
                this.endOfBlock = true;
            }
            else if (this.blockType == 5)
            {
                this.storedLength = 0;
                this.codeTable = InflateTables.FixedTrees;
                this.endOfBlock = false;
            }
            else if (this.blockType == 6)
            {
                this.ReadDynamicTables(this.reader, out CodeEntry[] literals, out CodeEntry[] distances);
                this.storedLength = 0;
                this.codeTable = InflateTables.BuildTrees(literals, distances);
                this.endOfBlock = false;
            }

            this.blockEnd = this.reader.position;
            return true;
        }

        /// <summary>
        /// Returns how many bytes it placed in buffer. It returns 0 once the block has nothing
        /// left, either because the stored length is used up or because the end symbol was already
        /// seen; Read takes that as the signal to move on to the next header.
        /// </summary>
        private int ReadBlockData(byte[] buffer, int offset, int count)
        {
            int start = offset;
            if (this.blockType == 1)
            {
                if (this.storedLength > 0)
                {
                    // Stored bytes come straight from the input and are also fed to the window, so
                    // a later compressed block can refer back to them.
                    int length = Math.Min(count, this.storedLength);
                    this.reader.ReadBytes(buffer, offset, length);
                    this.window.WriteBytes(buffer, offset, length);
                    this.storedLength -= length;
                    count -= length;
                    offset += length;
                }
            }
            else if (!this.endOfBlock)
            {
                // A match left over from the previous call is finished before any new symbol is
                // decoded.
                if (this.matchLength > 0)
                {
                    this.CopyMatch(buffer, ref offset, ref count);
                }

                while (count > 0)
                {
                    int symbol = DecodeSymbol(this.reader, this.codeTable.Literals);
                    // Symbol 256 ends the block; bytes already produced in this call are still
                    // returned, and the next call returns 0.
                    this.endOfBlock = symbol == 256;
                    if (this.endOfBlock)
                    {
                        break;
                    }

                    if (symbol < 256)
                    {
                        buffer[offset++] = (byte)symbol;
                        this.window.WriteByte((byte)symbol);
                        count--;
                    }
                    else if (symbol <= 285)
                    {
                        // Symbols 257 to 285 carry a length, which is followed at once by a code
                        // from the distance tree.
                        int length = DecodeLength(this.reader, symbol);
                        this.distance = DecodeDistance(this.reader, this.codeTable.Distances);
                        // A distance must be at least 1, must fit in the window and must not reach
                        // before the first byte ever written; for example, after 10 output bytes a
                        // distance of 11 throws.
                        if (this.distance <= 0 || this.distance > this.window.capacity || this.distance > this.window.totalBytes)
                        {
                            throw new InvalidDataException("Invalid match distance in compressed data.");
                        }

                        // matchLength is stored before copying, so any part that does not fit in
                        // count stays pending for the next call.
                        this.matchLength = length;
                        this.CopyMatch(buffer, ref offset, ref count);
                    }
                }
            }

            this.blockEnd = this.reader.position;
            return offset - start;
        }

        /// <summary>
        /// Copies min(matchLength, count) bytes starting distance back in the window. When the
        /// match is longer than its distance, the distance-byte chunk repeats: with a window ending
        /// in AB, distance 2 and length 5, it writes AB, AB, then A, giving ABABA. Every copied
        /// byte also goes into the window, so a match resumed in a later call still finds its
        /// pattern at the same distance.
        /// </summary>
        private void CopyMatch(byte[] buffer, ref int offset, ref int count)
        {
            int length = Math.Min(this.matchLength, count);
            byte[] chunk = this.window.GetLastBytes(this.distance, Math.Min(length, this.distance));
            count -= length;
            this.matchLength -= length;
            while (length > chunk.Length)
            {
                Array.Copy(chunk, 0, buffer, offset, chunk.Length);
                offset += chunk.Length;
                length -= chunk.Length;
                this.window.WriteBytes(chunk, 0, chunk.Length);
            }

            Array.Copy(chunk, 0, buffer, offset, length);
            offset += length;
            this.window.WriteBytes(chunk, 0, length);
        }

        /// <summary>
        /// Decodes and drops up to count bytes in 1024-byte steps; returns false if the data ended
        /// before count bytes were produced, and true at once for count 0 or less.
        /// </summary>
        public bool Skip(int count)
        {
            byte[] buffer = new byte[1024];
            int read;
            while (count > 0 && (read = this.Read(buffer, 0, Math.Min(1024, count))) > 0)
            {
                count -= read;
            }

            return count <= 0;
        }

        /// <summary>
        /// Decodes through the final block and drops all output.
        /// </summary>
        public void Discard()
        {
            byte[] buffer = new byte[1024];
            while (this.Read(buffer, 0, 1024) > 0)
            {
            }
        }

        /// <summary>
        /// Walks the tree one bit at a time, with a 1 bit choosing One and a 0 bit choosing Zero.
        /// Reaching null means the bit pattern has no code.
        /// </summary>
        private static int DecodeSymbol(BitReader reader, HuffmanTable node)
        {
            while (node != null && !node.IsLeaf)
            {
                node = reader.ReadBits(1) > 0 ? node.One : node.Zero;
            }

            if (node == null)
            {
                throw new InvalidDataException("Invalid Huffman code in compressed data.");
            }

            return node.Symbol;
        }

        /// <summary>
        /// Gets the base and the extra-bit count from InflateTables; the extra bits, if any, are
        /// read right after the symbol and added to the base.
        /// </summary>
        private static int DecodeLength(BitReader reader, int symbol)
        {
            InflateTables.GetLengthBase(symbol, out int baseLength, out int extraBits);
            if (extraBits > 0)
            {
                return baseLength + reader.ReadBits(extraBits);
            }

            return baseLength;
        }

        /// <summary>
        /// Codes outside either table are rejected before indexing, so a corrupt code raises
        /// InvalidDataException rather than an index error.
        /// </summary>
        private static int DecodeDistance(BitReader reader, HuffmanTable table)
        {
            int code = DecodeSymbol(reader, table);
            if (code < 0 || code >= InflateTables.DistanceBase.Length || code >= InflateTables.DistanceExtraBits.Length)
            {
                throw new InvalidDataException("Invalid distance code in compressed data.");
            }

            int baseDistance = InflateTables.DistanceBase[code];
            int extraBits = InflateTables.DistanceExtraBits[code];
            if (extraBits <= 0)
            {
                return baseDistance;
            }

            return baseDistance + reader.ReadBits(extraBits);
        }

        /// <summary>
        /// Reads the counts first: 257-288 literal/length codes, 1-32 distance codes and 4-19
        /// code-length codes. It then builds a small tree for the code lengths, decodes all literal
        /// and distance lengths in one run and splits them. Because the run is shared, a repeat can
        /// carry over from the last literal length into the first distance lengths.
        /// </summary>
        private void ReadDynamicTables(BitReader reader, out CodeEntry[] literals, out CodeEntry[] distances)
        {
            int literalCount = reader.ReadBits(5) + 257;
            int distanceCount = reader.ReadBits(5) + 1;
            int codeLengthCount = reader.ReadBits(4) + 4;
            int[] order = InflateTables.CodeLengthOrder;
            int[] codeLengthLengths = new int[19];
            // Code-length lengths arrive in the permuted order given by CodeLengthOrder. Entries that are not
            // sent stay 0.
            for (int i = 0; i < codeLengthCount; i++)
            {
                codeLengthLengths[order[i]] = reader.ReadBits(3);
            }

            HuffmanTable codeLengthTree = InflateTables.BuildTree(InflateTables.CreateCodes(codeLengthLengths));
            int[] lengths = ReadCodeLengths(reader, codeLengthTree, literalCount + distanceCount);
            literals = new CodeEntry[literalCount];
            for (int i = 0; i < literalCount; i++)
            {
                // AssignCodes is called only after every length of the table is in place.
                literals[i].Value = lengths[i];
            }

            InflateTables.AssignCodes(literals);
            distances = new CodeEntry[distanceCount];
            for (int i = 0; i < distanceCount; i++)
            {
                distances[i].Value = lengths[i + literalCount];
            }

            InflateTables.AssignCodes(distances);
        }

        /// <summary>
        /// Symbols 0-15 are lengths. Symbol 16 repeats the previous length 3-6 times, and 17 and 18
        /// emit 3-10 and 11-138 zeros. Zeros need no writes because the array starts zeroed. index
        /// is advanced by n - 1 because the shared index++ adds the last one; for example, at index
        /// 5, symbol 17 with extra bits 2 gives 5 zeros and leaves index at 10.
        /// </summary>
        private static int[] ReadCodeLengths(BitReader reader, HuffmanTable tree, int count)
        {
            int[] lengths = new int[count];
            int index = 0;
            while (index < count)
            {
                int symbol = DecodeSymbol(reader, tree);
                if (symbol < 16)
                {
                    lengths[index] = symbol;
                }
                else if (symbol == 16)
                {
                    int repeat = reader.ReadBits(2) + 3;
                    // At index 0 there is no previous length to repeat, and a run past count has
                    // no slots to fill, so both throw; for example, count 10, index 8 and repeat 3
                    // throws.
                    if (index == 0 || index + repeat > count)
                    {
                        throw new InvalidDataException("Invalid code length repeat in compressed data.");
                    }

                    for (int i = 0; i < repeat; i++)
                    {
                        lengths[index + i] = lengths[index - 1];
                    }

                    index += repeat - 1;
                }
                else if (symbol == 17)
                {
                    int zeros = reader.ReadBits(3) + 3;
                    if (index + zeros > count)
                    {
                        throw new InvalidDataException("Invalid code length repeat in compressed data.");
                    }

                    index += zeros - 1;
                }
                else if (symbol == 18)
                {
                    int zeros = reader.ReadBits(7) + 11;
                    if (index + zeros > count)
                    {
                        throw new InvalidDataException("Invalid code length repeat in compressed data.");
                    }

                    index += zeros - 1;
                }

                index++;
            }

            return lengths;
        }
    }

    /// <summary>
    /// Reads bits least-significant first from a byte stream; position counts bits consumed,
    /// including bits dropped by AlignToByte and 8 per byte read by ReadBytes.
    /// </summary>
    private sealed class BitReader
    {
        internal long position;

        /// <summary>
        /// Loaded bits sit at the low end; bits below consumed are already used, and bits from
        /// available up are empty.
        /// </summary>
        private uint buffer;

        private int consumed;

        private int available;

        private Stream stream;

        internal BitReader(Stream stream)
        {
            this.stream = stream;
        }

        /// <summary>
        /// Loads whole bytes above the pending bits until count bits are ready, then masks them off
        /// the low end. For example, with byte 0xB2 loaded, ReadBits(1) returns 0 and a following
        /// ReadBits(3) returns 1.
        /// </summary>
        internal int ReadBits(int count)
        {
            this.position += count;
            int missing = count - (this.available - this.consumed);
            while (missing > 0)
            {
                // ReadByte returns -1 at end of stream, and the checked cast to uint turns that
                // into an OverflowException.
                this.buffer |= checked((uint)this.stream.ReadByte()) << this.available;
                this.available += 8;
                missing -= 8;
            }

            int value = (int)(this.buffer >> this.consumed) & ((1 << count) - 1);
            this.consumed += count;
            // When every loaded bit has been used, the state resets to empty.
            if (this.available == this.consumed)
            {
                this.available = this.consumed = 0;
                this.buffer = 0;
                return value;
            }

            // Shifting out used bits keeps available small, so new bytes shifted in at available
            // stay inside the 32-bit buffer.
            if (this.consumed >= 8)
            {
                this.buffer >>= this.consumed;
                this.available -= this.consumed;
                this.consumed = 0;
            }

            return value;
        }

        /// <summary>
        /// Fewer than 8 bits are ever left over after a read, so dropping them moves to the next
        /// byte boundary; the dropped bits are still added to position.
        /// </summary>
        internal void AlignToByte()
        {
            if (this.available != this.consumed)
            {
                this.position += this.available - this.consumed;
            }

            this.available = this.consumed = 0;
            this.buffer = 0;
        }

        /// <summary>
        /// Reads directly from the stream, so it must follow AlignToByte with no bits buffered. A
        /// short read is retried until count bytes have arrived.
        /// </summary>
        internal void ReadBytes(byte[] data, int offset, int count)
        {
            while (count > 0)
            {
                int read = this.stream.Read(data, offset, count);
                if (read <= 0)
                {
                    throw new EndOfStreamException();
                }

                // position is kept in bits, so each byte adds 8.
                this.position += read << 3;
                offset += read;
                count -= read;
            }
        }
    }

    /// <summary>
    /// Ring buffer of recent output. offset is the next write slot, so the newest byte sits just
    /// before it. totalBytes counts every byte ever written, so distances that reach before the
    /// start can be rejected.
    /// </summary>
    private sealed class SlidingWindow
    {
        internal int capacity;

        internal long totalBytes;

        private byte[] buffer;

        private int offset;

        internal SlidingWindow(int capacity)
        {
            this.capacity = capacity;
            this.buffer = new byte[capacity];
        }

        internal void WriteByte(byte value)
        {
            this.buffer[this.offset++] = value;
            if (this.offset >= this.capacity)
            {
                this.offset = 0;
            }

            this.totalBytes++;
        }

        /// <summary>
        /// When count is at least the capacity, only the last capacity bytes are kept, laid out
        /// from index 0. Otherwise a write that runs past the end is split: with capacity 10,
        /// offset 8 and count 5, it puts 2 bytes at 8-9 and 3 at 0-2 and leaves offset at 3.
        /// </summary>
        internal void WriteBytes(byte[] data, int start, int count)
        {
            this.totalBytes += count;
            if (count >= this.capacity)
            {
                Array.Copy(data, start + count - this.capacity, this.buffer, 0, this.capacity);
                this.offset = 0;
                return;
            }

            if (this.offset + count > this.capacity)
            {
                int head = this.capacity - this.offset;
                int tail = this.offset + count - this.capacity;
                Array.Copy(data, start, this.buffer, this.offset, head);
                Array.Copy(data, start + head, this.buffer, 0, tail);
                this.offset = tail;
                return;
            }

            Array.Copy(data, start, this.buffer, this.offset, count);
            this.offset += count;
            // An exact fill wraps to 0 so that offset stays below capacity.
            if (this.offset == this.capacity)
            {
                this.offset = 0;
            }
        }

        /// <summary>
        /// Returns length bytes starting distance back from the newest byte; CopyMatch passes a
        /// length no greater than distance, so the copy never runs past offset. If offset is
        /// smaller than distance, the start lies in the wrapped part: capacity 10, offset 3,
        /// distance 5 and length 4 take indexes 8-9 then 0-1.
        /// </summary>
        internal byte[] GetLastBytes(int distance, int length)
        {
            byte[] result = new byte[length];
            if (this.offset < distance)
            {
                int wrapped = distance - this.offset;
                if (wrapped >= length)
                {
                    Array.Copy(this.buffer, this.capacity - wrapped, result, 0, length);
                    return result;
                }

                Array.Copy(this.buffer, this.capacity - wrapped, result, 0, wrapped);
                Array.Copy(this.buffer, 0, result, wrapped, length - wrapped);
                return result;
            }

            Array.Copy(this.buffer, this.offset - distance, result, 0, length);
            return result;
        }
    }
}
