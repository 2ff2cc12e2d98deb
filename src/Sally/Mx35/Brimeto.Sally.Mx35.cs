/*
 * Defines the messages exchanged with a device on interface 50: seven events the device sends
 * unprompted, and request/response pairs for reading a function list, firmware bank information
 * and a link time. Each class holds its payload as typed value wrappers and reports fixed identity
 * metadata through overridden properties. Each also converts itself to and from a binary stream
 * one field at a time. Writing and parsing walk the fields in the same order, so that order alone
 * defines the byte layout. A request and its response share the same Id, name and timeout. Parsing
 * records Complete or Failed in Parsed before control returns.
 */
using System;
using System.ComponentModel;
using System.IO;
using Brimeto.Types.Devices;
using Brimeto.Types;
using CIL = Brimeto.Sally.Mx35;
// =========================================
// DEVICE EVENTS

namespace Brimeto.Sally.Mx35 {
	/// <summary>
	/// Reports the end of a JTAG run with three fields, serialized in this order: a transfer
	/// success flag, a 32-bit firmware version and a string of firmware info.
	/// </summary>
	[DeviceEvent()]
	internal class RunJtagFinished_Event : DeviceEventFromServer<RunJtagFinished_Event>{
		/// <summary>
		/// Returned as Func_Id. The events in this file use the ids 0x22, 0x23, 0x01, 0x02, 0x27,
		/// 0x06 and 0x05, all different, so pick a new value with that list in mind.
		/// </summary>
		public const byte Id = 0x22;
		private Brimeto.Types.TBool fileTransferSuccessful;
		private Brimeto.Types.TU32 firmwareVersion;
		private Brimeto.Types.TStringA firmwareInfo;
		/// <summary>
		/// Fills every field with a fresh wrapper so a new instance can be serialized right away;
		/// the version starts at 0.
		/// </summary>
		public RunJtagFinished_Event(){
			fileTransferSuccessful = new Brimeto.Types.TBool( );
			firmwareVersion = new Brimeto.Types.TU32( 0 );
			firmwareInfo = new Brimeto.Types.TStringA( );
		}
		/// <summary>
		/// Stores the arguments as given, with no checks; the parameter order matches the wire
		/// order.
		/// </summary>
		public RunJtagFinished_Event(Brimeto.Types.TBool fileTransferSuccessful, Brimeto.Types.TU32 firmwareVersion, Brimeto.Types.TStringA firmwareInfo){
			this.fileTransferSuccessful = fileTransferSuccessful;
			this.firmwareVersion = firmwareVersion;
			this.firmwareInfo = firmwareInfo;
		}
		public Brimeto.Types.TBool FileTransferSuccessful{
			get{ return fileTransferSuccessful; }
			set { fileTransferSuccessful = value; }
		}

		public Brimeto.Types.TU32 FirmwareVersion{
			get{ return firmwareVersion; }
			set { firmwareVersion = value; }
		}

		public Brimeto.Types.TStringA FirmwareInfo{
			get{ return firmwareInfo; }
			set { firmwareInfo = value; }
		}
		/// <summary>
		/// Identity metadata is fixed per class and does not depend on the payload.
		/// </summary>
		public override Byte Func_Id{
			get{
				return Id; }
		}
		/// <summary>
		/// The attribute's default matches the constant the getter returns; every class in this
		/// file reports IsInternal as false.
		/// </summary>
		[DefaultValue( false )]
		public override Boolean IsInternal{
			get{
				return false; }
		}
		/// <summary>
		/// The protocol name without the class suffix; a request and its response return the same
		/// name.
		/// </summary>
		public override String Func_Name{
			get{
				return "RunJtagFinished"; }
		}
		/// <summary>
		/// Every message in this file returns 50 here, which places them all on one interface.
		/// </summary>
		public override Byte Func_InterfaceId{
			get{
				return 50; }
		}
		/// <summary>
		/// Writes the three fields back to back. ParseBinaryStream reads them in exactly this
		/// order, so reordering one method without the other breaks decoding.
		/// </summary>
		public override void ToBinaryStream(BinaryWriter writer){
			try{
				fileTransferSuccessful.ToBinaryStream(writer);
				firmwareVersion.ToBinaryStream(writer);
				firmwareInfo.ToBinaryStream(writer);
			} catch( Exception ){
				throw;
			}
		}
		/// <summary>
		/// Reads each field through Globals.UnPack, which assigns it via an out parameter. If a
		/// read fails partway, the fields read before it already hold their new values.
		/// </summary>
		public override void ParseBinaryStream(BinaryReader reader, int count){
			try{
				Brimeto.Types.Globals.UnPack<Brimeto.Types.TBool>( reader, out fileTransferSuccessful );
				Brimeto.Types.Globals.UnPack<Brimeto.Types.TU32>( reader, out firmwareVersion );
				Brimeto.Types.Globals.UnPack<Brimeto.Types.TStringA>( reader, out firmwareInfo );
				
				// Complete is set only after every field has been read without an exception.
				Parsed = Brimeto.Types.ParsedStatus.Complete;
			} catch( Exception ){
				// Any exception sets Failed and is then rethrown, so a caller sees the exception
				// and can also inspect Parsed afterwards.
				Parsed = Brimeto.Types.ParsedStatus.Failed;
				throw;
			}
		}
	}
}
namespace Brimeto.Sally.Mx35 {
	/// <summary>
	/// Progress event for a JTAG run: an erase flag followed by a one-byte percent, taken as sent
	/// (a TU8 holds 0 to 255).
	/// </summary>
	[DeviceEvent()]
	internal class EvRunJtagStatus_Event : DeviceEventFromServer<EvRunJtagStatus_Event>{
		public const byte Id = 0x23;
		private Brimeto.Types.TBool flgErase;
		private Brimeto.Types.TU8 percent;
		/// <summary>
		/// Percent starts at 0 on a fresh instance.
		/// </summary>
		public EvRunJtagStatus_Event(){
			flgErase = new Brimeto.Types.TBool( );
			percent = new Brimeto.Types.TU8( 0 );
		}
		public EvRunJtagStatus_Event(Brimeto.Types.TBool flgErase, Brimeto.Types.TU8 percent){
			this.flgErase = flgErase;
			this.percent = percent;
		}
		public Brimeto.Types.TBool FlgErase{
			get{ return flgErase; }
			set { flgErase = value; }
		}

