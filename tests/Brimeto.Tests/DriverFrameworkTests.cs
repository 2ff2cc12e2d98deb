/*
 * Tests three parts of the driver framework without a connection: refusal at construction when the
 * licence does not cover the driver, the mapping of request statuses and error codes to typed
 * exceptions, and CalibrationRunner's step sequence. Driver instances come from
 * DriverHarness.DriverType, either constructed through reflection with a licence argument or
 * created with GetUninitializedObject, which runs no constructor. The calibration test wires three
 * steps into a runner whose callback sees every state change and confirms the manual and result
 * steps when they wait.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using Brimeto.Core.Error;
using Brimeto.Core.XnpProtocol;
using Brimeto.Sally.SallyInstrument;
using Brimeto.Ssi;
using Brimeto.Ssi.Connection;
using Brimeto.Ssi.DriverCommon.Interfaces.Calibration;
using Brimeto.Ssi.Interfaces.Calibration;
using Xunit;
using DriverBase = Brimeto.Ssi.Driver.XNPCommon.DriverBase;

namespace Brimeto.Tests
{
    /// <summary>
    /// The driver framework: the licence check, the error mapping and the calibration runner.
    /// </summary>
    public class DriverFrameworkTests
    {
        /// <summary>
        /// A licence that licenses another product's feature only.
        /// </summary>
        private sealed class OtherProductLicense : IApplicationLicense
        {
            /// <summary>
            /// Only the name "OtherProduct" is licensed, so any other feature name the driver asks
            /// about is refused.
            /// </summary>
            public bool IsFeatureLicensed(string featureName)
            {
                return featureName == "OtherProduct";
            }
        }

        [Fact]
        public void LicenceThatDoesNotLicenseTheDriverIsRefused()
        {
            // Activator reaches the constructor that takes a licence, non-public ones included;
            // reflection wraps any exception the constructor throws in TargetInvocationException,
            // which is why the inner exception is checked.
            var e = Assert.Throws<TargetInvocationException>(() => Activator.CreateInstance(DriverHarness.DriverType,
                BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public, null, new object[] { new OtherProductLicense() }, null));
            Assert.IsType<FeatureNotLicensedException>(e.InnerException);
        }

        [Fact]
        public void ErrorsMapToTypedExceptions()
        {
            // GetUninitializedObject runs no constructor, so no licence is checked, and
            // MapToException must work on such a bare instance.
            var driver = (DriverBase)RuntimeHelpers.GetUninitializedObject(DriverHarness.DriverType);
            // A single causes list is shared across all the calls, and its contents are not
            // inspected.
            var causes = new List<string>();
            Assert.IsType<OperationTimeoutException>(driver.MapToException(RequestStatus.Timeout, new GenericError((byte)TimeoutCode.PositioningComplete, "x"), causes));
            Assert.IsType<OperationNotSupportedException>(driver.MapToException(RequestStatus.ProtocolError, new GenericError((byte)ProtocolErrorCode.UnknownFunction, "x"), causes));
            Assert.IsType<InstrumentInUseException>(driver.MapToException(RequestStatus.ProtocolError, new GenericError((byte)ProtocolErrorCode.SessionAlreadyCreated, "x"), causes));
            // Busy maps to SensorBusyException even with no error object at all.
            Assert.IsType<SensorBusyException>(driver.MapToException(RequestStatus.Busy, null, causes));
            // Hardware and function errors both become a plain SensorException, told apart only by
            // their message text.
            var hardware = driver.MapToException(RequestStatus.HardwareError, new GenericError((byte)HwErrorCode.Flash, "x"), causes);
            Assert.IsType<SensorException>(hardware);
            Assert.Contains("flash", hardware.Message);
            var function = driver.MapToException(RequestStatus.FunctionError, new GenericError((byte)FunctionErrorCode.NotCalibrated, "x"), causes);
            Assert.IsType<SensorException>(function);
            Assert.Contains("Calibration", function.Message);
        }

        [Fact]
        public void RunnerRunsItsStepsInOrderWithTheParameters()
        {
            // seen records step actions in order, and changes records every state the callback
            // reports.
            var seen = new List<string>();
            var changes = new List<CalibrationState>();
            // The measure action records how many parameters it receives; RunSteps passes one,
            // hence "measure 1".
            var measure = new CalibrationStepAutomatic(AutomaticAction.Measure, parameters => seen.Add("measure " + parameters.Count()));
            var aim = new CalibrationStepManual(ManualAction.Aim);
            var result = new CalibrationStepResult(parameters => new ICalibrationResult[] { new CalibrationResultCollimationError(0.001, 0.002) });
            // The callback confirms the aim step when it waits for the user and the result step
            // when it is ready to save.
            var runner = new CalibrationRunner(step =>
            {
                changes.Add(step.State);
                if (step == aim && step.State == CalibrationState.WaitingForUser)
                {
                    seen.Add("aim");
                    aim.Confirm();
                }
                if (step == result && step.State == CalibrationState.ReadyToSave)
                {
                    result.Confirm();
                }
            }, measure, aim, result);

            // The runner runs with a single ignore-warning parameter, which the automatic step
            // receives.
            var state = runner.RunSteps(new CalibrationParameterIgnoreWarning(true));

            // RunSteps ends on ReadyToSave, the state in which the result step was confirmed, and
            // the measure step has completed.
            Assert.Equal(CalibrationState.ReadyToSave, state);
            Assert.Equal(new[] { "measure 1", "aim" }, seen);
            Assert.Equal(CalibrationState.Completed, measure.State);
            // The result step's function produced its single collimation result.
            Assert.Single(result.Results);
            Assert.Contains(CalibrationState.Running, changes);
        }
    }
}
