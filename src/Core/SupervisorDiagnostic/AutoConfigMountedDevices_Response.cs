/*
 * Answers AutoConfigMountedDevices with the request's function id 1, interface 0xfe, name and
 * timeout of 2, and has no payload in either direction. Parsing only moves Parsed to Complete, and
 * the class exposes no result fields.
 */
using System;
using Brimeto.Types;
using Brimeto.Types.Devices;
using System.ComponentModel;
using System.IO;

namespace Brimeto.Core.SupervisorDiagnostic{
    [Response()]
    internal class AutoConfigMountedDevices_Response : DeviceResponse<AutoConfigMountedDevices_Response>
    {
        public const byte Id=1;

        public AutoConfigMountedDevices_Response():base()
        {
        }

        [DefaultValue(false)]
        public override bool IsInternal
        {
            get { return false;}
        }


        public override byte Func_Id
        {
            get { return 0x01;}
        }

        public override string Func_Name
        {
            get { return "AutoConfigMountedDevices";}
        }

        public override byte Func_InterfaceId
        {
            get { return 0xfe;}
        }

        public override TU16 DefaultTimeOut
        {
            get { return (TU16)2;}
        }

        public override void ToBinaryStream(BinaryWriter writer)
        {
            
        }

        public override void ParseBinaryStream(BinaryReader reader,int count)
        {
            try
            {
                


                Parsed = ParsedStatus.Complete;
            }
            catch(Exception e) {
                // Failed is set before the rethrow so that a caller who catches the exception can
                // still see the parse status; throw; keeps the original stack trace.
                Parsed = ParsedStatus.Failed;
                throw;}
        }
    }
}
