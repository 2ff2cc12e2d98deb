/*
 * Holds interim bounce statistics for one target address: two BounceStat values, the average
 * bounce time, packets in, the average packet size and time-outs. ToBinaryStream and
 * ParseBinaryStream walk these seven fields in one fixed order, which is the payload layout.
 * Compared with BounceComplete_Event, this payload puts TargetDeviceAddr at the front and has no
 * total bounce time, so the two are not interchangeable even though most fields share types.
 * Func_InterfaceId 26 with Id 3 names the event.
 */
using System;
using Brimeto.Types;
using Brimeto.Types.Devices;

namespace Brimeto.Sally.DiagnosticManager
{
    [DeviceEvent]
    internal class BounceProgress_Event : DeviceEventFromServer<BounceProgress_Event>
    {
        /// <summary>
        /// Every field starts from a fresh value, so an event that was never filled in can still be
        /// serialized.
        /// </summary>
        public BounceProgress_Event()
        {
            m_targetDeviceAddr = new TU16();
            m_minimum = new BounceStat();
            m_maximum = new BounceStat();
            m_bounceTimeAverage = new TD64();
            m_packetsInTotal = new TU32();
            m_packetSizeAverage = new TU16();
            m_timeOutsTotal = new TU32();
        }

        /// <summary>
        /// Stores each argument as passed, with no range checks and no check that the minimum stat
        /// is below the maximum.
        /// </summary>
        public BounceProgress_Event(TU16 targetDeviceAddr, BounceStat minimum, BounceStat maximum, TD64 bounceTimeAverage, TU32 packetsInTotal, TU16 packetSizeAverage, TU32 timeOutsTotal)
        {
            m_targetDeviceAddr = targetDeviceAddr;
            m_minimum = minimum;
            m_maximum = maximum;
            m_bounceTimeAverage = bounceTimeAverage;
            m_packetsInTotal = packetsInTotal;
            m_packetSizeAverage = packetSizeAverage;
            m_timeOutsTotal = timeOutsTotal;
        }

        /// <summary>
        /// First value on the wire; a reader that skipped it would misread every later field.
        /// </summary>
        TU16 m_targetDeviceAddr;
        public TU16 TargetDeviceAddr
        {
            get { return m_targetDeviceAddr; }
            set { m_targetDeviceAddr = value; }
        }
        BounceStat m_minimum;
        public BounceStat Minimum
        {
            get { return m_minimum; }
            set { m_minimum = value; }
        }
        BounceStat m_maximum;
        public BounceStat Maximum
        {
            get { return m_maximum; }
            set { m_maximum = value; }
        }
        TD64 m_bounceTimeAverage;
        public TD64 BounceTimeAverage
        {
            get { return m_bounceTimeAverage; }
            set { m_bounceTimeAverage = value; }
        }
        TU32 m_packetsInTotal;
        public TU32 PacketsInTotal
        {
            get { return m_packetsInTotal; }
            set { m_packetsInTotal = value; }
        }
        TU16 m_packetSizeAverage;
        public TU16 PacketSizeAverage
        {
            get { return m_packetSizeAverage; }
            set { m_packetSizeAverage = value; }
        }
        /// <summary>
        /// Last value on the wire; nothing follows it in this payload.
        /// </summary>
        TU32 m_timeOutsTotal;
        public TU32 TimeOutsTotal
        {
            get { return m_timeOutsTotal; }
            set { m_timeOutsTotal = value; }
        }

        /// <summary>
        /// Id of the function
        /// </summary>
        public override byte Func_Id
        {
            // Id 3 is distinct among the events of interface 26; StartBounceAll uses 3 for its
            // request and response too.
            get { return Id; }
        }

        /// <summary>
        /// States if this is a function handled only by Strategies, and not externally
        /// </summary>
        [System.ComponentModel.DefaultValue(false)]
        public override bool IsInternal
        {
            // Constant false; the DefaultValue attribute beside it only records metadata.
            get { return false; }
        }


        /// <summary>
        /// Name of the function
        /// </summary>
        public override string Func_Name
        {
            get { return "BounceProgress"; }
        }

        /// <summary>
        /// Id of the interface that declares this function
        /// </summary>
        public override byte Func_InterfaceId
        {
            // Shared by every message in this namespace.
            get { return 26; }
        }

        /// <summary>
        /// Writes the function into a byte serialized stream
        /// </summary>
        public override void ToBinaryStream(System.IO.BinaryWriter writer)
        {
            // Fields are written one after another, so an exception partway leaves the earlier
            // ones in the stream; the catch only rethrows.
            try
            {
                // Order must match ParseBinaryStream: address, minimum, maximum, average time,
                // packets in, average size, time-outs.
                m_targetDeviceAddr.ToBinaryStream(writer);
                m_minimum.ToBinaryStream(writer);
                m_maximum.ToBinaryStream(writer);
                m_bounceTimeAverage.ToBinaryStream(writer);
                m_packetsInTotal.ToBinaryStream(writer);
                m_packetSizeAverage.ToBinaryStream(writer);
                m_timeOutsTotal.ToBinaryStream(writer);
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
            // Each UnPack consumes one field in the written order; changing this order without
            // ToBinaryStream shifts all later values.
            try
            {
                Globals.UnPack<TU16>(reader, out m_targetDeviceAddr);
                Globals.UnPack<BounceStat>(reader, out m_minimum);
                Globals.UnPack<BounceStat>(reader, out m_maximum);
                Globals.UnPack<TD64>(reader, out m_bounceTimeAverage);
                Globals.UnPack<TU32>(reader, out m_packetsInTotal);
                Globals.UnPack<TU16>(reader, out m_packetSizeAverage);
                Globals.UnPack<TU32>(reader, out m_timeOutsTotal);
                // Set only after all seven reads succeed.
                Parsed = ParsedStatus.Complete;
            }
            catch (Exception)
            {
                // Any read error marks the event Failed, then the exception is rethrown unchanged.
                Parsed = ParsedStatus.Failed;
                throw;
            }
        }

        /// <summary>
        /// Returned by Func_Id; being const, the value is compiled into any code that references it
        /// directly.
        /// </summary>
        public const byte Id = 3;
    }


}
