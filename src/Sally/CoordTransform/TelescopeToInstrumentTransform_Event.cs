/*
 * A client-side event on interface 38 with function Id 2, bundling two TransformParams, a DistData
 * distance, a Temperature and a MovementStatus. ToBinaryStream writes transformParams, distance,
 * edmTransformParams, temperature and then the MovementStatus enum. ParseBinaryStream reads them
 * back in exactly that order, the first four through Globals.UnPack and the last through
 * CalrivoSerializeRoot.ReadEnum. Parsed becomes Complete only once all five reads succeed; any
 * exception marks it Failed and is rethrown. Unlike the interface 54 messages here, this class
 * derives from DeviceEventFromClient and carries the ClientEvent attribute.
 */
using System;
using System.ComponentModel;
using System.IO;
using Brimeto.Core.CommonDiagnostics;
using Brimeto.Sally.CameraS;
using Brimeto.Sally.InstrumentManager;
using Brimeto.Types;
using Brimeto.Types.Devices;

namespace Brimeto.Sally.CoordTransform
{
    [ClientEvent]
    internal class TelescopeToInstrumentTransform_Event : DeviceEventFromClient<TelescopeToInstrumentTransform_Event>
    {
        #region Variables
        private TransformParams transformParams;
        private DistData distance;
        private TransformParams edmTransformParams;
        private Temperature temperature;
        private MovementStatus movementStatus;
        /// <summary>
        /// The value 2 also appears on several interface 54 messages in this document. This class
        /// is told apart from them by Func_InterfaceId 38.
        /// </summary>
        public const byte Id = 2;
        #endregion

        #region Default constructor
        /// <summary>
        /// The default state gives each object field a new default instance and sets movementStatus
        /// to MovementStatus.Moving. Serializing without setting anything therefore sends Moving.
        /// </summary>
        public TelescopeToInstrumentTransform_Event()
        {
            transformParams = new TransformParams();
            distance = new DistData();
            edmTransformParams = new TransformParams();
            temperature = new Temperature();
            movementStatus = MovementStatus.Moving;
        }
        #endregion

        #region Constructor
        /// <summary>
        /// Stores all five arguments as passed, with no checks. transformParams and
        /// edmTransformParams share a type, so swapping the first and third arguments compiles but
        /// swaps their meaning.
        /// </summary>
        public TelescopeToInstrumentTransform_Event(TransformParams transformParams, DistData distance, TransformParams edmTransformParams, Temperature temperature, MovementStatus movementStatus)
        {
            this.transformParams = transformParams;
            this.distance = distance;
            this.edmTransformParams = edmTransformParams;
            this.temperature = temperature;
            this.movementStatus = movementStatus;
        }
        #endregion

        #region Properties
        public TransformParams TransformParams
        {
            get { return transformParams; }
            set { transformParams = value; }
        }
        public DistData Distance
        {
            get { return distance; }
            set { distance = value; }
        }
        public TransformParams EdmTransformParams
        {
            get { return edmTransformParams; }
            set { edmTransformParams = value; }
        }
        public Temperature Temperature
        {
            get { return temperature; }
            set { temperature = value; }
        }
        public MovementStatus MovementStatus
        {
            get { return movementStatus; }
            set { movementStatus = value; }
        }

        public override byte Func_Id { get { return Id; } }

        [DefaultValue(false)]
        public override bool IsInternal { get { return false; } }

        public override string Func_Name { get { return "TelescopeToInstrumentTransform"; } }

        public override byte Func_InterfaceId { get { return 38; } }
        #endregion

        #region Binary Serialization
        /// <summary>
        /// Order is transformParams, distance, edmTransformParams, temperature, movementStatus. The
        /// two TransformParams fields have the same type, so a misordered write would not fail at
        /// parse time and would just exchange them. Keep this identical to ParseBinaryStream.
        /// </summary>
        public override void ToBinaryStream(BinaryWriter writer)
        {
            try
            {
                transformParams.ToBinaryStream(writer);
                distance.ToBinaryStream(writer);
                edmTransformParams.ToBinaryStream(writer);
                temperature.ToBinaryStream(writer);
                CalrivoSerializeRoot.WriteEnum<MovementStatus>(movementStatus, writer);
            }
            catch (Exception)
            {
                throw;
            }
        }

        public override void ParseBinaryStream(BinaryReader reader, int count)
        {
            try
            {
                Globals.UnPack(reader, out transformParams);
                Globals.UnPack(reader, out distance);
                Globals.UnPack(reader, out edmTransformParams);
                Globals.UnPack(reader, out temperature);
                // The enum is last on the wire. It is read with ReadEnum and cast back, matching
                // the WriteEnum call that closes ToBinaryStream. count is not consulted anywhere
                // in this method.
                movementStatus = (MovementStatus)CalrivoSerializeRoot.ReadEnum<MovementStatus>(reader);
                Parsed = ParsedStatus.Complete;
            }
            catch (Exception)
            {
                // Fields unpacked before the failure keep their new values. After a Failed parse
                // the object can hold a mix of new and old data.
                Parsed = ParsedStatus.Failed;
                throw;
            }
        }
        #endregion
    }
}
