// Stand-in for the maker's TKCommon library: three values kept together.
namespace TKCommon
{
    public class Triple<T1, T2, T3>
    {
        public Triple(T1 first, T2 second, T3 third)
        {
            First = first;
            Second = second;
            Third = third;
        }

        public T1 First { get; }

        public T2 Second { get; }

        public T3 Third { get; }
    }
}
