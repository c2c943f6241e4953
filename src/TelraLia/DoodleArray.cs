/*
 * Overwrites every element of the given array in place with one value.
 */
namespace TelraLia
{
    public static class DoodleArray
    {
        public static void SetArray<T>(T[] array, T value)
        {
            for (int i = 0; i != array.Length; ++i)
            {
                array[i] = value;
            }
        }
    }
}
