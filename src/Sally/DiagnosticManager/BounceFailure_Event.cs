/*
 * Describes one failed bounce: a target device address, a FailureCause, a packet size and a
 * FailureDirection. The two TU16 fields serialize themselves and are read with Globals.UnPack,
 * while both enums go through CalrivoSerializeRoot.WriteEnum and ReadEnum. Both methods keep the
 * order address, cause, size, direction, which is the payload layout. Func_InterfaceId 26 with Id
 * 1 names the event.
 */
using System;
using Brimeto.Types;
using Brimeto.Types.Devices;

namespace Brimeto.Sally.DiagnosticManager
{
    [DeviceEvent]
    internal class BounceFailure_Event : DeviceEventFromServer<BounceFailure_Event>
    {
        /// <summary>
        /// The enum fields start at default(...), the zero value of each enum, which need not be a
        /// named member.
        /// </summary>
        public BounceFailure_Event()
        {
            m_targetDeviceAddr = new TU16();
            m_cause = default(FailureCause);
            m_packetSize = new TU16();
            m_direction = default(FailureDirection);
        }

        /// <summary>
        /// Arguments are stored as given; nothing checks the address, cause or direction.
        /// </summary>
        public BounceFailure_Event(TU16 targetDeviceAddr, FailureCause cause, TU16 packetSize, FailureDirection direction)
        {
            m_targetDeviceAddr = targetDeviceAddr;
            m_cause = cause;
            m_packetSize = packetSize;
            m_direction = direction;
        }

        TU16 m_targetDeviceAddr;
        public TU16 TargetDeviceAddr
        {
            get { return m_targetDeviceAddr; }
            set { m_targetDeviceAddr = value; }
        }
        FailureCause m_cause;
        public FailureCause Cause
        {
            get { return m_cause; }
            set { m_cause = value; }
        }
        TU16 m_packetSize;
        public TU16 PacketSize
        {
            get { return m_packetSize; }
            set { m_packetSize = value; }
        }
        FailureDirection m_direction;
        public FailureDirection Direction
        {
            get { return m_direction; }
            set { m_direction = value; }
        }

        /// <summary>
        /// Id of the function
        /// </summary>
        public override byte Func_Id
        {
            get { return Id; }
        }

        /// <summary>
        /// States if this is a function handled only by Strategies, and not externally
        /// </summary>
        [System.ComponentModel.DefaultValue(false)]
        public override bool IsInternal
        {
            get { return false; }
        }


        /// <summary>
        /// Name of the function
        /// </summary>
        public override string Func_Name
        {
            get { return "BounceFailure"; }
        }

        /// <summary>
        /// Id of the interface that declares this function
        /// </summary>
        public override byte Func_InterfaceId
        {
            // Same interface id as the other bounce and time sync messages in this namespace.
            get { return 26; }
        }

        /// <summary>
        /// Writes the function into a byte serialized stream
        /// </summary>
        public override void ToBinaryStream(System.IO.BinaryWriter writer)
        {
            // An exception midway leaves the fields before it already written; the catch only
            // rethrows.
            try
            {
                m_targetDeviceAddr.ToBinaryStream(writer);
                // Enums are written through the shared helper rather than a ToBinaryStream on the
                // value, and ReadEnum in ParseBinaryStream must read them back with the same enum
                // type.
                CalrivoSerializeRoot.WriteEnum<FailureCause>(m_cause, writer);
                m_packetSize.ToBinaryStream(writer);
                CalrivoSerializeRoot.WriteEnum<FailureDirection>(m_direction, writer);
            }
            catch (Exception)
            {
                throw;
            }
        }


        /// <summary>
        /// Parses the function parameters from a byte serialized stream
        /// </summary>
        public override void ParseBinaryStream(System.IO.BinaryReader reader, int count)
        {
            try
            {
                Globals.UnPack<TU16>(reader, out m_targetDeviceAddr);
                // The cast does not check that the value read is a defined FailureCause member.
                m_cause = (FailureCause)CalrivoSerializeRoot.ReadEnum<FailureCause>(reader);
                Globals.UnPack<TU16>(reader, out m_packetSize);
                m_direction = (FailureDirection)CalrivoSerializeRoot.ReadEnum<FailureDirection>(reader);
                // Reached only when all four fields were read in order.
                Parsed = ParsedStatus.Complete;
            }
            catch (Exception)
            {
                // Marks the partly read event Failed, then rethrows so the caller still sees the
                // error.
                Parsed = ParsedStatus.Failed;
                throw;
            }
        }

        /// <summary>
        /// Id 1 is also the id of the StartBounce request and response in this interface.
        /// </summary>
        public const byte Id = 1;
    }


}
