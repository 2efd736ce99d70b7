// Plain stand-in for the maker's Tachograph library: what checking a DDD file found.
namespace Tachograph
{
    public enum DDDValidation
    {
        Ok,
        InvalidSignature,
        InvalidStructure
    }
}
