/*
 * Decompresses a DEFLATE-style bit stream from one stream into another. The stored, fixed-code and
 * dynamic-code block types are selected by 4-bit values 7, 2 and 10. Inflater pulls block headers
 * and symbols through a BitReader and resolves back-references against a 32769-byte circular
 * OutputWindow. Read resumes across calls through the shared fields blockType, storedRemaining,
 * blockEnded, pendingLength and distance. A match cut off by a full caller buffer finishes on the
 * next call.
 */
using System;
using System.IO;

internal sealed class InflateHelper
{
	/// <summary>
	/// Inflates the whole input into output in 4096-byte pieces and returns once Read yields 0.
	/// </summary>
	public static void CopyStream(Stream input, Stream output)
	{
		byte[] buffer = new byte[4096];
		Inflater inflater = new Inflater(input);
		int read;
		while ((read = inflater.Read(buffer, 0, buffer.Length)) > 0)
		{
			output.Write(buffer, 0, read);
		}
	}

	public sealed class Inflater
	{
		private BitReader reader;
		private CodeTable decoder;
		private bool lastBlock;
		private int storedRemaining;
		private bool finished;
		private int pendingLength;
		private bool blockEnded;
		private OutputWindow window = new OutputWindow(32769);
		private int blockType = -1;
		private int distance = -1;

		public Inflater(Stream input)
		{
			reader = new BitReader(input);
		}

		/// <summary>
		/// Fills up to count bytes across block boundaries. Setting blockType back to -1 when a
		/// block yields nothing makes the next pass read a new header. Once the final block is
		/// drained, ReadBlockHeader returns false and later calls return 0 at once.
		/// </summary>
		public int Read(byte[] buffer, int offset, int count)
		{
			if (count == 0 || finished)
			{
				return 0;
			}
			int total = 0;
			while (total < count)
			{
				while (blockType < 0 && !finished)
				{
					finished = !ReadBlockHeader();
				}
				if (finished)
				{
					break;
				}
				int read = InflateBlock(buffer, offset + total, count - total);
				if (read > 0)
				{
					total += read;
				}
				else
				{
					blockType = -1;
				}
			}
			return total;
		}

		private bool ReadBlockHeader()
		{
			// The previous header carried the last-block flag, so the stream has ended.
			if (lastBlock)
			{
				return false;
			}
			lastBlock = reader.ReadBits(1) > 0;
			blockType = reader.ReadBits(4);
			if (blockType == 7)
			{
				// A stored block's length starts on a byte boundary. Its 16 bits are XORed with a
				// constant. blockEnded is set so InflateBlock skips the Huffman branch for it.
				reader.AlignToByte();
				int length = reader.ReadBits(16) ^ 54882;
				storedRemaining = length;
				decoder = null;
				blockEnded = true;
			}
			else if (blockType == 2)
			{
				storedRemaining = 0;
				decoder = InflateTables.FixedTrees;
				blockEnded = false;
			}
			else if (blockType == 10)
			{
				CodeEntry[] literalCodes, distanceCodes;
				ReadDynamicCodes(reader, out literalCodes, out distanceCodes);
				storedRemaining = 0;
				decoder = InflateTables.BuildTrees(literalCodes, distanceCodes);
				blockEnded = false;
			}
			return true;
		}

		/// <summary>
		/// Returns the number of bytes written into buffer. A result of 0 means the block is
		/// exhausted: its stored bytes are used up or the end-of-block symbol was seen.
		/// </summary>
		private int InflateBlock(byte[] buffer, int offset, int count)
		{
			int start = offset;
			if (blockType == 7)
			{
				if (storedRemaining > 0)
				{
					int length = Math.Min(count, storedRemaining);
					reader.ReadRaw(buffer, offset, length);
					window.Write(buffer, offset, length);
					storedRemaining -= length;
					count -= length;
					offset += length;
				}
			}
			else if (!blockEnded)
			{
				// Finishes a match that was cut short when the previous call's buffer filled.
				if (pendingLength > 0)
				{
					CopyPending(buffer, ref offset, ref count);
				}
				while (count > 0)
				{
					int symbol = DecodeSymbol(reader, decoder.Literals);
					blockEnded = symbol == 256;
					if (blockEnded)
					{
						break;
					}
					if (symbol < 256)
					{
						buffer[offset++] = (byte)symbol;
						window.WriteByte((byte)symbol);
						count--;
					}
					else if (symbol <= 285)
					{
						int length = DecodeLength(reader, symbol);
						distance = DecodeDistance(reader, decoder.Distances);
						// Rejects distances beyond the window or reaching back before the first
						// byte ever written.
						if (distance <= 0 || distance > window.windowSize || distance > window.totalBytesWritten)
						{
							throw new InvalidDataException();
						}
						pendingLength = length;
						CopyPending(buffer, ref offset, ref count);
					}
				}
			}
			return offset - start;
		}

