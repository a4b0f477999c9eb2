namespace Framework.Library
{
    /// <summary>
    /// Enumerations used by Helper.
    /// </summary>
    public static class Enum
    {
        public enum TOKEN_INFORMATION_CLASS
        {
            TokenGroup = 2
        }

        public enum ComputerType
        {
            MachineType_DT,
            MachineType_NB
        }
    }
}
