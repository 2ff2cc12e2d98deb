/*
 * Defines the GetMipiStatus2 request (function id 15, interface id 39). It has no payload, so
 * ToBinaryStream writes nothing and ParseBinaryStream reads no bytes and only marks the parse
 * complete.
 */
using Brimeto.Sally.CameraS;
using System;
using Brimeto.Types;
using Brimeto.Types.Devices;
using Brimeto.Types.Exceptions;
using Brimeto.Types.Events;
using System.IO;
using System.ComponentModel;

namespace Brimeto.Sally.CameraSTest
{
	[Brimeto.Types.Request]
	class GetMipiStatus2_Request : Brimeto.Types.Devices.DeviceRequest<GetMipiStatus2_Request>
	{

		#region Serialization

		/// <summary>
		/// Equals Func_Id; the obsolete GetMipiStatus messages use 14.
		/// </summary>
		public const byte Id = 15;

		/// <summary>
		/// C# default Constructor
		/// </summary>
		public GetMipiStatus2_Request()
		{
			// create instances of Brimeto argument types and assigned initial values to members
		}


		[DefaultValue(false)]
		public override Boolean IsInternal
		{
			get
			{
				return false;
			}
		}

		public override byte Func_Id
		{
			get
			{
				return 15;
			}
		}

		public override string Func_Name
		{
			get
			{
				return "GetMipiStatus2";
			}
		}

		public override byte Func_InterfaceId
		{
			get
			{
				return 39;
			}
		}

			

		public override TU16 DefaultTimeOut
		{
			get
			{
				return 0;
			}
		}    

		public override void ToBinaryStream(BinaryWriter writer)
		{    
			try
			{
			}
			catch(Exception e)
			{
				throw;
			}
		}

		public override void ParseBinaryStream(BinaryReader reader, int count)
		{
			try
			{
				// There are no fields to read, so parsing completes without touching the reader.
				Parsed = ParsedStatus.Complete;
			}
			catch(Exception ex)
			{
				Parsed = ParsedStatus.Failed;
				throw;
			}		
		}
    
		#endregion
	};
}
