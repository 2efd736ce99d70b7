internal sealed class Fnv1aHasher {
    /// <summary>
    /// Расчёт хэш-функцию от заданного строкового ключа. 
    /// Используется алгоритм FNV-1a.
    /// </summary>
    /// <param name="key">ключ, для которого расчитывается хэш-функция</param>
    internal static uint ComputeFnv1aHash(string key) {
        uint hash;
        int i;

        if (key == null)
            return 0;

        hash = 2166136261; // 2166136261u

        for (i = 0; i < key.Length; i++)
            hash = (uint)(key[i] ^ hash) * 16777619; // 16777619u


        return hash;
    }
}
