namespace Brimeto.Sally.ServoFocus
{
    /// <summary>
    /// Category of a servo focus variable.
    /// </summary>
    internal enum VariableCategory : ushort
    {
        Generic = 1,
        UserData = 2,
        TransformationParameters = 3,
    }
}