		public Brimeto.Types.TU8 Percent{
			get{ return percent; }
			set { percent = value; }
		}
		public override Byte Func_Id{
			get{
				return Id; }
		}
		[DefaultValue( false )]
		public override Boolean IsInternal{
			get{
				return false; }
		}
		public override String Func_Name{
			get{
				return "EvRunJtagStatus"; }
		}
		public override Byte Func_InterfaceId{
			get{
				return 50; }
		}
		/// <summary>
		/// Wire layout is one TBool followed by one TU8.
		/// </summary>
		public override void ToBinaryStream(BinaryWriter writer){
			try{
				flgErase.ToBinaryStream(writer);
				percent.ToBinaryStream(writer);
			} catch( Exception ){
				throw;
			}
		}
		/// <summary>
		/// Reads the flag first and then the percent, mirroring ToBinaryStream.
		/// </summary>
		public override void ParseBinaryStream(BinaryReader reader, int count){
			try{
				Brimeto.Types.Globals.UnPack<Brimeto.Types.TBool>( reader, out flgErase );
				Brimeto.Types.Globals.UnPack<Brimeto.Types.TU8>( reader, out percent );
				
				Parsed = Brimeto.Types.ParsedStatus.Complete;
			} catch( Exception ){
				Parsed = Brimeto.Types.ParsedStatus.Failed;
				throw;
			}
		}
	}
}
namespace Brimeto.Sally.Mx35 {
	/// <summary>
	/// Signals that a firmware update ended: a success flag followed by a debug string.
	/// CopyFwBankFinished_Event and FwUpdateFinishV2_Event carry the same two-field shape and
	/// differ from this class only in Id and Func_Name.
	/// </summary>
	[DeviceEvent()]
	internal class FwUpdateFinished_Event : DeviceEventFromServer<FwUpdateFinished_Event>{
		public const byte Id = 0x01;
		private Brimeto.Types.TBool successful;
		private Brimeto.Types.TStringA debugMessage;
		public FwUpdateFinished_Event(){
			successful = new Brimeto.Types.TBool( );
			debugMessage = new Brimeto.Types.TStringA( );
		}
		public FwUpdateFinished_Event(Brimeto.Types.TBool successful, Brimeto.Types.TStringA debugMessage){
			this.successful = successful;
			this.debugMessage = debugMessage;
		}
		public Brimeto.Types.TBool Successful{
			get{ return successful; }
			set { successful = value; }
		}

