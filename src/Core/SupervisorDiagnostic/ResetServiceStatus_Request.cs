/*
 * Requests function 3, ResetServiceStatus, on interface 0xfe with an empty body in both
 * serialization directions and a default timeout of 2. Its answer, ResetServiceStatus_Response,
 * also carries no fields, so neither side exposes data beyond the shared identifiers.
 */
using System;
using Brimeto.Types;
using Brimeto.Types.Devices;
using System.ComponentModel;
using System.IO;

namespace Brimeto.Core.SupervisorDiagnostic{
    [Request()]
    internal class ResetServiceStatus_Request : DeviceRequest<ResetServiceStatus_Request>
    {
        public const byte Id=3;
        
        public ResetServiceStatus_Request():base()
        {
        }

        [DefaultValue(false)]
        public override bool IsInternal
        {
            get { return false;}
        }
        
        /// <summary>
        /// Must stay equal to Id (3) and to the response's Func_Id so that request and response
        /// describe the same function.
        /// </summary>
        public override byte Func_Id
        {
            get { return 0x03;}
        }

        public override string Func_Name
        {
            get { return "ResetServiceStatus";}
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
                Parsed = ParsedStatus.Failed;
                throw;}
        }
    }
}