		/// <summary>
		/// Copies min(pendingLength, count) bytes from distance back. When distance is less than
		/// the length, the chunk of distance bytes is repeated. For example, distance 3 and length
		/// 7 give copies of 3, 3 and then 1 byte. Every copy is also pushed into the window. A
		/// later resume fetches the same period again.
		/// </summary>
		private void CopyPending(byte[] buffer, ref int offset, ref int count)
		{
			int length = Math.Min(pendingLength, count);
			byte[] chunk = window.GetRecentBytes(distance, Math.Min(length, distance));
			count -= length;
			pendingLength -= length;
			while (length > chunk.Length)
			{
				Array.Copy(chunk, 0, buffer, offset, chunk.Length);
				offset += chunk.Length;
				length -= chunk.Length;
				window.Write(chunk, 0, chunk.Length);
			}
			Array.Copy(chunk, 0, buffer, offset, length);
			offset += length;
			window.Write(chunk, 0, length);
		}

		/// <summary>
		/// Returns true only if all count bytes could be decompressed before the data ended.
		/// </summary>
		public bool SkipBytes(int count)
		{
			byte[] buffer = new byte[1024];
			int read;
			while (count > 0 && (read = Read(buffer, 0, Math.Min(1024, count))) > 0)
			{
				count -= read;
			}
			return count <= 0;
		}

		/// <summary>
		/// Drains the rest of the stream, discarding the output.
		/// </summary>
		public void Discard()
		{
			byte[] buffer = new byte[1024];
			do
			{
			}
			while (Read(buffer, 0, 1024) > 0);
		}

		/// <summary>
		/// Walks the tree one bit at a time, with 1 going to One and 0 to Zero, until a leaf is
		/// reached.
		/// </summary>
		private static int DecodeSymbol(BitReader reader, HuffmanTable node)
		{
			while (node != null && !node.IsLeaf)
			{
				node = reader.ReadBits(1) > 0 ? node.One : node.Zero;
			}
			return node.Symbol;
		}

		private static int DecodeLength(BitReader reader, int symbol)
		{
			int baseLength, extraBits;
			InflateTables.GetLengthBase(symbol, out baseLength, out extraBits);
			if (extraBits > 0)
			{
				return baseLength + reader.ReadBits(extraBits);
			}
			return baseLength;
		}

		private static int DecodeDistance(BitReader reader, HuffmanTable tree)
		{
			int symbol = DecodeSymbol(reader, tree);
			int baseDistance = InflateTables.DistanceBase[symbol];
			int extraBits = InflateTables.DistanceExtraBits[symbol];
			if (extraBits <= 0)
			{
				return baseDistance;
			}
			int extra = reader.ReadBits(extraBits);
			return baseDistance + extra;
		}

		/// <summary>
		/// Reads the literal count (+257), the distance count (+1) and the code-length count (+4).
		/// Both length sets are decoded as one run so repeats can cross from literals into
		/// distances. The run is then split and assigned codes.
		/// </summary>
		private void ReadDynamicCodes(BitReader reader, out CodeEntry[] literalCodes, out CodeEntry[] distanceCodes)
		{
			int literalCount = reader.ReadBits(5) + 257;
			int distanceCount = reader.ReadBits(5) + 1;
			int codeLengthCount = reader.ReadBits(4) + 4;
			int[] order = InflateTables.CodeLengthOrder;
			int[] codeLengthLengths = new int[19];
			for (int i = 0; i < codeLengthCount; i++)
			{
				// Code-length lengths arrive in the permuted order from InflateTables.CodeLengthOrder; entries beyond
				// codeLengthCount remain zero.
				codeLengthLengths[order[i]] = reader.ReadBits(3);
			}
			HuffmanTable codeLengthTree = InflateTables.BuildTree(InflateTables.CreateCodes(codeLengthLengths));
			int[] lengths = ReadCodeLengths(reader, codeLengthTree, literalCount + distanceCount);
			literalCodes = new CodeEntry[literalCount];
			for (int i = 0; i < literalCount; i++)
			{
				literalCodes[i].Value = lengths[i];
			}
			InflateTables.AssignCodes(literalCodes);
			distanceCodes = new CodeEntry[distanceCount];
			for (int i = 0; i < distanceCount; i++)
			{
				distanceCodes[i].Value = lengths[i + literalCount];
			}
			InflateTables.AssignCodes(distanceCodes);
		}

		/// <summary>
		/// Symbols 0-15 are literal lengths. 16 repeats the previous length 3-6 times, 17 skips
		/// 3-10 zeros and 18 skips 11-138 zeros. Skipped slots keep the array's default zero. Any
		/// run that would pass count throws.
		/// </summary>
		private static int[] ReadCodeLengths(BitReader reader, HuffmanTable tree, int count)
		{
			int[] lengths = new int[count];
			for (int i = 0; i < count; i++)
			{
				int symbol = DecodeSymbol(reader, tree);
				if (symbol < 16)
				{
					lengths[i] = symbol;
				}
				else if (symbol == 16)
				{
					int repeat = reader.ReadBits(2) + 3;
					if (i == 0 || i + repeat > count)
					{
						throw new InvalidDataException();
					}
					for (int k = 0; k < repeat; k++)
					{
						lengths[i + k] = lengths[i - 1];
					}
					// The loop's own increment supplies the last step of the run.
					i += repeat - 1;
				}
				else if (symbol == 17)
				{
					int zeros = reader.ReadBits(3) + 3;
					if (i + zeros > count)
					{
						throw new InvalidDataException();
					}
					i += zeros - 1;
				}
				else if (symbol == 18)
				{
					int zeros = reader.ReadBits(7) + 11;
					if (i + zeros > count)
					{
						throw new InvalidDataException();
					}
					i += zeros - 1;
				}
			}
			return lengths;
		}
	}

