/*
 * Byte-backed Mx35 function identifiers, each with an explicit value. Declaration order does not
 * follow numeric order, so look members up by value.
 */
namespace Brimeto.Sally.Mx35
{
    internal enum FunctionId : byte
    {
        ReadFunctionList = 0x65,
        FirmwareBankInfo = 0x18,
        GetLinkTime = 0x2a,
        RunJtag = 0x2b,
        FwUpdate = 0x0F,
        QueryJtag = 0x10,
        FwUpdateSubController = 0x27,
        FirmwareFiles = 0x2C,
        QuerySubController = 0x2D,
        SetFwBankStatus = 0x30,
        CopyFwBank = 0x31,
        GetActiveBank = 0x1,
    }
}
