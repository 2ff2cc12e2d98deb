namespace Brimeto.Core.Supervisor
{
    /// <summary>
    /// Category of a supervisor variable.
    /// </summary>
    internal enum VariableCategory : ushort
    {
        General = 1,
        State = 2,
        Communication = 3,
    }

    /// <summary>
    /// Interface a supervisor variable is reached through; Both is the supervisor interface 255,
    /// which the other supervisor variables name as a literal.
    /// </summary>
    internal enum StInterfaceType : byte
    {
        Both = 255,
    }
}
