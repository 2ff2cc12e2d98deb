/*
 * Answers VerifySyncTime_Request, function 3 of interface 37, with a TBool named isInSync followed
 * by a TArray of UnitSyncTime entries. The two are written and read in that order. Parsed becomes
 * Complete only after both have been read; otherwise it becomes Failed before the exception is
 * rethrown.
 */
using System;
using System.IO;
using Brimeto.Types;
using Brimeto.Types.Devices;

namespace Brimeto.Sally.ImDebug
{
    [Response()]
    internal class VerifySyncTime_Response : DeviceResponse<VerifySyncTime_Response>
    {
        #region members

        public const byte Id = 3;


        private Brimeto.Types.TBool isInSync;
        /// <summary>
        /// Kept as a TArray so that it can serialize itself, while SyncTimeArray offers it to
        /// callers as a plain UnitSyncTime array.
        /// </summary>
        private Brimeto.Types.TArray<Brimeto.Core.XnpInternal.UnitSyncTime> syncTimeArray;

        #endregion

        #region Constructors
        public VerifySyncTime_Response()
        {

            isInSync = new Brimeto.Types.TBool();
            // A fresh TArray by default, so the field is not null on a newly built response.
            syncTimeArray = new Brimeto.Types.TArray<Brimeto.Core.XnpInternal.UnitSyncTime>();
        }

        public VerifySyncTime_Response(Brimeto.Types.TBool isInSync, Brimeto.Types.TArray<Brimeto.Core.XnpInternal.UnitSyncTime> syncTimeArray)
        {
            this.isInSync = isInSync;
            this.syncTimeArray = syncTimeArray;
        }
        #endregion

        #region Properties
        public Brimeto.Types.TBool IsInSync
        {
            get { return isInSync; }
            set { this.isInSync = value; }
        }
        public Brimeto.Core.XnpInternal.UnitSyncTime[] SyncTimeArray
        {
            // Both accessors go through TArray's explicit conversions, and the setter replaces the
            // whole field rather than changing entries in place.
            get { return (Brimeto.Core.XnpInternal.UnitSyncTime[])this.syncTimeArray; }
            set { this.syncTimeArray = (Brimeto.Types.TArray<Brimeto.Core.XnpInternal.UnitSyncTime>)value; }
        }
        /// <summary>
        /// Property for determining if response us "internal"
        /// </summary>
        [System.ComponentModel.DefaultValue(false)]
        public override bool IsInternal { get { return false; } }
        public override byte Func_Id { get { return 3; } }
        public override string Func_Name { get { return "VerifySyncTime"; } }
        public override byte Func_InterfaceId { get { return 37; } }
        public override Brimeto.Types.TU16 DefaultTimeOut { get { return (Brimeto.Types.TU16)(ushort)0; } }


        #endregion

        #region Public_Methods

        /// <summary>
        /// Write the contents of this objects properties to the binary stream
        /// </summary>
        public override void ToBinaryStream(System.IO.BinaryWriter writer)
        {
            try
            {
                isInSync.ToBinaryStream(writer);
                // The array follows the flag; its length and the encoding of each element are up
                // to TArray and UnitSyncTime.
                syncTimeArray.ToBinaryStream(writer);
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Parses the contents of the binary stream and updates the members of this object
        /// </summary>
        public override void ParseBinaryStream(System.IO.BinaryReader reader, int count)
        {
            try
            {
                Globals.UnPack<Brimeto.Types.TBool>(reader, out this.isInSync);
                // If the flag is read but reading the array fails, isInSync keeps its new value
                // while Parsed becomes Failed.
                Globals.UnPack<Brimeto.Types.TArray<Brimeto.Core.XnpInternal.UnitSyncTime>>(reader, out this.syncTimeArray);

                this.Parsed = Brimeto.Types.ParsedStatus.Complete;
            }
            catch (Exception)
            {
                Parsed = Brimeto.Types.ParsedStatus.Failed;
                throw;
            }
        }
        #endregion
    }


}
