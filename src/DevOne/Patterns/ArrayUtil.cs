namespace DevOne.Patterns
{
    public static class ArrayUtil
    {
        /// <summary>
        /// A random element; the array must not be empty.
        /// </summary>
        public static T PickARandom<T>(this T[] array)
        {
            return array[UnityEngine.Random.Range(0, array.Length)];
        }
    }
}
