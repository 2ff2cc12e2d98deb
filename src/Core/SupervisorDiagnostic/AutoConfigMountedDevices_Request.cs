/*
 * Defines a request with no payload that asks interface 0xfe to run function 1,
 * AutoConfigMountedDevices. Serializing writes no bytes and parsing reads none, so only the
 * identifying properties and the timeout of 2 carry meaning. AutoConfigMountedDevices_Response
 * reports the same function id, interface and name.
 */
using System;
using Brimeto.Types;
using Brimeto.Types.Devices;
using System.ComponentModel;
using System.IO;

namespace Brimeto.Core.SupervisorDiagnostic{
    [Request()]
    internal class AutoConfigMountedDevices_Request : DeviceRequest<AutoConfigMountedDevices_Request>
    {
        /// <summary>
        /// Equal to Func_Id, 0x01.
        /// </summary>
        public const byte Id=1;
        
        public AutoConfigMountedDevices_Request():base()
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


        /// <summary>
        /// Reads nothing from reader and ignores count; reaching the end of the try block marks the
        /// request as fully parsed.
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
