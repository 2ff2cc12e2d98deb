namespace Brimeto.Sally.CameraSInternal
{
    using System;
    using System.IO;
    using Brimeto.Types;
    using Brimeto.Types.Devices;
    
    /// <summary>
    /// <para>Event issued by the instrument once the search has been completed and the angle 
    /// can be retrieved (and the image acquisition can stop).</para>
    /// </summary>
    [DeviceEvent()]
    internal class GetImageMatchingTemplateAnglesComplete_Event : DeviceEventFromServer<GetImageMatchingTemplateAnglesComplete_Event>
    {
        #region variables

        /// <summary>
        /// Written and read before standardDeviation; the field order defines the wire layout.
        /// </summary>
        private Brimeto.Sally.InstrumentManager.SphericalAngle angle;

        /// <summary>
        /// The parameter comment describes this value as not yet applicable, but it is still
        /// serialized and parsed.
        /// </summary>
        private Brimeto.Sally.InstrumentManager.SphericalAngle standardDeviation;

        /// <summary>
        /// the event ID
        /// </summary>
        public const byte Id = 1;

        #endregion
        #region Constructors

        /// <summary>
        /// Constructor for basic instantiation of a 
        /// <see cref="GetImageMatchingTemplateAnglesComplete_Event"/>
        /// </summary>
        public GetImageMatchingTemplateAnglesComplete_Event() : base() 
        {
            // Both angles are created here so that ToBinaryStream works on a new event that has
            // not been parsed.
            this.angle = new Brimeto.Sally.InstrumentManager.SphericalAngle();
            this.standardDeviation = new Brimeto.Sally.InstrumentManager.SphericalAngle();
        }

        /// <summary>
        /// Constructor for full instantiation of a 
        /// <see cref="GetImageMatchingTemplateAnglesComplete_Event"/>
        /// </summary>
        /// <param name="angle">image coordinates of the area matching the specified template</param>
        /// <param name="standardDeviation">standard deviation in image coordinates of the area matching the 
        /// specified template (Not yet applicable)</param>
        public GetImageMatchingTemplateAnglesComplete_Event(Brimeto.Sally.InstrumentManager.SphericalAngle angle, Brimeto.Sally.InstrumentManager.SphericalAngle standardDeviation) : base() 
        {
            this.angle = angle;
            this.standardDeviation = standardDeviation;
        }

        #endregion

        #region Properties

        /// <summary>
        /// <para>image coordinates of the area matching the specified template</para>
        /// </summary>
        public Brimeto.Sally.InstrumentManager.SphericalAngle Angle
        {
            get { return angle; }
            set { angle = value; }
        }

        /// <summary>
        /// <para>standard deviation in image coordinates of the area matching the specified template (Not yet applicable)</para>
        /// </summary>
        public Brimeto.Sally.InstrumentManager.SphericalAngle StandardDeviation
        {
            get { return standardDeviation; }
            set { standardDeviation = value; }
        }
        #endregion

        #region DeviceBinding compliance

        /// <summary>
        /// event ID
        /// </summary>
        public override byte Func_Id
        {
            // Event ID 1 on interface 53, which is separate from request and response ID 1 on the
            // same interface.
            get { return GetImageMatchingTemplateAnglesComplete_Event.Id; }
        }

        /// <summary>
        /// is this internal to the XNP library?
        /// </summary>
        [System.ComponentModel.DefaultValue(false)]
        public override bool IsInternal
        {
            get { return false; }
        }

        /// <summary>
        /// event name
        /// </summary>
        public override string Func_Name
        {
            get { return "GetImageMatchingTemplateAnglesComplete"; }
        }

        /// <summary>
        /// associated event interface ID
        /// </summary>
        public override byte Func_InterfaceId
        {
            // Interface 53 is shared with the template capture and matching requests, whose
            // completion this event reports.
            get { return 53; }
        }

        /// <summary>
        /// If you need to overwrite the ToBinaryStream make sure to use the same <see cref="BinaryWriter"/>.
        /// This is the function in charge of Serializing the class into the <see cref="BinaryWriter"/>
        /// </summary>
        /// <param name="writer">the <see cref="BinaryWriter"/></param>
        /// <exception cref="Exception">whatever may be triggered</exception>
        public override void ToBinaryStream(BinaryWriter writer)
        {
            try
            {
                // The angle comes first; ParseBinaryStream must read in the same order.
                this.angle.ToBinaryStream(writer);
                // The standard deviation is always written, even though the parameter comment
                // calls it not yet applicable.
                this.standardDeviation.ToBinaryStream(writer);
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// This method Parses a received command from a <see cref="BinaryReader"/> 
        /// and sets its correspondent values
        /// </summary>
        /// <param name="reader">the <see cref="BinaryReader"/></param>
        /// <param name="count">the character count of the bytestream received</param>
        /// <exception cref="Exception">whatever may be triggered</exception>
        public override void ParseBinaryStream(BinaryReader reader, int count)
        {
            try
            {
                // The count argument is not used; each SphericalAngle decides how many bytes it
                // consumes.
                UnPack<Brimeto.Sally.InstrumentManager.SphericalAngle>(reader, out angle);
                UnPack<Brimeto.Sally.InstrumentManager.SphericalAngle>(reader, out standardDeviation);

                // Complete is set only after both angles have been read.
                this.Parsed = ParsedStatus.Complete;
            }
            catch (Exception)
            {
                // Failed is recorded before rethrowing, so a failure after the first angle still
                // leaves the state marked.
                this.Parsed = ParsedStatus.Failed;
                throw;
            }
        }
        #endregion
        
    }
}
