/*
 * Registers the SX-series sensor driver with the driver framework and answers the framework's
 * questions about it: which connection types and disconnect modes it offers, which connection
 * parameters each connection type needs, and what its name and metadata are. It also creates
 * sensors. Instrument replies are turned into exceptions in two stages: DriverBase gets the first
 * chance to map the status, and the driver's own mapping then handles the rest. That mapping
 * splits hardware and function errors into descriptive SensorExceptions by their error code.
 */
using System;
using System.Collections.Generic;
using Brimeto.Core.XnpProtocol;
using Brimeto.Ssi.Connection;
using Brimeto.Ssi.DriverCommon.Core;
using Brimeto.Ssi.DriverCommon.Interfaces;
using Brimeto.Ssi.Driver.XNPCommon;
using Brimeto.Ssi.Driver.XNPCommon.Communication;
using Brimeto.Ssi.Driver.XNPCommon.Implementation;
using Brimeto.Sally.SallyInstrument;
using Brimeto.Ssi.Service;
using Brimeto.Types;

namespace Brimeto.Ssi.Driver.SXSeries
{
    /// <summary>
    /// The attribute ties the driver class to DriverMetadata, which CreateDriverInformation also
    /// returns, so both report the same identity.
    /// </summary>
    [SensorDriver(typeof(DriverMetadata))]
    internal class SXSeriesDriver : DriverBase
    {
        /// <exception cref="FeatureNotLicensedException">License doesn't license any feature supported by this driver.</exception>
        private SXSeriesDriver(IApplicationLicense license)
            : base(license)
        {
        }

        /// <summary>
        /// Lists four transport kinds; ListAllConnectionParameterTypes has a branch for each of
        /// them and throws for any other.
        /// </summary>
        public override IEnumerable<ConnectionType> ListAllConnectionTypes()
        {
            yield return ConnectionType.Wifi;
            yield return ConnectionType.Ethernet;
            yield return ConnectionType.HaLow;
            yield return ConnectionType.BrimetoAccessory;
        }

        /// <summary>
        /// Yields the five disconnect modes lazily, in the same fixed order on each enumeration.
        /// </summary>
        public override IEnumerable<DisconnectMode> ListAllDisconnectModes()
        {
            yield return DisconnectMode.KeepNothing;
            yield return DisconnectMode.KeepPower;
            yield return DisconnectMode.KeepPowerAndCom;
            yield return DisconnectMode.ForceImmediately;
            yield return DisconnectMode.Restart;
        }

        public override string Name()
        {
            return "SXSeries";
        }

        /// <summary>
        /// The parameters Connect reads: network connections take the IP settings, the accessory
        /// (radio) connection takes the serial port and the radio channel and network id; both
        /// take PIN, PUK and diagnostic settings.
        /// </summary>
        public override IEnumerable<ConnectionParameterType> ListAllConnectionParameterTypes(ConnectionType connectionType)
        {
            // Because this is an iterator, the NotSupportedException for an unknown connection
            // type is raised when the result is first enumerated, not when the method is called.
            switch (connectionType)
            {
                case ConnectionType.Wifi:
                case ConnectionType.Ethernet:
                case ConnectionType.HaLow:
                    yield return ConnectionParameterType.Ip;
                    yield return ConnectionParameterType.Pin;
                    yield return ConnectionParameterType.Puk;
                    yield return ConnectionParameterType.DiagnosticSettings;
                    break;
                case ConnectionType.BrimetoAccessory:
                    yield return ConnectionParameterType.Serial;
                    yield return ConnectionParameterType.RadioCommon;
                    yield return ConnectionParameterType.Pin;
                    yield return ConnectionParameterType.Puk;
                    yield return ConnectionParameterType.DiagnosticSettings;
                    break;
                default:
                    throw new NotSupportedException("Unsupported connection type.");
            }
        }

        /// <summary>
        /// Returns a fresh DriverMetadata on each call; it holds no state, so the instances are
        /// interchangeable.
        /// </summary>
        protected override IDriverInformation CreateDriverInformation()
        {
            return new DriverMetadata();
        }

        /// <summary>
        /// Each call builds a new SXSeriesSensor bound to this driver instance.
        /// </summary>
        protected override ISensor CreateSensorInternal()
        {
            return new SXSeriesSensor(this);
        }