		public Brimeto.Types.TStringA DebugMessage{
			get{ return debugMessage; }
			set { debugMessage = value; }
		}
		public override Byte Func_Id{
			get{
				return Id; }
		}
		[DefaultValue( false )]
		public override Boolean IsInternal{
			get{
				return false; }
		}
		public override String Func_Name{
			get{
				return "FwUpdateFinished"; }
		}
		public override Byte Func_InterfaceId{
			get{
				return 50; }
		}
		/// <summary>
		/// Flag first, then string; ParseBinaryStream reads them in the same order.
		/// </summary>
		public override void ToBinaryStream(BinaryWriter writer){
			try{
				successful.ToBinaryStream(writer);
				debugMessage.ToBinaryStream(writer);
			} catch( Exception ){
				throw;
			}
		}
		/// <summary>
		/// Fills the flag and then the string; Parsed becomes Complete only when both reads
		/// succeed.
		/// </summary>
		public override void ParseBinaryStream(BinaryReader reader, int count){
			try{
				Brimeto.Types.Globals.UnPack<Brimeto.Types.TBool>( reader, out successful );
				Brimeto.Types.Globals.UnPack<Brimeto.Types.TStringA>( reader, out debugMessage );
				
				Parsed = Brimeto.Types.ParsedStatus.Complete;
			} catch( Exception ){
				Parsed = Brimeto.Types.ParsedStatus.Failed;
				throw;
			}
		}
	}
}
namespace Brimeto.Sally.Mx35 {
	/// <summary>
	/// Reports progress across stages: the current stage and the stage count as 32-bit values, then
	/// a percent within the stage. For example, stage 2 of 5 at 40 percent is written as 2, 5, 40,
	/// in that order.
	/// </summary>
	[DeviceEvent()]
	internal class FwUpdateStatus_Event : DeviceEventFromServer<FwUpdateStatus_Event>{
		public const byte Id = 0x02;
		private Brimeto.Types.TU32 currentStage;
		private Brimeto.Types.TU32 numerOfStages;
		private Brimeto.Types.TU8 percentInStage;
		/// <summary>
		/// Each wrapper is created without an initial value here, unlike the events that pass 0
		/// explicitly.
		/// </summary>
		public FwUpdateStatus_Event(){
			currentStage = new Brimeto.Types.TU32( );
			numerOfStages = new Brimeto.Types.TU32( );
			percentInStage = new Brimeto.Types.TU8( );
		}
		public FwUpdateStatus_Event(Brimeto.Types.TU32 currentStage, Brimeto.Types.TU32 numerOfStages, Brimeto.Types.TU8 percentInStage){
			this.currentStage = currentStage;
			this.numerOfStages = numerOfStages;
			this.percentInStage = percentInStage;
		}
		public Brimeto.Types.TU32 CurrentStage{
			get{ return currentStage; }
			set { currentStage = value; }
		}

		public Brimeto.Types.TU32 NumerOfStages{
			get{ return numerOfStages; }
			set { numerOfStages = value; }
		}

		public Brimeto.Types.TU8 PercentInStage{
			get{ return percentInStage; }
			set { percentInStage = value; }
		}
		public override Byte Func_Id{
			get{
				return Id; }
		}
		[DefaultValue( false )]
		public override Boolean IsInternal{
			get{
				return false; }
		}
		public override String Func_Name{
			get{
				return "FwUpdateStatus"; }
		}
		public override Byte Func_InterfaceId{
			get{
				return 50; }
		}
		/// <summary>
		/// The two TU32 values come before the TU8, and ParseBinaryStream keeps that sequence.
		/// </summary>
		public override void ToBinaryStream(BinaryWriter writer){
			try{
				currentStage.ToBinaryStream(writer);
				numerOfStages.ToBinaryStream(writer);
				percentInStage.ToBinaryStream(writer);
			} catch( Exception ){
				throw;
			}
		}
		/// <summary>
		/// Reads stage, count and percent in wire order.
		/// </summary>
		public override void ParseBinaryStream(BinaryReader reader, int count){
			try{
				Brimeto.Types.Globals.UnPack<Brimeto.Types.TU32>( reader, out currentStage );
				Brimeto.Types.Globals.UnPack<Brimeto.Types.TU32>( reader, out numerOfStages );
				Brimeto.Types.Globals.UnPack<Brimeto.Types.TU8>( reader, out percentInStage );
				
				Parsed = Brimeto.Types.ParsedStatus.Complete;
			} catch( Exception ){
				Parsed = Brimeto.Types.ParsedStatus.Failed;
				throw;
			}
		}
	}
}
namespace Brimeto.Sally.Mx35 {
	/// <summary>
	/// Carries the same three numeric fields as FwUpdateStatus_Event, in the same order, plus a
	/// trailing string naming the current state. It uses its own id, 0x27, so the two are separate
	/// messages rather than one layout with an optional tail.
	/// </summary>
	[DeviceEvent()]
	internal class FwUpdateStatusV2_Event : DeviceEventFromServer<FwUpdateStatusV2_Event>{
		public const byte Id = 0x27;
		private Brimeto.Types.TU32 currentStage;
		private Brimeto.Types.TU32 numberOfStage;
		private Brimeto.Types.TU8 percentInStage;
		private Brimeto.Types.TStringA currentStateName;
		public FwUpdateStatusV2_Event(){
			currentStage = new Brimeto.Types.TU32( );
			numberOfStage = new Brimeto.Types.TU32( );
			percentInStage = new Brimeto.Types.TU8( );
			currentStateName = new Brimeto.Types.TStringA( );
		}
		/// <summary>
		/// Four arguments, in wire order.
		/// </summary>
		public FwUpdateStatusV2_Event(Brimeto.Types.TU32 currentStage, Brimeto.Types.TU32 numberOfStage, Brimeto.Types.TU8 percentInStage, Brimeto.Types.TStringA currentStateName){
			this.currentStage = currentStage;
			this.numberOfStage = numberOfStage;
			this.percentInStage = percentInStage;
			this.currentStateName = currentStateName;
		}
		public Brimeto.Types.TU32 CurrentStage{
			get{ return currentStage; }
			set { currentStage = value; }
		}

		public Brimeto.Types.TU32 NumberOfStage{
			get{ return numberOfStage; }
			set { numberOfStage = value; }
		}

