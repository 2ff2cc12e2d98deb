using System;
using System.Linq;
using Brimeto.Types;
using Brimeto.Types.Devices;
using Brimeto.Core.CommonTypes;

namespace Brimeto.Sally.Deflection
{
    [DeviceEvent]
    internal class EnterDynamic_Event : DeviceEventFromServer<EnterDynamic_Event>
    {

        public EnterDynamic_Event()
        {
            m_positionZero = new TSyncTime();
            m_lapTime = new TSyncTime();
        }


        public EnterDynamic_Event(TSyncTime positionZero, TSyncTime lapTime)
        {
            m_positionZero = positionZero;
            m_lapTime = lapTime;
        }

        TSyncTime m_positionZero;
        public TSyncTime PositionZero
        {
            get { return m_positionZero; }
            set { m_positionZero = value; }
        }
        TSyncTime m_lapTime;
        public TSyncTime LapTime
        {
            get { return m_lapTime; }
            set { m_lapTime = value; }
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
            get { return "EnterDynamic"; }
        }

        /// <summary>
        /// Id of the interface that declares this function
        /// </summary>
        public override byte Func_InterfaceId
        {
            get { return 17; }
        }

        /// <summary>
        /// Writes the function into a byte serialized stream
        /// </summary>
        public override void ToBinaryStream(System.IO.BinaryWriter writer)
        {
            try
            {
                m_positionZero.ToBinaryStream(writer);
                m_lapTime.ToBinaryStream(writer);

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
                Globals.UnPack<TSyncTime>(reader, out m_positionZero);
                Globals.UnPack<TSyncTime>(reader, out m_lapTime);
                Parsed = ParsedStatus.Complete;

            }
            catch (Exception)
            {
                Parsed = ParsedStatus.Failed;
                throw;
            }
        }

        public const byte Id = 2;
    }


}
