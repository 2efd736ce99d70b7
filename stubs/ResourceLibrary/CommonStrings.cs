// Stand-in for ResourceLibrary.CommonStrings (the maker's shared resource strings, not available):
// each string is its own name, as for the program's other resources.
namespace ResourceLibrary
{
    public static class CommonStrings
    {
        public static string _OK => nameof(_OK);
        public static string _Cancel => nameof(_Cancel);
        public static string _Format => nameof(_Format);
        public static string _Alignment_ => nameof(_Alignment_);
        public static string _Align_Column => nameof(_Align_Column);
        public static string HAlignment_Left_ => nameof(HAlignment_Left_);
        public static string HAlignment_Right_ => nameof(HAlignment_Right_);
        public static string HAlignment_Left => nameof(HAlignment_Left);
        public static string StartCantExcess => nameof(StartCantExcess);
        public static string EndIntervalDate => nameof(EndIntervalDate);
        public static string SelectValue_Text => nameof(SelectValue_Text);
    }
}