		public Brimeto.Types.TU8 PercentInStage{
			get{ return percentInStage; }
			set { percentInStage = value; }
		}

		public Brimeto.Types.TStringA CurrentStateName{
			get{ return currentStateName; }
			set { currentStateName = value; }
		}
		public override Byte Func_Id{
			get{
				return Id; }
		}
		[DefaultValue( false )]
		public override Boolean IsInternal{
			get{
				return false; }
		}
		public override String Func_Name{
			get{
				return "FwUpdateStatusV2"; }
		}
		public override Byte Func_InterfaceId{
			get{
				return 50; }
		}
		/// <summary>
		/// The string goes last, so the first three fields follow the same sequence as in
		/// FwUpdateStatus_Event.
		/// </summary>
		public override void ToBinaryStream(BinaryWriter writer){
			try{
				currentStage.ToBinaryStream(writer);
				numberOfStage.ToBinaryStream(writer);
				percentInStage.ToBinaryStream(writer);
				currentStateName.ToBinaryStream(writer);
			} catch( Exception ){
				throw;
			}
		}
		/// <summary>
		/// Reads the numeric fields first and the state name last.
		/// </summary>
		public override void ParseBinaryStream(BinaryReader reader, int count){
			try{
				Brimeto.Types.Globals.UnPack<Brimeto.Types.TU32>( reader, out currentStage );
				Brimeto.Types.Globals.UnPack<Brimeto.Types.TU32>( reader, out numberOfStage );
				Brimeto.Types.Globals.UnPack<Brimeto.Types.TU8>( reader, out percentInStage );
				Brimeto.Types.Globals.UnPack<Brimeto.Types.TStringA>( reader, out currentStateName );
				
				Parsed = Brimeto.Types.ParsedStatus.Complete;
			} catch( Exception ){
				Parsed = Brimeto.Types.ParsedStatus.Failed;
				throw;
			}
		}
	}
}
namespace Brimeto.Sally.Mx35 {
	/// <summary>
	/// Final result of the second-version update flow: a success flag and a debug message, under id
	/// 0x06.
	/// </summary>
	[DeviceEvent()]
	internal class FwUpdateFinishV2_Event : DeviceEventFromServer<FwUpdateFinishV2_Event>{
		public const byte Id = 0x06;
		private Brimeto.Types.TBool success;
		private Brimeto.Types.TStringA debugMsg;
		public FwUpdateFinishV2_Event(){
			success = new Brimeto.Types.TBool( );
			debugMsg = new Brimeto.Types.TStringA( );
		}
		public FwUpdateFinishV2_Event(Brimeto.Types.TBool success, Brimeto.Types.TStringA debugMsg){
			this.success = success;
			this.debugMsg = debugMsg;
		}
		public Brimeto.Types.TBool Success{
			get{ return success; }
			set { success = value; }
		}

		public Brimeto.Types.TStringA DebugMsg{
			get{ return debugMsg; }
			set { debugMsg = value; }
		}
		public override Byte Func_Id{
			get{
				return Id; }
		}
		[DefaultValue( false )]
		public override Boolean IsInternal{
			get{
				return false; }
		}
		public override String Func_Name{
			get{
				return "FwUpdateFinishV2"; }
		}
		public override Byte Func_InterfaceId{
			get{
				return 50; }
		}
		/// <summary>
		/// Flag, then message.
		/// </summary>
		public override void ToBinaryStream(BinaryWriter writer){
			try{
				success.ToBinaryStream(writer);
				debugMsg.ToBinaryStream(writer);
			} catch( Exception ){
				throw;
			}
		}
		/// <summary>
		/// Mirrors ToBinaryStream; a failure in either read sets Failed and rethrows.
		/// </summary>
		public override void ParseBinaryStream(BinaryReader reader, int count){
			try{
				Brimeto.Types.Globals.UnPack<Brimeto.Types.TBool>( reader, out success );
				Brimeto.Types.Globals.UnPack<Brimeto.Types.TStringA>( reader, out debugMsg );
				
				Parsed = Brimeto.Types.ParsedStatus.Complete;
			} catch( Exception ){
				Parsed = Brimeto.Types.ParsedStatus.Failed;
				throw;
			}
		}
	}
}
namespace Brimeto.Sally.Mx35 {
	/// <summary>
	/// Reports that copying a firmware bank ended: a success flag and a debug message, under id
	/// 0x05.
	/// </summary>
	[DeviceEvent()]
	internal class CopyFwBankFinished_Event : DeviceEventFromServer<CopyFwBankFinished_Event>{
		public const byte Id = 0x05;
		private Brimeto.Types.TBool successful;
		private Brimeto.Types.TStringA debugMessage;
		public CopyFwBankFinished_Event(){
			successful = new Brimeto.Types.TBool( );
			debugMessage = new Brimeto.Types.TStringA( );
		}
		public CopyFwBankFinished_Event(Brimeto.Types.TBool successful, Brimeto.Types.TStringA debugMessage){
			this.successful = successful;
			this.debugMessage = debugMessage;
		}
		public Brimeto.Types.TBool Successful{
			get{ return successful; }
			set { successful = value; }
		}

