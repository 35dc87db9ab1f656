namespace DalbeRex.PPC.SliderList
{
    /// <summary>
    /// Numbered switches that <see cref="SliderList"/> reads before its blocks. Every block it
    /// guards runs: 44 and 64 guard early returns and are off, all others are on.
    /// </summary>
    internal static class ConstantTable
    {
        public static bool GetFlag(int Number)
        {
            return Number != 44 && Number != 64;
        }
    }
}
