/*
 * Answers ResetServiceStatus with no payload; the function id 3, interface 0xfe, name and timeout
 * all repeat the request's values. Writing emits nothing, and parsing only sets Parsed: Complete
 * on success, or Failed on any exception before the rethrow.
 */
using System;
using Brimeto.Types;
using Brimeto.Types.Devices;
using System.ComponentModel;
using System.IO;

namespace Brimeto.Core.SupervisorDiagnostic{
    [Response()]
    internal class ResetServiceStatus_Response : DeviceResponse<ResetServiceStatus_Response>
    {
        public const byte Id=3;

        public ResetServiceStatus_Response():base()
        {
        }

        [DefaultValue(false)]
        public override bool IsInternal
        {
            get { return false;}
        }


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

        /// <summary>
        /// Never reads from reader, so any count bytes stay unread in the stream for the caller.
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
