/*
 * Software trace codes from 0x01 to 0x17. Unlike the other Mx35 trace code sets here, which start
 * at a high block base, these start near zero.
 */
namespace Brimeto.Sally.Mx35
{

    internal enum TraceCodeSw : uint
    {
        InternalInterfaceing = 0x01,
        UnexpectedParameterError = 0x02,
        UnhandledSignalForProcess = 0x03,
        DmaAllocDeniedBufferSize = 0x04,
        /// <summary>
        /// 0x05 is skipped, so UnexpectedTimeOut comes straight after DmaAllocDeniedBufferSize at
        /// 0x04.
        /// </summary>
        UnexpectedTimeOut = 0x06,
        FileAccesError = 0x07,
        UnhandledFunction = 0x08,
        UseOfNullPointer = 0x09,
        /// <summary>
        /// 0x0A is also left unassigned before UnhandledDefault.
        /// </summary>
        UnhandledDefault = 0x0B,
        DdCallbackError = 0x0C,
        UnhandledFi = 0x0D,
        NorFlashAccessError = 0x0E,
        UnhandledFiArgument = 0x0F,
        SystemErrorHandler = 0x10,
        UnhandledSignalForCommand = 0x11,
        EnteredMsErrorInStateMachine = 0x12,
        BufferOverFlow = 0x13,
        UnsuccessfulInit = 0x14,
        StateMachineBroken = 0x15,
        UnhandledVariable = 0x16,
        UnexeptedExecutionFlow = 0x17,
    }
}
