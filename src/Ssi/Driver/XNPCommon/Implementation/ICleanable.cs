/*
 * Contract exposing one parameterless Clean method with no result.
 */
namespace Brimeto.Ssi.Driver.XNPCommon.Implementation
{
    interface ICleanable
    {
        void Clean();
    }
}
