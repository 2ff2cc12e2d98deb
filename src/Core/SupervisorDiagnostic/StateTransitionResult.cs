/*
 * Carries the outcome of a device power state transition request and converts it to and from the
 * binary protocol. The outcome has three parts: the power state, a request status and a
 * GenericError with error details. The two enum fields go through the WriteEnum and ReadEnum
 * helpers of CalrivoSerializeRoot, while the GenericError writes and parses itself, always in the
 * order state, status, error. Equality is field by field, and the == and != operators delegate to
 * Equals.
 */
using System;
using System.IO;
using Brimeto.Types.Devices;
using Brimeto.Types;
using Brimeto.Core.XnpInternal;
using Brimeto.Core.XnpProtocol;
using Brimeto.Types.Devices;
using Brimeto.Types.Encoding.XnpEncoding;
using Brimeto.Types.Encoding;

namespace Brimeto.Core.SupervisorDiagnostic
{
	/// <summary>
	/// State transition result.
	/// </summary>
	[Data]
	internal class StateTransitionResult : DeviceValueType
	{
		/// <summary>
		/// Default constructor for class StateTransitionResult.
		/// </summary>
		public StateTransitionResult()
		{ 
			// A default result names no power state and reports Ok, with a GenericError instance
			// rather than a null one.
			stateId = DevicePowerState.None;
			requestStatus = RequestStatus.Ok;
			genericError = new GenericError();
		}
		/// <summary>
		/// Constructor for class StateTransitionResult.
		/// </summary>
		/// <param name="stateId">Instance for field stateId.</param>
		/// <param name="requestStatus">Instance for field requestStatus.</param>
		/// <param name="genericError">Instance for field genericError.</param>
		public StateTransitionResult( DevicePowerState stateId, RequestStatus requestStatus, GenericError genericError )
		{
			this.stateId = stateId;
			this.requestStatus = requestStatus;
			this.genericError = genericError;
		}
		/// <summary>
		/// Gets or sets the stateId value.
		/// </summary>
		public DevicePowerState StateId 
		{
			get { return stateId; }
			set { stateId = value; }
		}
		/// <summary>
		/// Gets or sets the requestStatus value.
		/// </summary>
		public RequestStatus RequestStatus 
		{
			get { return requestStatus; }
			set { requestStatus = value; }
		}
		/// <summary>
		/// Gets or sets the genericError value.
		/// </summary>
		public GenericError GenericError 
		{
			get { return genericError; }
			set { genericError = value; }
		}
		/// <summary>
		/// Unique Type Id used by the overloaded message 'XnpProtocol'.
		/// </summary>
		public const ushort TypeId = 65027;
		/// <summary>
		/// Unique Type Id used by the overloaded message 'XnpProtocol'.
		/// </summary>
		public override UInt16 Type_Id
		{
			get { return TypeId; }
		}
		/// <summary>
		/// Overriden operator GetHashCode.
		/// </summary>
		public override int GetHashCode()
		{
			// Every instance returns the same hash, so results that Equals calls equal always
			// share a hash code.
			return 0;
		}
		/// <summary>
		/// Overriden operator Equals.
		/// </summary>
		public override bool Equals(object obj)
		{
			if (obj == null)
			{
				return false;
			}
			// Only an exact StateTransitionResult is compared field by field; any other type falls
			// through to base.Equals.
			if (typeof(StateTransitionResult) == obj.GetType())
			{
				StateTransitionResult other = (StateTransitionResult)obj;
				if (!stateId.Equals(other.stateId))
				{
					return false;
				}
				if (!requestStatus.Equals(other.requestStatus))
				{
					return false;
				}
				// The error details are compared through GenericError's own Equals, so two results
				// with the same state and status still differ when their errors differ.
				if (!genericError.Equals(other.genericError))
				{
					return false;
				}
				return true;
			}
			return base.Equals(obj);
		}
		/// <summary>
		/// Overriden operator ==.
		/// </summary>
		public static bool operator ==(StateTransitionResult a, StateTransitionResult b)
		{
			// Casting to object keeps these null tests from calling this operator again; two nulls
			// are equal, and a null left side against a non-null right side is not.
			if ((object)a == null && (object)b == null)
			{
				return true;
			}
			if ((object)a == null)
			{
				return false;
			}
			return (a.Equals(b));
		}
		/// <summary>
		/// Overriden operator !=.
		/// </summary>
		public static bool operator !=(StateTransitionResult a, StateTransitionResult b)
		{
			return (!(a == b));
		}
		/// <summary>
		/// Performs the serialization of an object of this type into a binary stream
		/// </summary>
		public override void ToBinaryStream(System.IO.BinaryWriter writer)
		{
			try
			{
				// Both enums go through the generic WriteEnum helper with their enum type named
				// explicitly, so their encoding follows that helper rather than a direct
				// BinaryWriter call.
				Brimeto.Types.Devices.CalrivoSerializeRoot.WriteEnum<Brimeto.Core.XnpInternal.DevicePowerState>(stateId, writer);
				Brimeto.Types.Devices.CalrivoSerializeRoot.WriteEnum<Brimeto.Core.XnpProtocol.RequestStatus>(requestStatus, writer);
				genericError.ToBinaryStream(writer);
			}
			catch (System.Exception)
			{
				throw;
			}
		}
		/// <summary>
		/// Performs the deserialization of an object of this type from a binary stream
		/// </summary>
		public override void ParseBinaryStream(System.IO.BinaryReader reader, int count)
		{
			try
			{
				// Each ReadEnum call names the same enum type that its WriteEnum used, and the
				// result is cast back to that enum. Swapping the two reads would put the status
				// value into stateId and the state value into requestStatus.
				stateId = (Brimeto.Core.XnpInternal.DevicePowerState)Brimeto.Types.Devices.CalrivoSerializeRoot.ReadEnum <Brimeto.Core.XnpInternal.DevicePowerState>(reader);
				requestStatus = (Brimeto.Core.XnpProtocol.RequestStatus)Brimeto.Types.Devices.CalrivoSerializeRoot.ReadEnum <Brimeto.Core.XnpProtocol.RequestStatus>(reader);
				Globals.UnPack(reader, out genericError);
				// Parsed becomes Complete only after the state, the status and the error have all
				// been read.
				Parsed = ParsedStatus.Complete;
			}
			catch (System.Exception)
			{
				// A failure in any of the three reads marks the object Failed, then rethrows the
				// exception.
				Parsed = ParsedStatus.Failed;
				throw;
			}
		}
		private DevicePowerState stateId;
		private Brimeto.Core.XnpProtocol.RequestStatus requestStatus;
		private GenericError genericError;
	}
}