		public Brimeto.Types.TStringA DebugMessage{
			get{ return debugMessage; }
			set { debugMessage = value; }
		}
		public override Byte Func_Id{
			get{
				return Id; }
		}
		[DefaultValue( false )]
		public override Boolean IsInternal{
			get{
				return false; }
		}
		public override String Func_Name{
			get{
				return "CopyFwBankFinished"; }
		}
		public override Byte Func_InterfaceId{
			get{
				return 50; }
		}
		/// <summary>
		/// Same two-field layout as the other finish events.
		/// </summary>
		public override void ToBinaryStream(BinaryWriter writer){
			try{
				successful.ToBinaryStream(writer);
				debugMessage.ToBinaryStream(writer);
			} catch( Exception ){
				throw;
			}
		}
		/// <summary>
		/// Reads the flag and then the message.
		/// </summary>
		public override void ParseBinaryStream(BinaryReader reader, int count){
			try{
				Brimeto.Types.Globals.UnPack<Brimeto.Types.TBool>( reader, out successful );
				Brimeto.Types.Globals.UnPack<Brimeto.Types.TStringA>( reader, out debugMessage );
				
				Parsed = Brimeto.Types.ParsedStatus.Complete;
			} catch( Exception ){
				Parsed = Brimeto.Types.ParsedStatus.Failed;
				throw;
			}
		}
	}
}
// =========================================
// DEVICE Request & Response
namespace Brimeto.Sally.Mx35 {
	/// <summary>
	/// Asks for the function list of one interface, identified by a single byte. The response with
	/// the same Id also carries an fInterface byte, ahead of its list.
	/// </summary>
	[Request()]
	internal class ReadFunctionList_Request : DeviceRequest<ReadFunctionList_Request>{
		/// <summary>
		/// Matches ReadFunctionList_Response.Id; the two classes are told apart by their Request
		/// and Response attributes and base types.
		/// </summary>
		public const byte Id = 0x65;
		private Brimeto.Types.TU8 fInterface;
		public ReadFunctionList_Request(){
			fInterface = new Brimeto.Types.TU8( );
		}
		public ReadFunctionList_Request(Brimeto.Types.TU8 fInterface){
			this.fInterface = fInterface;
		}
		public Brimeto.Types.TU8 FInterface{
			get{ return fInterface; }
			set { fInterface = value; }
		}
		[DefaultValue( false )]
		public override Boolean IsInternal{
			get{
				return false; }
		}
		public override Byte Func_Id{
			get{
				return Id; }
		}
		public override String Func_Name{
			get{
				return "ReadFunctionList"; }
		}
		public override Byte Func_InterfaceId{
			get{
				return 50; }
		}
		/// <summary>
		/// Request and response both report 0x0002 as their timeout.
		/// </summary>
		public override Brimeto.Types.TU16 DefaultTimeOut{
			get{
				return 0x0002; }
		}
		/// <summary>
		/// The payload is only the interface byte; identity metadata such as Func_Id is not written
		/// by this method.
		/// </summary>
		public override void ToBinaryStream(BinaryWriter writer){
			try{
				fInterface.ToBinaryStream(writer);
			} catch( Exception ){
				throw;
			}
		}
		/// <summary>
		/// Reads back the single interface byte.
		/// </summary>
		public override void ParseBinaryStream(BinaryReader reader, int count){
			try{
				Brimeto.Types.Globals.UnPack<Brimeto.Types.TU8>( reader, out fInterface );
				Parsed = Brimeto.Types.ParsedStatus.Complete;
			} catch( Exception ){
				Parsed = Brimeto.Types.ParsedStatus.Failed;
				throw;
			}
		}
	}
}
namespace Brimeto.Sally.Mx35 {
	/// <summary>
	/// Answers ReadFunctionList with the interface byte followed by the registered functions.
	/// </summary>
	[Response()]
	internal class ReadFunctionList_Response : DeviceResponse<ReadFunctionList_Response>{
		public const byte Id = 0x65;
		private Brimeto.Types.TU8 fInterface;
		/// <summary>
		/// Stored as TArray&lt;FunctionInfo&gt;, which serializes itself, including however many
		/// entries it holds; a new instance starts with an empty array.
		/// </summary>
		private Brimeto.Types.TArray<FunctionInfo> regFunction;
		public ReadFunctionList_Response(){
			fInterface = new Brimeto.Types.TU8( );
			regFunction = new Brimeto.Types.TArray<FunctionInfo>( );
		}
		public ReadFunctionList_Response(Brimeto.Types.TU8 fInterface, Brimeto.Types.TArray<FunctionInfo> regFunction){
			this.fInterface = fInterface;
			this.regFunction = regFunction;
		}
		public Brimeto.Types.TU8 FInterface{
			get{ return fInterface; }
			set { fInterface = value; }
		}

