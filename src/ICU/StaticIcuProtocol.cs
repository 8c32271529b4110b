namespace ICU
{
    /// <summary>
    /// The one gateway protocol client of the program, made on first use.
    /// </summary>
    public static class StaticIcuProtocol
    {
        public static readonly ICU_Protocol Instance = new ICU_Protocol();
    }
}
