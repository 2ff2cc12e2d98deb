using System;
using System.ComponentModel;
using System.IO;
using Brimeto.Types;
using Brimeto.Types.Devices;
using Brimeto.Types.Contract;


namespace Brimeto.Sally.Tracker
{
    [DeviceEvent]
    class LaserError_Event: DeviceEventFromServer<LaserError_Event>
    {
        #region members

        /// <summary>
        /// Id 1 also belongs to StartMeasure on the same interface 5; events and requests are told
        /// apart by their base type, not by this number.
        /// </summary>
        public const byte Id = 1;

        #endregion

        #region constructor+destructor

        public LaserError_Event(){}

        #endregion

        #region properties

        /// <summary>
        ///  The func_Id uniquely defines the function in this interface
        /// </summary>
        public override byte Func_Id
        {
          get { return LaserError_Event.Id; }
        }
    
        /// <summary>
        ///  Internal method
        /// </summary>
        [DefaultValue(false)]
        public override bool IsInternal
        {
         get { return false; }
        }

        /// <summary>
        ///  This is the name of the functions, if - for any reason - the code need
        ///  more descriptive access to it
        /// </summary>
        public override string Func_Name
        { get { return "LaserError"; } }
    
        /// <summary>
        /// This identifyies the interface. By convention the interfaces is defined
        /// in a consequetive way.
        /// </summary>
        public override byte Func_InterfaceId
        { get { return 5; } }

        #endregion

        #region methods

        /// <summary>
        /// The event carries no payload, so nothing is written.
        /// </summary>
        public override void ToBinaryStream(BinaryWriter writer)
        {
        }

        /// <summary>
        /// Reading no bytes, this marks the event complete whatever count says.
        /// </summary>
        public override void ParseBinaryStream(BinaryReader reader, int count)
        {
            try
            {
                 this.Parsed = ParsedStatus.Complete;
            }
            catch (Exception innerException)
            {
                this.Parsed = ParsedStatus.Failed;
                throw;
            }
        }
        #endregion

    }
}
