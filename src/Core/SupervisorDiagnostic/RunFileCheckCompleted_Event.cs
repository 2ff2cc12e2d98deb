/*
 * Models event 1 on interface 0xfe, RunFileCheckCompleted, which derives from
 * DeviceEventFromServer and carries one TD32 result. The result is the only field that
 * ToBinaryStream writes and the only one that ParseBinaryStream reads, so the wire form is exactly
 * one TD32. Unlike the request and response classes, it declares no DefaultTimeOut override.
 */
using System;
using Brimeto.Types;
using Brimeto.Types.Devices;
using System.ComponentModel;
using System.IO;

namespace Brimeto.Core.SupervisorDiagnostic{

    [DeviceEvent()]
    internal class RunFileCheckCompleted_Event : DeviceEventFromServer<RunFileCheckCompleted_Event>
    {
        /// <summary>
        /// Starts as a default TD32 and is replaced by parsing, by the setter or by the
        /// one-argument constructor.
        /// </summary>
        private TD32 result;
        public const byte Id=1;
        public RunFileCheckCompleted_Event():base()
        {
            result=new TD32();

        }

        public RunFileCheckCompleted_Event(
            TD32 result
        )
        {
            
            this.result = result;
        }

        
        public TD32 Result
        {
            get {return  result;}
            set {result=value;}
        }
        
        public override byte Func_Id
        {
            get { return 0x01;}
        }

        [DefaultValue(false)]
        public override bool IsInternal
        {
            get { return false;}
        }

        public override string Func_Name
        {
            get { return "RunFileCheckCompleted";}
        }

        public override byte Func_InterfaceId
        {
            get { return 0xfe;}
        }
		
        public override void ToBinaryStream(BinaryWriter writer)
        {
            try
            {
                result.ToBinaryStream(writer);

               
            }
            catch(Exception)
            {
                throw;
            }
        }

        public override void ParseBinaryStream(BinaryReader reader,int count)
        {
            try
            {
                // Replaces result with the value read from reader; count is not checked against
                // the size of a TD32.
                Globals.UnPack<TD32>(reader,out result);

                Parsed = ParsedStatus.Complete;
            }
            catch(Exception e) {
                Parsed = ParsedStatus.Failed;
                throw;}
        }
    }
}