		/// <summary>
		/// Exposes a plain array by casting through the conversions TArray&lt;FunctionInfo&gt;
		/// defines. Assigning this property replaces the whole field rather than editing it element
		/// by element.
		/// </summary>
		public FunctionInfo[] RegFunction{
			get{ return (FunctionInfo[])regFunction; }
			set { regFunction = (Brimeto.Types.TArray<FunctionInfo>)value; }
		}
		[DefaultValue( false )]
		public override Boolean IsInternal{
			get{
				return false; }
		}
		public override Byte Func_Id{
			get{
				return Id; }
		}
		public override String Func_Name{
			get{
				return "ReadFunctionList"; }
		}
		public override Byte Func_InterfaceId{
			get{
				return 50; }
		}
		public override Brimeto.Types.TU16 DefaultTimeOut{
			get{
				return 0x0002; }
		}
		/// <summary>
		/// Interface byte first, then the array.
		/// </summary>
		public override void ToBinaryStream(BinaryWriter writer){
			try{
				fInterface.ToBinaryStream(writer);
				regFunction.ToBinaryStream(writer);
			} catch( Exception ){
				throw;
			}
		}
		/// <summary>
		/// Reads in the same order: the byte, then the array.
		/// </summary>
		public override void ParseBinaryStream(BinaryReader reader, int count){
			try{
				Brimeto.Types.Globals.UnPack<Brimeto.Types.TU8>( reader, out fInterface );
				Brimeto.Types.Globals.UnPack<Brimeto.Types.TArray<FunctionInfo>>( reader, out regFunction );
				
				Parsed = Brimeto.Types.ParsedStatus.Complete;
			} catch( Exception ){
				Parsed = Brimeto.Types.ParsedStatus.Failed;
				throw;
			}
		}
	}
}
namespace Brimeto.Sally.Mx35 {
	/// <summary>
	/// Requests information on one firmware bank, chosen by a single byte.
	/// </summary>
	[Request()]
	internal class FirmwareBankInfo_Request : DeviceRequest<FirmwareBankInfo_Request>{
		public const byte Id = 0x18;
		private Brimeto.Types.TU8 bank;
		public FirmwareBankInfo_Request(){
			bank = new Brimeto.Types.TU8( );
		}
		public FirmwareBankInfo_Request(Brimeto.Types.TU8 bank){
			this.bank = bank;
		}
		public Brimeto.Types.TU8 Bank{
			get{ return bank; }
			set { bank = value; }
		}
		[DefaultValue( false )]
		public override Boolean IsInternal{
			get{
				return false; }
		}
		public override Byte Func_Id{
			get{
				return Id; }
		}
		public override String Func_Name{
			get{
				return "FirmwareBankInfo"; }
		}
		public override Byte Func_InterfaceId{
			get{
				return 50; }
		}
		/// <summary>
		/// Timeout 0x0000, the same value FirmwareBankInfo_Response reports.
		/// </summary>
		public override Brimeto.Types.TU16 DefaultTimeOut{
			get{
				return 0x0000; }
		}
		/// <summary>
		/// The only payload is the bank byte.
		/// </summary>
		public override void ToBinaryStream(BinaryWriter writer){
			try{
				bank.ToBinaryStream(writer);
			} catch( Exception ){
				throw;
			}
		}
		public override void ParseBinaryStream(BinaryReader reader, int count){
			try{
				Brimeto.Types.Globals.UnPack<Brimeto.Types.TU8>( reader, out bank );
				Parsed = Brimeto.Types.ParsedStatus.Complete;
			} catch( Exception ){
				Parsed = Brimeto.Types.ParsedStatus.Failed;
				throw;
			}
		}
	}
}
namespace Brimeto.Sally.Mx35 {
	/// <summary>
	/// Describes a firmware bank. Magic id, status and crc each appear as a raw 32-bit value paired
	/// with a description enum. These are followed by the load address, the image size and four
	/// reserved words.
	/// </summary>
	[Response()]
	internal class FirmwareBankInfo_Response : DeviceResponse<FirmwareBankInfo_Response>{
		public const byte Id = 0x18;
		private Brimeto.Types.TU32 magicId;
		/// <summary>
		/// Each description field sits directly after its raw value, both here and on the wire.
		/// </summary>
		private CIL.MagicIdDescription magicIdDescr;
		private Brimeto.Types.TU32 status;
		private CIL.StatusDescription statusDescr;
		private Brimeto.Types.TU32 crc;
		private CIL.CrcDescription crcDescr;
		private Brimeto.Types.TU32 loadAddress;
		private Brimeto.Types.TU32 imageSize;
		private Brimeto.Types.TU32 reserved0;
		private Brimeto.Types.TU32 reserved1;
		private Brimeto.Types.TU32 reserved2;
		private Brimeto.Types.TU32 reserved3;
		/// <summary>
		/// magicIdDescr starts explicitly as NotValid, while the status and crc descriptions start
		/// at default of their enum, which is the value 0.
		/// </summary>
		public FirmwareBankInfo_Response(){
			magicId = new Brimeto.Types.TU32( );
			magicIdDescr = CIL.MagicIdDescription.NotValid;
			status = new Brimeto.Types.TU32( );
			statusDescr = default( CIL.StatusDescription );
			crc = new Brimeto.Types.TU32( );
			crcDescr = default( CIL.CrcDescription );
			loadAddress = new Brimeto.Types.TU32( );
			imageSize = new Brimeto.Types.TU32( );
			reserved0 = new Brimeto.Types.TU32( );
			reserved1 = new Brimeto.Types.TU32( );
			reserved2 = new Brimeto.Types.TU32( );
			reserved3 = new Brimeto.Types.TU32( );
		}
		/// <summary>
		/// Twelve arguments, given in wire order.
		/// </summary>
		public FirmwareBankInfo_Response(Brimeto.Types.TU32 magicId, CIL.MagicIdDescription magicIdDescr, Brimeto.Types.TU32 status, CIL.StatusDescription statusDescr, Brimeto.Types.TU32 crc, CIL.CrcDescription crcDescr, Brimeto.Types.TU32 loadAddress, Brimeto.Types.TU32 imageSize, Brimeto.Types.TU32 reserved0, Brimeto.Types.TU32 reserved1, Brimeto.Types.TU32 reserved2, Brimeto.Types.TU32 reserved3){
			this.magicId = magicId;
			this.magicIdDescr = magicIdDescr;
			this.status = status;
			this.statusDescr = statusDescr;
			this.crc = crc;
			this.crcDescr = crcDescr;
			this.loadAddress = loadAddress;
			this.imageSize = imageSize;
			this.reserved0 = reserved0;
			this.reserved1 = reserved1;
			this.reserved2 = reserved2;
			this.reserved3 = reserved3;
		}
		public Brimeto.Types.TU32 MagicId{
			get{ return magicId; }
			set { magicId = value; }
		}

