using System;

namespace AGInterfaces
{
    /// <summary>
    /// Four values of one type kept together; empty when all four are the default.
    /// </summary>
    [Serializable]
    public struct Quadro<T> : IEquatable<Quadro<T>>
    {
        public T First;
        public T Second;
        public T Third;
        public T Fourth;

        /// <summary>The first value (q1).</summary>
        public T q1 => First;

        /// <summary>The second, third and fourth values.</summary>
        public T q2 => Second;

        public T q3 => Third;

        public T q4 => Fourth;

        public static readonly Quadro<T> Empty = default(Quadro<T>);

        public Quadro(T first, T second, T third, T fourth)
        {
            First = first;
            Second = second;
            Third = third;
            Fourth = fourth;
        }

        public bool IsEmpty => Equals(Empty);

        public bool Equals(Quadro<T> other)
        {
            var comparer = System.Collections.Generic.EqualityComparer<T>.Default;
            return comparer.Equals(First, other.First) && comparer.Equals(Second, other.Second) &&
                   comparer.Equals(Third, other.Third) && comparer.Equals(Fourth, other.Fourth);
        }

        public override bool Equals(object obj) => obj is Quadro<T> && Equals((Quadro<T>)obj);

        public override int GetHashCode()
        {
            var comparer = System.Collections.Generic.EqualityComparer<T>.Default;
            return ((comparer.GetHashCode(First) * 397 ^ comparer.GetHashCode(Second)) * 397 ^ comparer.GetHashCode(Third)) * 397 ^ comparer.GetHashCode(Fourth);
        }

        public static bool operator ==(Quadro<T> left, Quadro<T> right) => left.Equals(right);

        public static bool operator !=(Quadro<T> left, Quadro<T> right) => !left.Equals(right);
    }
}
