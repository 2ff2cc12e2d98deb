/*
 * Sets up the SX-series sensor. The constructor opens an XNP connection bound to this assembly and
 * creates the instrument wrapper. DoConnect registers the instrument manager and cameras, reads
 * parameters and data, checks the factory configuration and then fills the interface list
 * according to what the instrument supports. Two flags record which registrations succeeded, so a
 * failed connect, which calls DoDisconnect in Safe mode, undoes only those. After a dropped link
 * the states are reread from the instrument with a limited number of retries.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using Brimeto.Sally;
using Brimeto.Sally.SensorCall;
using Brimeto.Ssi.Driver.XNPCommon;
using Brimeto.Ssi.Driver.XNPCommon.Implementation;
using Brimeto.Ssi.DriverCommon;
using Brimeto.Ssi.DriverCommon.Core.Windows;
using Brimeto.Ssi.Interfaces;
using Brimeto.Ssi.Interfaces.Scanner;
using Brimeto.Ssi.Interfaces.TotalStation.Targets;
using Brimeto.Ssi.Interfaces.Vision;
using Brimeto.Ssi.Interfaces.Vision.Camera;

namespace Brimeto.Ssi.Driver.SXSeries
{
    internal class SXSeriesSensor : SensorBase<SXSeriesInstrument, Sally.SallyInstrument.CapabilityId>
    {
        /// <summary>
        /// Set only after the matching Register call returns; DoDisconnect reads them to decide
        /// what to release. One camera flag covers both cameras.
        /// </summary>
        private bool _cameraAvailable;
        private bool _instrumentManagerAvailable;

        public CameraInformation RunningVideoId { get; set; }

        public SXSeriesSensor(XNPCommon.DriverBase driver) : base(driver)
        {
            // InitXnpConnection needs the connection created first, and the instrument is built
            // afterwards with this sensor.
            XnpConnection = new XNPCommon.Connection(typeof(SXSeriesSensor).GetTypeInfo().Assembly, driver);
            InitXnpConnection();
            Instrument = new SXSeriesInstrument(this);
        }

        private void CheckFactoryConfiguration()
        {
            // Connecting fails with InstrumentConfigurationMissingException unless at least one of
            // autolock, scanning or panorama is supported.
            if (!Instrument.SupportsAutolock() && !Instrument.SupportsScanning() && !Instrument.SupportsPanorama())
            {
                throw new InstrumentConfigurationMissingException("Instrument not configured");
            }
        }

        private void InitInterfaces(IList<ISsiInterface> interfaces)
        {
            // Existing interface objects are cleaned before the list is cleared, so a repeated
            // connect first releases what the previous set held.
            foreach (var cleanable in interfaces.OfType<ICleanable>())
            {
                cleanable.Clean();
            }

            interfaces.Clear();
            // add implementation for ISsiSensorProperties interface
            interfaces.Add(new Implementation.SsiSensorProperties(this));
            // These, together with power, horizontal angle adjustment, calibration and idle
            // angles, are added for every instrument; all others depend on a Supports query.
            interfaces.Add(new Implementation.SsiServiceInfo(this));
            interfaces.Add(new Implementation.SsiPpmCorrectionParameter(this));
            interfaces.Add(new Implementation.SsiAuthentication(this));
            // add implementation for ISsiCorrectionValues interface
            interfaces.Add(new Implementation.SsiCorrectionValues(this));
            // add implementation for ISsiInstrumentAccuracies interface
            interfaces.Add(new Implementation.SsiInstrumentAccuracies(this));
            interfaces.Add(new XNPCommon.Implementation.SsiPower(Instrument, this));
            if (Instrument.SupportsPressure())
            {
                // add implementation for ISsiPressure interface
                interfaces.Add(new Implementation.SsiPressure(this));
            }

            if (Instrument.SupportsTemperature())
            {
                // add implementation for ISsiTemperature interface
                interfaces.Add(new Implementation.SsiTemperature(this));
            }

            if (Instrument.SupportsWifi())
            {
                // add implementation for ISsiWifiConfiguration interface
                interfaces.Add(new XNPCommon.Implementation.SsiWifiConfiguration(Instrument));
            }

            if (Instrument.SupportsHaLow())
            {
                // add implementation for ISsiHaLowConfiguration interface
                interfaces.Add(new XNPCommon.Implementation.SsiHaLowConfiguration(Instrument));
            }

            // add implementation for ISsiRadioConfiguration interface
            // add implementation for ISsiStartupConfiguration interface
            if (Instrument.SupportsRadio())
            {
                interfaces.Add(new Implementation.SsiStartupConfiguration(this));
                interfaces.Add(new Implementation.SsiRadioConfiguration(this));
            }

            // add implementation for ISsiHorizontalAngleAdjustment interface
            interfaces.Add(new Implementation.SsiHorizontalAngleAdjustment(this));
            // add implementation for ISsiCalibration interface
            interfaces.Add(new Implementation.SsiCalibration(this));
            // add implementation for ISsiInstrumentTilt interface
            if (Instrument.SupportsTilt())
            {
                // add implementation for ISsiTiltCompensator interface
                interfaces.Add(new Implementation.SsiTilt(this));
                interfaces.Add(new Implementation.SsiTiltCompensator(this));
            }

            // add implementation for ISsiFace interface
            // add implementation for ISsiServo interface
            if (Instrument.SupportsServo())
            {
                interfaces.Add(new Implementation.SsiServo(this));
                interfaces.Add(new Implementation.SsiFace(this));
                interfaces.Add(new Implementation.SsiJoystick(this));
            }

            interfaces.Add(new Implementation.SsiIdleAngles(this));

            // add implementation for ISsiTargets interface
            // add implementation for ISsiTargetAiming interface
            if (Instrument.SupportsTargets())
            {
                interfaces.Add(new Implementation.SsiTargets(this));
                interfaces.Add(new Implementation.SsiTargetAiming(this));
            }

            // add implementation for ISsiServoFocusAdvanced interface
            if (Instrument.SupportsLaserPointer())
            {
                Interfaces.Add(new Implementation.SsiServoFocusAdvanced(this));
            }

            // add implementation for ISsiMeasurement interface
            // add implementation for ISsiTracking interface
            if (Instrument.SupportsMeasurement())
            {
                interfaces.Add(new Implementation.SsiMeasurement(this));
                interfaces.Add(new Implementation.SsiTracking(this));
            }

            // add implementation for ISsiSearch interface
            if (Instrument.SupportsAutolock())
            {
                interfaces.Add(new Implementation.SsiSearch(this));
            }

            // add implementation for ISsiVision interface
            if (Instrument.SupportsVision())
            {
                interfaces.Add(new Implementation.SsiVision(this));
            }

            // add implementation for ISsiStatusLight interface
            if (Instrument.SupportsTargetIllumination())
            {
                interfaces.Add(new Implementation.SsiStatusLight(this));
            }

            // add implementation for ISsiScanner interface
            if (Instrument.SupportsScanning())
            {
                interfaces.Add(new Implementation.SsiScanner(this));
            }
        }

        protected override void DoConnect(LinkInfo linkInfo, ProgressCallback callback)
        {
            try
            {
                base.DoConnect(linkInfo, callback);
            }
            catch (Exception exc)
            {
                LogAndThrowException(Logger.GetMethodName(), exc);
            }

            // After a restarted connection the earlier registrations and interfaces are reused, so
            // the whole setup below is skipped.
            if (XnpConnection.IsConnectionRestarted)
            {
                return;
            }

            try
            {
                // Resetting both flags first means a failure in the first Register leaves nothing
                // for DoDisconnect to release.
                _cameraAvailable = _instrumentManagerAvailable= false;

                Instrument.RegisterInstrumentManager();
                _instrumentManagerAvailable = true;

                // Cancellation is checked between steps; a cancel throws into the catch below,
                // which disconnects safely before reporting.
                callback.ThrowIfCanceled();

                Instrument.RegisterCcbCamera();
                _cameraAvailable = true;

                callback.ThrowIfCanceled();

                Instrument.RegisterPlummetCamera();
                _cameraAvailable = true;

                callback.ThrowIfCanceled();

                Instrument.InitParameters();

                Instrument.InitInstrumentData();

                // The factory check runs before InitInterfaces, so an unconfigured instrument gets
                // no interfaces added by this connect.
                CheckFactoryConfiguration();

                InitInterfaces(Interfaces);

                Instrument.InitFromInternalStates(false);

                Instrument.StartInstrumentDataAndGetFirstEvent();

                Instrument.StartIdleTracking();

                // if there was an active target restore it
                var targets = GetInterfaceInternal<Implementation.SsiTargets>();
                // The targets interface exists only when SupportsTargets added it, so the lookup
                // can return null.
                if (targets != null)
                {
                    ITarget target;
                    Instrument.GetTarget(out target, targets);
                    targets.SetTargetInternal(target);
                }

                callback.ThrowIfCanceled();
            }
            catch (Exception exc)
            {
                // Safe mode uses the two flags to release only what was registered; the error is
                // then passed on through LogAndThrowException.
                DoDisconnect(DisconnectMode.Safe);
                LogAndThrowException(Logger.GetMethodName(), exc);
            }
        }

        protected override bool OnLinkReestablished()
        {
            // Three attempts in total are allowed for rereading the instrument states.
            return ReestablishLink(3);
        }

        /// <summary>
        /// The count drops before each attempt and the method recurses on failure: 3 allows
        /// attempts with 2, 1 and 0 left, and false comes back after the third failure.
        /// </summary>
        private bool ReestablishLink(int tries)
        {
            // link was re-established
            tries--;

            try
            {
                // re-read states from the instrument
                Instrument.InitFromInternalStates(true);
            }
            catch (Exception)
            {
                if (tries > 0)
                {
                    return ReestablishLink(tries);
                }

                return false;
            }

            return true;
        }

        /// <summary>
        /// ForceImmediately skips all instrument communication and cleanup and only calls the base
        /// disconnect. Restart skips them too: the registrations and interfaces stay for the next
        /// Connect, which takes the session up again.
        /// </summary>
        protected override void DoDisconnect(DisconnectMode mode)
        {
            if (mode != DisconnectMode.ForceImmediately && mode != DisconnectMode.Restart)
            {
                try
                {
                    // Streams are stopped only while the link is up; each cleanup step has its own
                    // try so one failure does not skip the rest.
                    if(_instrumentManagerAvailable && XnpConnection.IsConnected)
                    {
                        Instrument.StopTracking();
                        Instrument.StopInstrumentData();
                    }
                }
                catch (Exception exc)
                {
                    ErrorLog(Logger.GetMethodName(), exc, "%s \n %s", "StopTracking", "StopInstrumentData");
                }

                try
                {
                    if (_cameraAvailable)
                    {
                        Instrument.UnregisterPlummetCamera();
                        Instrument.UnregisterCcbCamera();
                    }

                    // Cleared even when nothing was unregistered; if an unregister call throws,
                    // the flag stays true.
                    _cameraAvailable = false;
                }
                catch (Exception exc)
                {
                    ErrorLog(Logger.GetMethodName(), exc, "%s \n %s", "UnregisterPlummetCamera", "UnregisterCcbCamera");
                }

                try
                {
                    if(_instrumentManagerAvailable)
                    {
                        Instrument.UnregisterInstrumentManager();
                    }

                    _instrumentManagerAvailable = false;
                }
                catch (Exception exc)
                {
                    ErrorLog(Logger.GetMethodName(), exc, "%s", "UnregisterInstrumentManager");
                }

                // Interfaces are dropped only in these modes, while the base disconnect below runs
                // for every mode.
                Interfaces.Clear();
                GC.Collect();
            }

            base.DoDisconnect(mode);
        }
    }
}