	/// <summary>
	/// Reads bits least-significant first, appending each new byte above the bits still buffered.
	/// position counts bits consumed.
	/// </summary>
	private sealed class BitReader
	{
		private uint bitBuffer;
		private int bitsConsumed;
		private int bitsAvailable;
		private Stream stream;
		internal long position;

		internal BitReader(Stream input)
		{
			stream = input;
		}

		internal int ReadBits(int count)
		{
			position += count;
			int needed = count - (bitsAvailable - bitsConsumed);
			while (needed > 0)
			{
				// ReadByte returns -1 at end of input, and the checked cast of -1 to uint throws
				// OverflowException.
				bitBuffer |= checked((uint)stream.ReadByte()) << bitsAvailable;
				bitsAvailable += 8;
				needed -= 8;
			}
			int result = (int)(bitBuffer >> bitsConsumed) & ((1 << count) - 1);
			bitsConsumed += count;
			if (bitsAvailable == bitsConsumed)
			{
				bitsAvailable = bitsConsumed = 0;
				bitBuffer = 0u;
				return result;
			}
			// Drops fully consumed bits so the buffer never needs more than the pending bits plus
			// the new bytes.
			if (bitsConsumed >= 8)
			{
				bitBuffer >>= bitsConsumed;
				bitsAvailable -= bitsConsumed;
				bitsConsumed = 0;
			}
			return result;
		}

		/// <summary>
		/// Fewer than eight bits are ever left unread, because ReadBits loads only the bytes it
		/// needs. This therefore discards just the rest of the current byte.
		/// </summary>
		internal void AlignToByte()
		{
			if (bitsAvailable != bitsConsumed)
			{
				position += bitsAvailable - bitsConsumed;
			}
			bitsAvailable = bitsConsumed = 0;
			bitBuffer = 0u;
		}

		/// <summary>
		/// Reads straight from the stream. After the stored header's 16 aligned bits the bit buffer
		/// is empty, so no bits are skipped. Early end of input throws.
		/// </summary>
		internal void ReadRaw(byte[] buffer, int offset, int count)
		{
			int read = 0;
			while (read < count)
			{
				int n = stream.Read(buffer, offset + read, count - read);
				if (n <= 0)
				{
					throw new EndOfStreamException();
				}
				read += n;
			}
			position += read << 3;
		}
	}

	/// <summary>
	/// Circular history of the most recent windowSize output bytes, used to resolve
	/// back-references.
	/// </summary>
	private sealed class OutputWindow
	{
		private byte[] buffer;
		private int index;
		internal int windowSize;
		internal long totalBytesWritten;

		internal OutputWindow(int size)
		{
			windowSize = size;
			buffer = new byte[size];
		}

		internal void WriteByte(byte value)
		{
			buffer[index++] = value;
			if (index >= windowSize)
			{
				index = 0;
			}
			totalBytesWritten++;
		}

		internal void Write(byte[] data, int offset, int count)
		{
			totalBytesWritten += count;
			// Only the last windowSize bytes of a large write are kept.
			if (count >= windowSize)
			{
				Array.Copy(data, offset + count - windowSize, buffer, 0, windowSize);
				index = 0;
				return;
			}
			if (index + count > windowSize)
			{
				int first = windowSize - index;
				int rest = index + count - windowSize;
				Array.Copy(data, offset, buffer, index, first);
				Array.Copy(data, offset + first, buffer, 0, rest);
				index = rest;
				return;
			}
			Array.Copy(data, offset, buffer, index, count);
			index += count;
			if (index == windowSize)
			{
				index = 0;
			}
		}

		/// <summary>
		/// Returns length bytes starting distance bytes behind the write index. For example, with
		/// index 2, distance 5 and length 4, tail is 3. Three bytes come from the end of the buffer
		/// and one from its start.
		/// </summary>
		internal byte[] GetRecentBytes(int distance, int length)
		{
			byte[] result = new byte[length];
			if (index < distance)
			{
				int tail = distance - index;
				if (tail < length)
				{
					Array.Copy(buffer, windowSize - tail, result, 0, tail);
					Array.Copy(buffer, 0, result, tail, length - tail);
				}
				else
				{
					Array.Copy(buffer, windowSize - tail, result, 0, length);
				}
				return result;
			}
			Array.Copy(buffer, index - distance, result, 0, length);
			return result;
		}
	}
}
