namespace Brimeto.Sally.Mx35
{
    /// <summary>
    /// Category of a driver variable.
    /// </summary>
    internal enum DriverVariableCategory : ushort
    {
        Functions = 1,
    }

    /// <summary>
    /// Interface a driver variable talks to; the control management is interface 50, the one of
    /// every Mx35 message.
    /// </summary>
    internal enum Interface : byte
    {
        ControlAuzManagement = 50,
    }
}
