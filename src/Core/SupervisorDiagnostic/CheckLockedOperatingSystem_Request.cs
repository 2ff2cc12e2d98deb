/*
 * Requests function 2, CheckLockedOperatingSystem, on interface 0xfe with an empty payload and a
 * default timeout of 2. The answer is CheckLockedOperatingSystem_Response, whose IsLocked flag is
 * the only data the exchange returns.
 */
using System;
using Brimeto.Types;
using Brimeto.Types.Devices;
using System.ComponentModel;
using System.IO;

namespace Brimeto.Core.SupervisorDiagnostic{
    [Request()]
    internal class CheckLockedOperatingSystem_Request : DeviceRequest<CheckLockedOperatingSystem_Request>
    {
        public const byte Id=2;
        
        public CheckLockedOperatingSystem_Request():base()
        {
        }

        /// <summary>
        /// Returns false, the same value that the DefaultValue attribute declares.
        /// </summary>
        [DefaultValue(false)]
        public override bool IsInternal
        {
            get { return false;}
        }
        
        public override byte Func_Id
        {
            get { return 0x02;}
        }

        public override string Func_Name
        {
            get { return "CheckLockedOperatingSystem";}
        }

        public override byte Func_InterfaceId
        {
            get { return 0xfe;}
        }

        /// <summary>
        /// Uses the same value as the other 0xfe requests except ReadAllOwire, which uses 20.
        /// </summary>
        public override TU16 DefaultTimeOut
        {
            get { return (TU16)2;}
        }

        public override void ToBinaryStream(BinaryWriter writer)
        {
            
        }


        /// <summary>
        /// Consumes no bytes and does not consult count.
        /// </summary>
        public override void ParseBinaryStream(BinaryReader reader,int count)
        {
            try
            {
                

                Parsed = ParsedStatus.Complete;
            }
            catch(Exception e) {
                Parsed = ParsedStatus.Failed;
                throw;}
        }
    }
}
