/*
 * Requests function 4, ReadAllOwire, on interface 0xfe with no payload. It differs from the other
 * requests here only in its default timeout of 20, ten times the 2 that they use.
 */
using System;
using Brimeto.Types;
using Brimeto.Types.Devices;
using System.ComponentModel;
using System.IO;

namespace Brimeto.Core.SupervisorDiagnostic{
    [Request()]
    internal class ReadAllOwire_Request : DeviceRequest<ReadAllOwire_Request>
    {
        public const byte Id=4;
        
        public ReadAllOwire_Request():base()
        {
        }

        [DefaultValue(false)]
        public override bool IsInternal
        {
            get { return false;}
        }
        
        public override byte Func_Id
        {
            get { return 0x04;}
        }

        public override string Func_Name
        {
            get { return "ReadAllOwire";}
        }

        public override byte Func_InterfaceId
        {
            get { return 0xfe;}
        }

        public override TU16 DefaultTimeOut
        {
            get { return (TU16)20;}
        }

        /// <summary>
        /// Writes no bytes because the function takes no arguments.
        /// </summary>
        public override void ToBinaryStream(BinaryWriter writer)
        {
            
        }


        /// <summary>
        /// Marks the request Complete without reading, whatever the value of count.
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
