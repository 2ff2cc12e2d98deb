using System;
using Brimeto.Types;
using Brimeto.Types.Devices;
using System.ComponentModel;
using System.Xml.Serialization;
using Brimeto.Sally.Deflection;
using System.IO;

namespace Brimeto.Sally.Deflection
{
	/// <summary>
	/// <para>Internal DESCRIPTION of the Request/Response</para>
	/// <para>  Order of Parameters of the Serial Command: --- </para>
	/// <para>  Internal parameter description: --- </para>
	/// <para>  Required authentication level:  Level 1 </para>
	/// </summary>
	[Response()]
	internal class GetRunStatus_Response : DeviceResponse<GetRunStatus_Response>
	{
		#region FIELDS

		/// <summary>
		/// The declaration order of these fields matches the wire order used by ToBinaryStream and
		/// ParseBinaryStream, which write and read the run status first and the heating flag
		/// second.
		/// </summary>
		private RunStatus runStatus;
		private Brimeto.Types.TBool heating;

		/// <summary>
		///
		/// <para>This call will tell you if the instrument is in a deflection measurement,
		/// and if they can still move the instrument.</para>
		///
		/// <para>**Response Parameters**</para>
		/// - Other*RunStatus* : [1,5]--Whether they are in a run (and what state),
		/// or if they have been waiting too long to request a new run.
		/// - Other*Heating* : [0,1]--Whether the instruments heaters are on or not.
		/// </summary>
		public const byte Id = 10;

		#endregion

		#region CONSTRUCTORS

		/// <summary>
		/// Constructor to create empty response.
		/// </summary>
		public GetRunStatus_Response() : base()
		{
			// A freshly created response reports that no run is active, so an instance that is
			// never parsed still holds a defined status rather than the first enum member by
			// accident.
			this.runStatus = RunStatus.NotInRun;
			// The heating flag starts as a default TBool, so ToBinaryStream can be called on an
			// empty response without a null reference.
			this.heating = new Brimeto.Types.TBool();
		}

		/// <summary>
		/// Constructor taking all parameters of the response with the class specific types.
		/// </summary>
		/// <param name="runStatus">Provides information about the run status value.</param>
		/// <param name="heating">The measurement heaters are on (0) or off (1).</param>
		public GetRunStatus_Response
			(RunStatus runStatus, Brimeto.Types.TBool heating)
			: base()
		{
			this.runStatus = runStatus;
			this.heating = heating;
		}

		#endregion

		#region PROPERTIES

		/// <summary>
		/// PropertyName : RunStatus Description : Provides information about the run status values
		/// of the Benchmark laser instrument.
		/// </summary>
		public RunStatus RunStatus
		{
			get
			{
				return this.runStatus;
			}
			set
			{
				runStatus = value;
			}
		}

		/// <summary>
		/// PropertyName : Heating Description : The measurement heaters are on (0) or off (1).
		/// </summary>
		public Brimeto.Types.TBool Heating
		{
			get
			{
				return this.heating;
			}
			set
			{
				heating = value;
			}
		}

		/// <summary>
		/// PropertyName : internal Description : DESCRIPTION
		/// </summary>
		[DefaultValue(false)]
		public override bool IsInternal
		{
			get
			{
				return false;
			}
		}

		/// <summary>
		/// PropertyName : Func_Id Description : Returns the functional ID of the response.
		/// </summary>
		public override byte Func_Id
		{
			get
			{
				return GetRunStatus_Response.Id;
			}
		}

		/// <summary>
		/// PropertyName : Func_Id Description : Returns the name of the function.
		/// </summary>
		public override string Func_Name
		{
			get
			{
				return "GetRunStatus";
			}
		}

		/// <summary>
		/// PropertyName : Func_InterfaceId Description : Returns the interface ID of the affected interface.
		/// </summary>
		public override byte Func_InterfaceId
		{
			get
			{
				return 17;
			}
		}

		/// <summary>
		/// PropertyName : DefaultTimeOut Description : Default timeout.
		/// </summary>
		public override Brimeto.Types.TU16 DefaultTimeOut
		{
			get
			{
				// A default timeout of zero is returned here. How zero is interpreted is left to
				// the base class and the transport.
				return (ushort)0;
			}
		}

		#endregion

		#region METHODS

		/// <summary>
		/// Function ToBinaryStream() Description : Packs the properties of the instance in
		/// binary format of the request.
		/// </summary>
		public override void ToBinaryStream
			(BinaryWriter writer)
		{
			try
			{
				// The run status is written through the generic enum helper before the heating
				// flag. ParseBinaryStream reads the same two values in the same order, so the two
				// methods must be changed together.
				Brimeto.Types.Devices.CalrivoSerializeRoot.WriteEnum<RunStatus>(this.runStatus, writer);
				this.heating.ToBinaryStream(writer);
			}
			catch(Exception)
			{
				throw;
			}
		}

		/// <summary>
		/// Function ParseBinaryStream() Description : Unpacks the properties of the instance from
		/// binary format of the request.
		/// </summary>
		public override void ParseBinaryStream
			(BinaryReader reader, int count)
		{
			try
			{
				// ReadEnum consumes the run status first. Reading the heating flag first would
				// misalign every byte that follows.
				this.runStatus = (RunStatus)Brimeto.Types.Devices.CalrivoSerializeRoot.ReadEnum<RunStatus>(reader);
				Globals.UnPack(reader, out this.heating);
				// Parsed is marked Complete only after both fields have been read without an
				// exception.
				Parsed = ParsedStatus.Complete;
			}
			catch(Exception)
			{
				// On any read error the response is marked Failed before the exception is
				// rethrown, so callers that check Parsed never see a half-filled response reported
				// as complete.
				Parsed = ParsedStatus.Failed;
				throw;
			}
		}

		#endregion
	}
}
