namespace ImmutableCollections
{
    /// <summary>
    /// Value-type pairs and triples the red-black trees return, so results cost no allocation.
    /// </summary>
    public struct StructTuple<T1, T2>
    {
        public readonly T1 Item1;
        public readonly T2 Item2;

        public StructTuple(T1 item1, T2 item2)
        {
            Item1 = item1;
            Item2 = item2;
        }
    }

    public struct StructTuple<T1, T2, T3>
    {
        public readonly T1 Item1;
        public readonly T2 Item2;
        public readonly T3 Item3;

        public StructTuple(T1 item1, T2 item2, T3 item3)
        {
            Item1 = item1;
            Item2 = item2;
            Item3 = item3;
        }
    }

    public static class StructTuple
    {
        public static StructTuple<T1, T2> Create<T1, T2>(T1 item1, T2 item2)
        {
            return new StructTuple<T1, T2>(item1, item2);
        }

        public static StructTuple<T1, T2, T3> Create<T1, T2, T3>(T1 item1, T2 item2, T3 item3)
        {
            return new StructTuple<T1, T2, T3>(item1, item2, item3);
        }
    }
}