        /// <summary>
        /// Receives the request status, the instrument's error details (possibly null) and the root
        /// causes; the root causes are only forwarded to the base mapping.
        /// </summary>
        protected override SsiException InternalMapToException(RequestStatus status, GenericError genericError, List<string> rootCauses)
        {
            // An exception produced by the base class wins; the driver-specific mapping below runs
            // only when the base returns null.
            SsiException ex = base.InternalMapToException(status, genericError, rootCauses);
            if (ex != null)
            {
                return ex;
            }

            // A missing error is replaced with a default GenericError, so the ErrorString and
            // ErrorCode reads below need no null checks.
            if (genericError == null)
            {
                genericError = new GenericError();
            }

            TStringA msg = genericError.ErrorString;

            switch (status)
            {
                // Reaching this point with OK still yields an exception, and its message marks the
                // status as unexpected.
                case RequestStatus.OK:
                    return new SsiException("Unexpected Exception, RequestStatus = OK " + msg, (int)genericError.ErrorCode);
                case RequestStatus.HardwareError:
                    return MapHardwareError(genericError);
                case RequestStatus.FunctionError:
                    return MapFunctionError(genericError);
                default:
                    // Other statuses use the instrument's own text and numeric code unchanged.
                    return new SsiException(genericError.ErrorString, (int)genericError.ErrorCode);
            }
        }

        /// <summary>
        /// Handles RequestStatus.HardwareError by naming the failing hardware part in the message.
        /// </summary>
        private static SsiException MapHardwareError(GenericError genericError)
        {
            TStringA msg = genericError.ErrorString;

            // Only the low 8 bits of ErrorCode select the case, so a code of 0x0103 is matched as
            // 0x03. The full value survives only in the default branch.
            switch ((HwErrorCode)(byte)genericError.ErrorCode)
            {
                case HwErrorCode.Failed:
                    // Each known hardware code gives a SensorException whose message is the fixed
                    // text followed directly by the instrument text, with no separator; these
                    // exceptions carry no numeric code.
                    return new SensorException("General failure of a Hardware part." + msg);
                case HwErrorCode.Flash:
                    return new SensorException("An error in flash, as an example the checksum is corrupt." + msg);
                case HwErrorCode.Ram:
                    return new SensorException("An error in ram, as an example a RAM test failed." + msg);
                case HwErrorCode.I2c:
                    return new SensorException("Failed reading I2C." + msg);
                case HwErrorCode.Smsb:
                    return new SensorException("An error in Smsb." + msg);
                case HwErrorCode.SmsbLightIntensityLow:
                    return new SensorException("Smsb Light Intensity Low." + msg);
                case HwErrorCode.NoFrame:
                    return new SensorException("Framecapture in cam driver failed." + msg);
                case HwErrorCode.File:
                    return new SensorException("Problem with file-system." + msg);
                case HwErrorCode.OneWire:
                    return new SensorException("Missing one-wire board." + msg);
                // None and any unlisted value fall back to a generic SsiException that keeps the
                // full numeric code.
                case HwErrorCode.None:
                default:
                    return new SsiException("Hardware error " + msg, (int)genericError.ErrorCode);
            }
        }