		public CIL.MagicIdDescription MagicIdDescr{
			get{ return magicIdDescr; }
			set { magicIdDescr = value; }
		}

		public Brimeto.Types.TU32 Status{
			get{ return status; }
			set { status = value; }
		}

		public CIL.StatusDescription StatusDescr{
			get{ return statusDescr; }
			set { statusDescr = value; }
		}

		public Brimeto.Types.TU32 Crc{
			get{ return crc; }
			set { crc = value; }
		}

		public CIL.CrcDescription CrcDescr{
			get{ return crcDescr; }
			set { crcDescr = value; }
		}

		public Brimeto.Types.TU32 LoadAddress{
			get{ return loadAddress; }
			set { loadAddress = value; }
		}

		public Brimeto.Types.TU32 ImageSize{
			get{ return imageSize; }
			set { imageSize = value; }
		}

		/// <summary>
		/// The reserved words are read and written back like the other fields, so they keep their
		/// place in the layout.
		/// </summary>
		public Brimeto.Types.TU32 Reserved0{
			get{ return reserved0; }
			set { reserved0 = value; }
		}

		public Brimeto.Types.TU32 Reserved1{
			get{ return reserved1; }
			set { reserved1 = value; }
		}

		public Brimeto.Types.TU32 Reserved2{
			get{ return reserved2; }
			set { reserved2 = value; }
		}

