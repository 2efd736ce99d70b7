namespace AGInterfaces.Extenders
{
    /// <summary>
    /// Keeps a settings value inside its allowed range: a value below the minimum becomes the
    /// minimum, one above the maximum the maximum.
    /// </summary>
    public static class NumberExtenders
    {
        public static int ValidateValue(this int value, int min, int max = int.MaxValue)
        {
            if (value < min)
                return min;
            return value > max ? max : value;
        }
    }
}