        /// <summary>
        /// Handles RequestStatus.FunctionError, whose messages cover angle and positioning, EDM,
        /// controller communication over SPI, temperature and auto-collimation calibration
        /// failures.
        /// </summary>
        private static SsiException MapFunctionError(GenericError genericError)
        {
            TStringA msg = genericError.ErrorString;

            // Uses the same low-byte selection as MapHardwareError, but against the function error
            // codes.
            switch ((FunctionErrorCode)(byte)genericError.ErrorCode)
            {
                case FunctionErrorCode.LostAngle:
                    return new SensorException("The absolut angle position is lost." + msg);
                case FunctionErrorCode.NoConnection:
                    return new SensorException("No connection with another firmware-module" + msg);
                case FunctionErrorCode.TimeSync:
                    return new SensorException("Error when doing time-sync" + msg);
                case FunctionErrorCode.Fpga:
                    return new SensorException("Fpga-error." + msg);
                case FunctionErrorCode.NotCalibrated:
                    return new SensorException("Calibration needs to run the function." + msg);
                case FunctionErrorCode.StaticControlTimeout:
                    return new SensorException("Timeout waiting for static control events from deflection" + msg);
                case FunctionErrorCode.FrictionMode:
                    return new SensorException("Servo in friction mode." + msg);
                case FunctionErrorCode.InvalidDistance:
                    return new SensorException("Invalid slope distance" + msg);
                case FunctionErrorCode.EdmSrxPll:
                    return new SensorException("Problem locking PLL on SRX board." + msg);
                case FunctionErrorCode.EndStop:
                    return new SensorException("Servo on vertical end stop." + msg);
                case FunctionErrorCode.TiltNotOk:
                    return new SensorException("Tilt isn't in state Ok." + msg);
                case FunctionErrorCode.TrackingTimeout:
                    return new SensorException(" Timeout waiting for tracking events." + msg);
                case FunctionErrorCode.PositioningTimeout:
                    return new SensorException("Timeout wailting fot positioning complete." + msg);
                case FunctionErrorCode.CorruptVariableArea:
                    return new SensorException("Variable area is corrupt and unsuable." + msg);
                case FunctionErrorCode.GwSpiTransferCrc:
                    return new SensorException("Check sum error in SPI communication with GWI Controller." + msg);
                case FunctionErrorCode.GwSpiTransferPack:
                    return new SensorException("EDM flag mismatch in package count via SPI to GWI controller." + msg);
                case FunctionErrorCode.GwSpiTransferError:
                    return new SensorException("GWI Controller flag transfer problem via SPI to EDM." + msg);
                case FunctionErrorCode.GwPositionSlipped:
                    return new SensorException("GWI Contoller flag GW sliped at least one step." + msg);
                case FunctionErrorCode.GwAppMissing:
                    return new SensorException("GWI Controller is missing valid application." + msg);
                case FunctionErrorCode.EdmMissingRefPulse:
                    return new SensorException("EDM is missing valid reference pulse." + msg);
                case FunctionErrorCode.EdmMissedPrf:
                    return new SensorException("EDM lost PRF singal from Dafne@SRX to sender." + msg);
                case FunctionErrorCode.EdmLaserSafetyAlarm:
                    return new SensorException("Laser Safety alarm from EDM." + msg);
                case FunctionErrorCode.DafneError:
                    return new SensorException("Dafne FPGA@SRX is flagging error via interrupt to EDM FW." + msg);
                case FunctionErrorCode.EdmApd:
                    return new SensorException("RFE  board is flagging broken APD." + msg);
                case FunctionErrorCode.HeatWarning:
                    return new SensorException("A sensor is warning for temperature high, not critical." + msg);
                case FunctionErrorCode.HeatOverLimit:
                    return new SensorException("A temperature sensor is flagging over heat and critical." + msg);
                case FunctionErrorCode.EdmSenderCoeffs:
                    return new SensorException("EDM is missing valid coefficients for pump plasers and can not switch them on." + msg);
                case FunctionErrorCode.EdmSenderSlTmo:
                    return new SensorException("Edm sender has a time out withing for seed laser to reach temperature." + msg);
                case FunctionErrorCode.EdmFatBoard:
                    return new SensorException("Edm FW has problem interpret signals on FAT board." + msg);
                case FunctionErrorCode.SensorRead:
                    return new SensorException("A sensor value was not  realistics or not possible to read." + msg);
                case FunctionErrorCode.EdmRfeBoard:
                    return new SensorException("Edm FW has problem interpret signals on RFE board." + msg);
                case FunctionErrorCode.DafneRead:
                    return new SensorException("EDM FW. Problem reading data from Dafne FPGA on SRX board." + msg);
                // These auto-collimation cases report template-matching failures during that
                // calibration.
                case FunctionErrorCode.AutoCollimationCalibration_TargetIsUnstableAndTooManyOutliers:
                    return new SensorException("Target is unstable and too many outliers." + msg);
                case FunctionErrorCode.AutoCollimationCalibration_ChosenTemplateFrameIsBeyondTargetFrame:
                    return new SensorException("The chosen frame is larger than target frame." + msg);
                case FunctionErrorCode.AutoCollimationCalibration_ExtendedMatchingFrameGoBeyondTargetFrame:
                    return new SensorException("The template matching extended frame is larger than the target frame." + msg);
                case FunctionErrorCode.AutoCollimationCalibration_MatchingResultFailedOnThreshold:
                    return new SensorException("The template matching result value fails to reach the threshold. This means a bad matching." + msg);
                case FunctionErrorCode.AutoCollimationCalibration_NoGoodMatchingOnExtendedMatchingFrame:
                    return new SensorException("Best matching ended up in the edge of the extended frame. This normally means a bad matching." + msg);
                // None and unknown codes keep the full numeric error code in a generic
                // SsiException.
                case FunctionErrorCode.None:
                default:
                    return new SsiException("Function error " + msg, (int)genericError.ErrorCode);
            }
        }
    }
}