		public Brimeto.Types.TU32 Reserved3{
			get{ return reserved3; }
			set { reserved3 = value; }
		}
		[DefaultValue( false )]
		public override Boolean IsInternal{
			get{
				return false; }
		}
		public override Byte Func_Id{
			get{
				return Id; }
		}
		public override String Func_Name{
			get{
				return "FirmwareBankInfo"; }
		}
		public override Byte Func_InterfaceId{
			get{
				return 50; }
		}
		public override Brimeto.Types.TU16 DefaultTimeOut{
			get{
				return 0x0000; }
		}
		/// <summary>
		/// Alternates for the first three pairs, writing a raw TU32 and then its enum through
		/// WriteEnum, and finishes with six plain TU32 values. ParseBinaryStream mirrors this, so
		/// any change to a pair must be made in both methods.
		/// </summary>
		public override void ToBinaryStream(BinaryWriter writer){
			try{
				magicId.ToBinaryStream(writer);
				CalrivoSerializeRoot.WriteEnum<CIL.MagicIdDescription>( magicIdDescr, writer );
				status.ToBinaryStream(writer);
				CalrivoSerializeRoot.WriteEnum<CIL.StatusDescription>( statusDescr, writer );
				crc.ToBinaryStream(writer);
				CalrivoSerializeRoot.WriteEnum<CIL.CrcDescription>( crcDescr, writer );
				loadAddress.ToBinaryStream(writer);
				imageSize.ToBinaryStream(writer);
				reserved0.ToBinaryStream(writer);
				reserved1.ToBinaryStream(writer);
				reserved2.ToBinaryStream(writer);
				reserved3.ToBinaryStream(writer);
			} catch( Exception ){
				throw;
			}
		}
		/// <summary>
		/// Each ReadEnum result is cast back to its enum type; CalrivoSerializeRoot decides the
		/// enum encoding, and WriteEnum and ReadEnum must agree on it.
		/// </summary>
		public override void ParseBinaryStream(BinaryReader reader, int count){
			try{
				Brimeto.Types.Globals.UnPack<Brimeto.Types.TU32>( reader, out magicId );
				magicIdDescr = (CIL.MagicIdDescription)CalrivoSerializeRoot.ReadEnum<CIL.MagicIdDescription>( reader );
				Brimeto.Types.Globals.UnPack<Brimeto.Types.TU32>( reader, out status );
				statusDescr = (CIL.StatusDescription)CalrivoSerializeRoot.ReadEnum<CIL.StatusDescription>( reader );
				Brimeto.Types.Globals.UnPack<Brimeto.Types.TU32>( reader, out crc );
				crcDescr = (CIL.CrcDescription)CalrivoSerializeRoot.ReadEnum<CIL.CrcDescription>( reader );
				Brimeto.Types.Globals.UnPack<Brimeto.Types.TU32>( reader, out loadAddress );
				Brimeto.Types.Globals.UnPack<Brimeto.Types.TU32>( reader, out imageSize );
				Brimeto.Types.Globals.UnPack<Brimeto.Types.TU32>( reader, out reserved0 );
				Brimeto.Types.Globals.UnPack<Brimeto.Types.TU32>( reader, out reserved1 );
				Brimeto.Types.Globals.UnPack<Brimeto.Types.TU32>( reader, out reserved2 );
				Brimeto.Types.Globals.UnPack<Brimeto.Types.TU32>( reader, out reserved3 );
				
				// Complete only after all twelve fields have been read.
				Parsed = Brimeto.Types.ParsedStatus.Complete;
			} catch( Exception ){
				Parsed = Brimeto.Types.ParsedStatus.Failed;
				throw;
			}
		}
	}
}
namespace Brimeto.Sally.Mx35 {
	/// <summary>
	/// Asks for the link time; the request carries no payload fields.
	/// </summary>
	[Request()]
	internal class GetLinkTime_Request : DeviceRequest<GetLinkTime_Request>{
		public const byte Id = 0x2A;
		public GetLinkTime_Request(){
		}
		[DefaultValue( false )]
		public override Boolean IsInternal{
			get{
				return false; }
		}
		public override Byte Func_Id{
			get{
				return Id; }
		}
		public override String Func_Name{
			get{
				return "GetLinkTime"; }
		}
		public override Byte Func_InterfaceId{
			get{
				return 50; }
		}
		public override Brimeto.Types.TU16 DefaultTimeOut{
			get{
				return 0x0000; }
		}
		/// <summary>
		/// Empty body: the request is sent with no payload bytes.
		/// </summary>
		public override void ToBinaryStream(BinaryWriter writer){
		}
		/// <summary>
		/// With nothing to read, the reader is not touched and Parsed is set to Complete.
		/// </summary>
		public override void ParseBinaryStream(BinaryReader reader, int count){
			try{
				Parsed = Brimeto.Types.ParsedStatus.Complete;
			} catch( Exception ){
				Parsed = Brimeto.Types.ParsedStatus.Failed;
				throw;
			}
		}
	}
}
namespace Brimeto.Sally.Mx35 {
	/// <summary>
	/// Returns the link time as a single string; nothing here parses it into a date.
	/// </summary>
	[Response()]
	internal class GetLinkTime_Response : DeviceResponse<GetLinkTime_Response>{
		public const byte Id = 0x2A;
		private Brimeto.Types.TStringA linkDataTime;
		public GetLinkTime_Response(){
			linkDataTime = new Brimeto.Types.TStringA( );
		}
		public GetLinkTime_Response(Brimeto.Types.TStringA linkDataTime){
			this.linkDataTime = linkDataTime;
		}
		public Brimeto.Types.TStringA LinkDataTime{
			get{ return linkDataTime; }
			set { linkDataTime = value; }
		}
		[DefaultValue( false )]
		public override Boolean IsInternal{
			get{
				return false; }
		}
		public override Byte Func_Id{
			get{
				return Id; }
		}
		public override String Func_Name{
			get{
				return "GetLinkTime"; }
		}
		public override Byte Func_InterfaceId{
			get{
				return 50; }
		}
		public override Brimeto.Types.TU16 DefaultTimeOut{
			get{
				return 0x0000; }
		}
		/// <summary>
		/// The single string is the whole payload.
		/// </summary>
		public override void ToBinaryStream(BinaryWriter writer){
			try{
				linkDataTime.ToBinaryStream(writer);
			} catch( Exception ){
				throw;
			}
		}
		/// <summary>
		/// Reads that one string; any interpretation of its text is left to callers.
		/// </summary>
		public override void ParseBinaryStream(BinaryReader reader, int count){
			try{
				Brimeto.Types.Globals.UnPack<Brimeto.Types.TStringA>( reader, out linkDataTime );
				
				Parsed = Brimeto.Types.ParsedStatus.Complete;
			} catch( Exception ){
				Parsed = Brimeto.Types.ParsedStatus.Failed;
				throw;
			}
		}
	}
}
