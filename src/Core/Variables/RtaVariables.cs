/*
 * Variable function codes, numbered 230 to 239 with 232 unused, and the variable categories they
 * act on.
 */
namespace Brimeto.Core.Variables
{
    internal enum FunctionId : byte
    {
        PtVarCommit = 230,
        TVarCommit = 231,
        PVarGetIdList = 233,
        PVarGet = 234,
        PVarClear = 235,
        PVarStore = 236,
        TVarGetIdList = 237,
        PtVarClearCommit = 238,
        TVarGet = 239
    }

    /// <summary>
    /// Each category is a single bit from 0x1 to 0x40 (UserConfiguration 16 is 0x10); All is 0xFFFF
    /// and sets every bit of the ushort.
    /// </summary>
    internal enum VariableCategory : ushort
    {
        None = 0x0,
        FactoryCalibration = 0x1,
        FactoryConfiguration = 0x2,
        OperationalStatus = 0x4,
        UserCalibration = 0x8,
        UserConfiguration = 16,
        Test = 0x20,
        Constant = 0x40,
        All = 65535
    }
}
