/*
 * A growable int list backed by an array that doubles when full, with a count and an indexer for
 * reading values back. Two static switch lookups turn specific integer inputs into fixed negative
 * results. Unmatched inputs give -1 from both lookups.
 */
using System;
internal class IntList
{
    private int[] items;
    private int count;
    public int Count { get { return count; } }
    public int this[int index] { get { return items[index]; } }

    public IntList()
    {
        // Starting at 16 keeps the capacity above zero, so doubling in Add always grows it: 16,
        // 32, 64.
        this.items = new int[16];
    }

    public int Add(int value)
    {
        // When every slot is used, the count used values are copied into an array twice as long
        // before the write.
        if (this.count == this.items.Length)
        {
            int[] grown = new int[this.count * 2];
            Array.Copy(this.items, 0, grown, 0, this.count);
            this.items = grown;
        }

        this.items[this.count] = value;
        // Returns the slot the value went into and then bumps count, so the first Add returns 0
        // and the second returns 1.
        return this.count++;
    }

    public int[] ToArray()
    {
        // The copy holds exactly Count values, leaving out spare capacity, and later Adds do not
        // touch it.
        int[] result = new int[this.count];
        Array.Copy(this.items, 0, result, 0, this.count);
        return result;
    }

    internal static int MapLowSlot(int value)
    {
        // Case 13 also returns -1, the same as unmatched inputs such as 18, so a -1 result cannot
        // tell those apart.
        switch (value)
        {
            case 10:
                return -25;
            case 11:
                return -3;
            case 12:
                return -7;
            case 13:
                return -1;
            case 14:
                return -30;
            case 15:
                return -26;
            case 16:
                return -2;
            case 17:
                return -6;
            case 19:
                return -28;
            case 20:
                return -27;
            case 21:
                return -8;
            case 22:
                return -29;
            default:
                return -1;
        }
    }

    internal static int MapHighSlot(int value)
    {
        // Only the eight listed inputs give other results.
        switch (value)
        {
            case 41:
                return -4;
            case 44:
                return -31;
            case 45:
                return -18;
            case 46:
                return -11;
            case 48:
                return -64;
            case 51:
                return -23;
            case 52:
                return -32;
            case 60:
                return -12;
            default:
                return -1;
        }
    }
}
