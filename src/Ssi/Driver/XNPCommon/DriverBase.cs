/*
 * Turns the status and error data that XNP requests report into SSI exception types for the
 * drivers built on this base. The public MapToException overloads put a caller message in front of
 * the device's error text and then pass it to InternalMapToException. That method picks an
 * exception by request status. For timeout, protocol, runtime, critical, client-software and
 * capability statuses it hands off to a private mapper that switches on the low byte of the error
 * code. A separate overload maps the XNP client library's own call results, every one of them to a
 * connection exception.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using Brimeto.Core.Error;
using Brimeto.Core.XnpProtocol;
using Brimeto.Ssi.Connection;
using Brimeto.Ssi.DriverCommon;
using Brimeto.Ssi.Interfaces;
using Brimeto.Types;
using Brimeto.Xnp.XnpClient.Interop;

namespace Brimeto.Ssi.Driver.XNPCommon
{
  /// <summary>
  /// Derives from the base class of the same name in DriverCommon; the namespace prefix tells the
  /// two apart.
  /// </summary>
  internal abstract class DriverBase : DriverCommon.DriverBase
  {
    protected DriverBase(IApplicationLicense license) : base(license) { }

    /// <summary>
    /// These four abstract members let each concrete driver describe its own connection types,
    /// parameters, disconnect modes and name; none of the code here calls them.
    /// </summary>
    public abstract IEnumerable<ConnectionParameterType> ListAllConnectionParameterTypes(ConnectionType connectionType);

    public abstract IEnumerable<ConnectionType> ListAllConnectionTypes();

    public abstract IEnumerable<DisconnectMode> ListAllDisconnectModes();

    public abstract string Name();

    /// <summary>
    /// ErrorString is rewritten on the passed GenericError object itself, so a caller that reuses
    /// that object sees the prefixed text. On null input a fresh GenericError is used instead.
    /// Example: message "Connect" and ErrorString "no reply" give "Connect(no reply) ", with a
    /// trailing space.
    /// </summary>
    public SsiException MapToException(RequestStatus status, GenericError genericError, string message, List<string> rootCauses)
    {

      genericError = genericError ?? new GenericError();

      genericError.ErrorString = String.Format("{0}({1}) ", message, genericError.ErrorString);
      return InternalMapToException(status, genericError, rootCauses);
    }

    /// <summary>
    /// Passes an empty message, so the text becomes only the error string in parentheses, e.g. "(no
    /// reply) ".
    /// </summary>
    public SsiException MapToException(RequestStatus status, GenericError genericError, List<string> rootCauses)
    {
      return MapToException(status, genericError, "", rootCauses);
    }

    /// <summary>
    /// Virtual so a driver can replace the mapping. It returns null for any status that is not
    /// listed, so callers must handle a null result. The null guard matters when this method is
    /// reached without going through MapToException.
    /// </summary>
    protected virtual SsiException InternalMapToException(RequestStatus status, GenericError genericError, List<string> rootCauses)
    {

      genericError = genericError ?? new GenericError();

      // The full error code is kept here, as in the other mapping paths.
      var errorCode = genericError.ErrorCode;
      TStringA stringA = genericError.ErrorString;

      switch (status)
      {
        case RequestStatus.Ok:
          // An Ok status that reaches this point still becomes an exception, with the full error
          // code attached. The Failed, permanent-hardware, link-down and XNP-client cases below
          // carry the text but not the code.
          return new SsiException("Unexpected Exception, RequestStatus = OK " + stringA, errorCode);
        case RequestStatus.Failed:
          return new SsiException("Operation failed " + stringA);
        case RequestStatus.Busy:
          // Busy drops both the error text and the code.
          return new SensorBusyException();
        case RequestStatus.Aborted:
          return new OperationCanceledException("Operation has been canceled" + stringA);
        case RequestStatus.Timeout:
          return MapTimeoutError(genericError);
        case RequestStatus.ProtocolError:
          return MapProtocolError(genericError);
        case RequestStatus.RuntimeError:
          return MapRuntimeError(genericError);
        case RequestStatus.PermanentHardwareError:
          return new SsiException("Permanent Hardware Error " + stringA);
        case RequestStatus.CriticialExepctionError:
          return MapCriticalExceptionError(genericError);
        case RequestStatus.ClientSoftwareError:
          return MapClientSoftwareError(genericError);
        case RequestStatus.CapabilityError:
          return MapCapabilityExceptionError(genericError, rootCauses);
        case RequestStatus.LinkDown:
          return new SsiException("Link Down " + stringA);
        case RequestStatus.XnpClientError:
          return new SsiException("Error in XNP-Client " + stringA);
        default:
          return null;
      }
    }

    /// <summary>
    /// The cast through byte means only the low eight bits of ErrorCode pick the case, e.g. 0x0103
    /// and 0x0003 select the same TimeoutCode. Values that are not listed get the generic timeout
    /// message, and none of these exceptions carry the numeric code.
    /// </summary>
    private static SsiException MapTimeoutError(GenericError genericError)
    {
      var errorCode = (TimeoutCode)(byte)genericError.ErrorCode;
      TStringA stringA = genericError.ErrorString;
      switch (errorCode)
      {
        case TimeoutCode.CaptureImage:
          return new OperationTimeoutException("Timeout when capturing image. " + stringA);
        case TimeoutCode.PositioningAccuracyNotReached:
          return new OperationTimeoutException("Positioning accuracy not reached. Ensure that you have a stable instrument setup. " + stringA);
        case TimeoutCode.PositioningComplete:
          return new OperationTimeoutException("Timeout when waiting for Pcs to complete positioning. " + stringA);
        case TimeoutCode.StabilizeTilt:
          return new OperationTimeoutException("Timeout when waiting for tilt sensor to stabilize. " + stringA);
        default:
          return new OperationTimeoutException("Operation timed out. " + stringA);
      }
    }

    /// <summary>
    /// Uses the same low-byte selection as the timeout mapper. Most cases here also pass the full
    /// ErrorCode to the exception; the timeout, not-supported, access-denied, in-use and
    /// authorization cases do not.
    /// </summary>
    private static SsiException MapProtocolError(GenericError genericError)
    {
      var errorCode = (ProtocolErrorCode)(byte)genericError.ErrorCode;
      TStringA stringA = genericError.ErrorString;
      switch (errorCode)
      {
        case ProtocolErrorCode.Timeout:
          return new OperationTimeoutException("Operation timed out." + stringA);
        case ProtocolErrorCode.FunctionNotSupported:
          return new OperationNotSupportedException("Requested operation is not supported." + stringA);
        case ProtocolErrorCode.UnknownFunction:
          return new OperationNotSupportedException("Requested operation is not compatible with the current firmware." + stringA);
        case ProtocolErrorCode.SessionAlreadyCreated:
          // This case and the two authorization cases below leave out the device's error text.
          return new InstrumentInUseException("Instrument already in use.");
        case ProtocolErrorCode.InvalidPukCode:
          // The two authorization results differ only in the flag arguments passed to
          // AuthorizationException, and both use code 0.
          return new AuthorizationException("Access denied", 0, false, false, true, true);
        case ProtocolErrorCode.InstrumentPinPukLocked:
          return new AuthorizationException("Access denied", 0, true, false, true, false);
        case ProtocolErrorCode.Failed:
          return new ConnectionException("Failed to communicate." + stringA, genericError.ErrorCode);
        case ProtocolErrorCode.Checksum:
          return new SsiException("Checksum error in received data." + stringA, genericError.ErrorCode);
        case ProtocolErrorCode.AccessDenied:
          return new OperationNotSupportedException("Client has not the correct access-level for this request." + stringA);
        case ProtocolErrorCode.UnknownInterface:
          return new SsiException("Interface not implemented in device" + stringA, genericError.ErrorCode);
        case ProtocolErrorCode.ParameterNotSupported:
          return new SsiException("A parameter is not supported in this instrument type/configuration" + stringA, genericError.ErrorCode);
        case ProtocolErrorCode.ParameterOutOfRange:
          return new SsiException("A parameter is out of range" + stringA, genericError.ErrorCode);
        case ProtocolErrorCode.InvalidParameterCombination:
          return new SsiException("A combination of parameters is not valid" + stringA, genericError.ErrorCode);
        case ProtocolErrorCode.UnknownMessageType:
          return new SsiException("Message type not implemented in device" + stringA, genericError.ErrorCode);
        case ProtocolErrorCode.InvalidDataOffset:
          return new SsiException("Specified offset is not of valid size" + stringA, genericError.ErrorCode);
        case ProtocolErrorCode.StateNotSupported:
          return new SsiException("Specified state is not supported by the state machine" + stringA, genericError.ErrorCode);
        case ProtocolErrorCode.IllegalStateChange:
          return new SsiException("Change from the current state to the specified state not allowed" + stringA, genericError.ErrorCode);
        case ProtocolErrorCode.UpdatingInstrumentLocked:
          return new SsiException(" While the instrument is in update state other clients are limited in their allowed actions. The client who sent the request to enter state update owns the instrument until state is changed or client disconnects." + stringA, genericError.ErrorCode);
        case ProtocolErrorCode.SessionDoesNotExist:
          return new SsiException("Trying to resume or join a session that is not currently active." + stringA, genericError.ErrorCode);
        case ProtocolErrorCode.InstrumentAccessLocked:
          return new SsiException("Request requires valid unlock first." + stringA, genericError.ErrorCode);
        case ProtocolErrorCode.InvalidUnlockKey:
          return new SsiException("Key does not match access level." + stringA, genericError.ErrorCode);
        case ProtocolErrorCode.LowestAllowedFwVersionFailure:
          return new SsiException("Operating on LowestAllowedFwVersion generated a error" + stringA, genericError.ErrorCode);
        case ProtocolErrorCode.LowestAllowedFwVersionTagIsEmpty:
          return new SsiException("Operation is trying to set a value with an empty Tag" + stringA, genericError.ErrorCode);
        case ProtocolErrorCode.LowestAllowedFwVersionLowerThanCurrent:
          return new SsiException(
            "The LowestAllowedFwVersion value can not be set to a lower value than the current value." + stringA, genericError.ErrorCode);
        case ProtocolErrorCode.LowestAllowedFwVersionTagNotAllowed:
          return new SsiException("Operation is trying to set a value with invalid Tag" + stringA, genericError.ErrorCode);

        // None is handled like any unlisted code: a generic protocol message with the full code.
        case ProtocolErrorCode.None:
        default:
          return new SsiException("Protocol error " + stringA, genericError.ErrorCode);
      }
    }

    /// <summary>
    /// Maps a result code from the XNP client library rather than a device status. Unlike
    /// InternalMapToException it never returns null: Ok and any unlisted value still yield a
    /// generic ConnectionException. No error text or code is attached.
    /// </summary>
    internal SsiException MapToException(XnpClientResult result)
    {
      switch (result)
      {
        case XnpClientResult.NotConnected:
          return new ConnectionException("Not Connected");
        case XnpClientResult.Error:
          return new ConnectionException("Error");
        case XnpClientResult.InvalidPointer:
          return new ConnectionException("Invalid Pointer");
        case XnpClientResult.InvalidLink:
          return new ConnectionException("Invalid Link");
        case XnpClientResult.InvalidParameter:
          return new ConnectionException("Invalid parameter");
        case XnpClientResult.Exception:
          return new ConnectionException("Exception");
        case XnpClientResult.WrongAddress:
          return new ConnectionException("Wrong Address");
        case XnpClientResult.AllocationError:
          return new ConnectionException("Allocation Error");
        case XnpClientResult.Ok:
          return new ConnectionException("Xnp Client Error ");//shouldn't happen
        default:
          return new ConnectionException("Xnp Client Error ");//shouldn't happen
      }
    }

    /// <summary>
    /// This mapper, and the runtime and critical ones below, build a plain SsiException whose
    /// message is the category prefix plus the device text. The specific sub-code does not change
    /// the message, but the full ErrorCode is kept on the exception.
    /// </summary>
    private static SsiException MapClientSoftwareError(GenericError genericError)
    {
      var errorCode = (ClientSwErrorCode)(byte)genericError.ErrorCode;
      TStringA stringA = genericError.ErrorString;
      return new SsiException("Client software error " + stringA, genericError.ErrorCode);
    }

    private static SsiException MapRuntimeError(GenericError genericError)
    {
      var errorCode = (RuntimeErrorCode)(byte)genericError.ErrorCode;
      TStringA stringA = genericError.ErrorString;
      return new SsiException("Runtime error " + stringA, genericError.ErrorCode);
    }

    private static SsiException MapCriticalExceptionError(GenericError genericError)
    {
      var errorCode = (CriticalExceptionErrorCode)(byte)genericError.ErrorCode;
      TStringA stringA = genericError.ErrorString;
      return new SsiException("Critical exception " + stringA, genericError.ErrorCode);
    }

    /// <summary>
    /// Unlike the other mappers, this one folds extra root-cause strings into the message; a null
    /// or empty list adds nothing. Example: error text "Connect(x) " with causes ["a", "b"] becomes
    /// "Capability Error Connect(x) RootCauses: a, b".
    /// </summary>
    private static SsiException MapCapabilityExceptionError(GenericError genericError, List<string> rootCauses)
    {
      TStringA stringA = genericError.ErrorString;
      if (rootCauses != null && rootCauses.Count > 0)
      {
        stringA = stringA + "RootCauses: ";
        stringA = stringA + string.Join(", ", rootCauses.ToArray());
      }
      var errorCode = (CapabilityErrorCode)(byte)genericError.ErrorCode;
      return new SsiException("Capability Error " + stringA, genericError.ErrorCode);
    }
  }
}
