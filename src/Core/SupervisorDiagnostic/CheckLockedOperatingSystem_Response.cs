/*
 * Carries the answer to CheckLockedOperatingSystem: one TBool read from the stream into isLocked
 * and exposed as IsLocked. ToBinaryStream writes that one value and ParseBinaryStream reads it
 * back, so both methods must keep handling the same single field for a round trip to match. The
 * default constructor gives the flag a new TBool before any parse.
 */
using System;
using Brimeto.Types;
using Brimeto.Types.Devices;
using System.ComponentModel;
using System.IO;

namespace Brimeto.Core.SupervisorDiagnostic{
    [Response()]
    internal class CheckLockedOperatingSystem_Response : DeviceResponse<CheckLockedOperatingSystem_Response>
    {
        private TBool isLocked;
        public const byte Id=2;

        public CheckLockedOperatingSystem_Response():base()
        {
            isLocked=new TBool();

        }

        /// <summary>
        /// Stores the given flag for building a response in code instead of parsing one, and
        /// implicitly chains to the base parameterless constructor.
        /// </summary>
        public CheckLockedOperatingSystem_Response(
            TBool isLocked
        )
        {
           
            this.isLocked = isLocked;
        }

        
        public TBool IsLocked
        {
            get {return  isLocked;}
            set {isLocked=value;}
        }
        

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

        public override TU16 DefaultTimeOut
        {
            get { return (TU16)2;}
        }

        public override void ToBinaryStream(BinaryWriter writer)
        {
            try
            {
                isLocked.ToBinaryStream(writer);

               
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
                // UnPack assigns isLocked through its out parameter and replaces the constructor's
                // default; if it throws, Parsed becomes Failed.
                Globals.UnPack<TBool>(reader,out isLocked);

                Parsed = ParsedStatus.Complete;
            }
            catch(Exception e) {
                Parsed = ParsedStatus.Failed;
                throw;}
        }
    }
}
