// Plain stand-in for the maker's Tacho library: asks the user the PIN of the card in the reader (null: not given).
using System;
using Tachograph;

namespace Tacho.Downloader
{
    public delegate string GetPinDelegate(TA_CardType cardType, string name, DateTime expiry, string group1, string group2, string holderType, int attemptsLeft);
}
