/*
 * Sends request 6 on interface 48, named SetTiltCompensation, whose only payload is a single State
 * enum. CalrivoSerializeRoot.WriteEnum writes that value, and ReadEnum reads it back before Parsed
 * is set.
 */
using System;
using System.ComponentModel;
using System.IO;
using Brimeto.Types;
using Brimeto.Types.Devices;

namespace Brimeto.Sally.InstrumentManagerService
{
    [Brimeto.Types.Request]
    internal class SetTiltCompensation_Request : Brimeto.Types.Devices.DeviceRequest<SetTiltCompensation_Request>
    {
        #region Constants

        /// <summary>
        /// Keep this equal to Func_Id. Event 6 is a different class, InstrumentStatus_Event, built
        /// on the server-event base.
        /// </summary>
        public const byte Id = 6;

        #endregion Constants

        #region Fields
        #endregion Fields

        #region Constructors

        public SetTiltCompensation_Request()
        {
            // A request built without arguments carries On.
            this.state = InstrumentManager.State.On;
        }

        public SetTiltCompensation_Request(InstrumentManager.State state)
        {
            this.state = state;
        }

        #endregion Constructors

        #region Properties
        #region State

        InstrumentManager.State state;
        public InstrumentManager.State State
        { 
            get { return this.state; }
            set { this.state = value; }
        }

        #endregion State

        [DefaultValue(false)]
        public override bool IsInternal { get { return false; } }

        public override byte Func_Id { get { return 6; } }

        public override string Func_Name { get { return "SetTiltCompensation"; } }

        public override byte Func_InterfaceId { get { return 48; } }

        public override Brimeto.Types.TU16 DefaultTimeOut { get { return (TU16)(ushort)0; } }

        #endregion Properties

        #region Methods

        public override void ToBinaryStream(BinaryWriter writer)
        {
            try
            {
                // The whole body is this one enum, so ParseBinaryStream must read exactly this one
                // value.
                CalrivoSerializeRoot.WriteEnum<InstrumentManager.State>(this.state, writer);
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        public override void ParseBinaryStream(BinaryReader reader, int count)
        {
            try
            {
                // ReadEnum's result is cast back to State. If ReadEnum throws, no assignment
                // happens, so state keeps its previous value and Parsed becomes Failed.
                this.state = (InstrumentManager.State)CalrivoSerializeRoot.ReadEnum<InstrumentManager.State>(reader);
                Parsed = ParsedStatus.Complete;
            }
            catch (Exception ex)
            {
               Parsed =  ParsedStatus.Failed;
               throw;
            }
        }

        #endregion Methods
    }
}
