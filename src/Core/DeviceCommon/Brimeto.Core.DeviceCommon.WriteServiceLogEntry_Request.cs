/*
 * Defines the WriteServiceLogEntry request, whose payload is a single TStringA entry.
 * ToBinaryStream delegates to the entry's own ToBinaryStream, and ParseBinaryStream reads it back
 * with Globals.UnPack, so TStringA decides the byte layout. It shares function id 4, interface id
 * 2 and a DefaultTimeOut of 2 with WriteServiceLogEntry_Response, and IsInternal returns false.
 */
using System;
using System.ComponentModel;
using System.IO;
using Brimeto.Types;
using Brimeto.Types.Devices;

namespace Brimeto.Core.DeviceCommon
{
    [Request]
    class WriteServiceLogEntry_Request : DeviceRequest<WriteServiceLogEntry_Request>
    {
        #region Declarations
        /// <summary>
        /// The text to be written; a fresh TStringA in the parameterless constructor.
        /// </summary>
        private TStringA entry;
        #endregion
        #region Constants
        /// <summary>
        /// Function id 4 in interface 2; WriteServiceLogEntry_Response.Id uses the same value.
        /// </summary>
        public const byte Id = 4;
        #endregion
        #region Constructors
        public WriteServiceLogEntry_Request()
        {
            entry                                                 = new TStringA();
        }
        /// <summary>
        /// Stores the entry as given; no length or content check is made here.
        /// </summary>
        public WriteServiceLogEntry_Request(TStringA entry)
        {
            this.entry                                            = entry;
        }
        #endregion
        #region Public Properties
        /// <summary>
        /// Unvalidated accessor; the entry set here is exactly what ToBinaryStream serializes.
        /// </summary>
        public             TStringA                                Entry
        {
            get
            {
                return entry;
            }
            set
            {
                entry = value;
            }
        }

        [DefaultValue(false)]
        public override bool                                       IsInternal                   
        {
            get
            {
                return false;
            }
        }
        public override byte                                       Func_Id                      
        {
            get { return Id; }
        }
        public override string                                     Func_Name                    
        {
            get { return "WriteServiceLogEntry"; }
        }
        public override byte                                       Func_InterfaceId             
        {
            get { return 2; }
        }
        public override TU16                                       DefaultTimeOut               
        {
            get { return 2; }
        }
 
        #endregion
        #region Methods

        public override void                                        ToBinaryStream               (System.IO.BinaryWriter writer)
        {
            try
            {
                // The payload is only this string, so its own encoding fixes the whole request
                // body.
                entry.ToBinaryStream(writer);
            }
            catch (Exception)
            {
                throw;
            }
        }

        public override void                                        ParseBinaryStream            (BinaryReader reader, int count)
        {
            try
            {
                // Replaces entry with the TStringA read from the stream; Complete follows only if
                // this read returns normally.
                Globals.UnPack(reader, out entry);
                Parsed = Brimeto.Types.ParsedStatus.Complete;
            }
            catch (Exception)
            {
                // Status is set to Failed before the rethrow so it stays visible to a caller that
                // catches the exception.
                Parsed = Brimeto.Types.ParsedStatus.Failed;
                throw;
            }
        }

        #endregion
    }
}
