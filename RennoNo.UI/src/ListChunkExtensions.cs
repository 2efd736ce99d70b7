/*
 * Splits a list into contiguous batches of roughly equal size. The batch count is bounded by
 * maxChunks and by how many batches of at least minChunkSize fit. Each batch is a deferred
 * Skip/Take query over the original list, so it reads the list only when enumerated.
 */
using ServerProtocol;
using System.Collections.Generic;
using System.Linq;

internal static class ListChunkExtensions
{
    public static IList<IEnumerable<T>> SplitIntoChunks<T>(this IList<T> items, RequestFileType fileType, int maxChunks, int minChunkSize)
    {
        // Any file type other than the enum's default value skips splitting and yields the whole
        // list as a single chunk.
        if (fileType != default(RequestFileType))
            return new IEnumerable<T>[] { items };
        return items.SplitIntoChunks(maxChunks, minChunkSize);
    }

    public static IList<IEnumerable<T>> SplitIntoChunks<T>(this IList<T> items, int maxChunks, int minChunkSize)
    {
        if (items.Count <= minChunkSize || maxChunks < 2)
            return new IEnumerable<T>[] { items };

        int chunkCount = items.Count / minChunkSize;
        if (chunkCount > maxChunks)
            chunkCount = maxChunks;
        // This is a ceiling division. For example, 10 items with minChunkSize 3 and maxChunks 4
        // give chunkCount 3 and chunkSize 4, so the chunks hold 4, 4 and 2 items.
        int chunkSize = (items.Count + chunkCount - 1) / chunkCount;

        List<IEnumerable<T>> chunks = new List<IEnumerable<T>>();
        for (int offset = 0; offset < items.Count; offset += chunkSize)
            chunks.Add(items.Skip(offset).Take(chunkSize));
        return chunks;
    }
}
