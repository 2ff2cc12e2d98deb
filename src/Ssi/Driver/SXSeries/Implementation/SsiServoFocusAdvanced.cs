/*
 * Exposes the instrument's servo focus as three parameter types: focus mode, focus distance in
 * meters and stepper position in steps. CreateParameter builds blank parameter objects,
 * GetParameter fills them with current values, and SetParameter sends them to the instrument
 * through the sensor. The focus mode is cached in this object rather than read back from the
 * instrument. ServoFocusState is set to Busy while a distance or step move runs.
 * UpdateServoFocusState lets the driver report focusing activity that starts elsewhere.
 */
using System;
using System.Collections.Generic;

using Brimeto.Ssi.DriverCommon.Interfaces;
using Brimeto.Ssi.DriverCommon.Interfaces.TotalStation;
using Brimeto.Ssi.DriverCommon.Interfaces.TotalStation.ServoFocusAdvanced;
using Brimeto.Ssi.Interfaces.TotalStation.ServoFocusAdvanced;

namespace Brimeto.Ssi.Driver.SXSeries.Implementation
{
   internal class SsiServoFocusAdvanced : SsiServoFocusAdvancedBase
   {
      private readonly SXSeriesSensor _sensor;
      /// <summary>
      /// Starts as Manual and changes only through SetParameter, so GetParameter reports the last
      /// mode set through this object, not a value read from the instrument.
      /// </summary>
      private FocusMode _currentFocusMode;

      public SsiServoFocusAdvanced(SXSeriesSensor sensor)
      {
         _sensor = sensor;
         _currentFocusMode = FocusMode.Manual;
      }

      /// <summary>
      /// Maps the flag to a state, for example true to Busy, and assigns only when it differs, so
      /// repeated reports of the same activity leave the property untouched.
      /// </summary>
      internal void UpdateServoFocusState(bool focusing)
      {
         ServoFocusState state = focusing ? ServoFocusState.Busy : ServoFocusState.Idle;

         if (ServoFocusState != state)
         {
            ServoFocusState = state;
         }
      }

      public override IEnumerable<ServoFocusParameterType> ListSupportedParameterTypes()
      {
         yield return ServoFocusParameterType.FocusMode;

         yield return ServoFocusParameterType.DistanceMeters;

         yield return ServoFocusParameterType.PositionSteps;
      }

      public override IServoFocusAdvancedParameter CreateParameter(ServoFocusParameterType parameterType)
      {
         switch (parameterType)
         {
            case ServoFocusParameterType.FocusMode:

               // Offers Manual and Auto as the choices, with Auto as the starting mode of the new
               // object.
               return new ServoFocusParameterFocusMode(new[] { FocusMode.Manual, FocusMode.Auto }, FocusMode.Auto);

            case ServoFocusParameterType.DistanceMeters:

               return new ServoFocusDistanceMeters(0);

            case ServoFocusParameterType.PositionSteps:

               // The step range comes from the instrument's focus limits on each call; the
               // starting position is 0.
               return new ServoFocusPositionSteps(0, _sensor.Instrument.ServoFocusLimitMin, _sensor.Instrument.ServoFocusLimitMax);
         }

         throw new ArgumentException("Unsupported parameter type. Use ListSupportedParameterTypes to see which are supported");
      }

      public override void SetParameter(IServoFocusAdvancedParameter parameter)
      {
         // Connection is checked before the argument, so a disconnected sensor fails first even
         // when the parameter is null.
         _sensor.CheckConnected();

         if (parameter == null)
         {
            throw new ArgumentNullException("parameter");
         }

         // Dispatch is by interface in a fixed order: an object that implements several parameter
         // interfaces is treated as a focus mode.
         var focusMode = parameter as IServoFocusAdvancedParameterFocusMode;

         if (focusMode != null)
         {
            var sallyFocusMode = (focusMode.Mode == FocusMode.Auto)
               ? Brimeto.Sally.ServoFocus.FocusMode.Auto
               : Brimeto.Sally.ServoFocus.FocusMode.Manual;

            // The mode is applied to the tele camera with the laser as requester, and it is cached
            // only after this call returns.
            _sensor.Instrument.SetFocusMode(sallyFocusMode, Brimeto.Ssi.Interfaces.Vision.Camera.CameraInformation.Tele, SXSeriesInstrument.FocusRequester.Laser);
            _currentFocusMode = focusMode.Mode;
         }
         else
         {
            var distanceMeters = parameter as IServoFocusAdvancedParameterDistanceMeters;
            if (distanceMeters != null)
            {
               try
               {
                  // The state stays Busy for the length of the blocking move, and the finally
                  // block returns it to Idle even if the move throws.
                  ServoFocusState = ServoFocusState.Busy;
                  _sensor.Instrument.FocusToDistance(distanceMeters.DistanceMeters, Brimeto.Ssi.Interfaces.Vision.Camera.CameraInformation.Tele);
                  // A move to an explicit distance leaves the cached mode as Manual.
                  _currentFocusMode = FocusMode.Manual;
               }
               finally
               {
                  ServoFocusState = ServoFocusState.Idle;
               }
            }
            else
            {
               var positionSteps = parameter as IServoFocusAdvancedParameterPositionSteps;

               if (positionSteps != null)
               {
                  try
                  {
                     ServoFocusState = ServoFocusState.Busy;

                     _sensor.Instrument.StepToPosition(positionSteps.PositionSteps);
                     // Stepping to an explicit position also records Manual as the cached mode.
                     _currentFocusMode = FocusMode.Manual;
                  }
                  finally
                  {
                     ServoFocusState = ServoFocusState.Idle;
                  }
               }
               else
               {
                  throw new ArgumentException("Invalid IServoFocusAdvancedParameter.", "parameter");
               }
            }
         }
      }

      public override IServoFocusAdvancedParameter GetParameter(ServoFocusParameterType servoFocusParameterType)
      {
         _sensor.CheckConnected();

         switch (servoFocusParameterType)
         {
            case ServoFocusParameterType.FocusMode:

               var focusMode = (IServoFocusAdvancedParameterFocusMode)CreateParameter(servoFocusParameterType);
               // The mode comes from the cache, not from the instrument.
               focusMode.Mode = _currentFocusMode;
               return focusMode;

            case ServoFocusParameterType.DistanceMeters:

               var distanceMeters = (IServoFocusAdvancedParameterDistanceMeters)CreateParameter(servoFocusParameterType);
               double distance;
               // Distance and position are read from the instrument's focus stepper each time.
               _sensor.Instrument.GetCurrentStepperDistance(out distance);
               distanceMeters.DistanceMeters = distance;
               return distanceMeters;

            case ServoFocusParameterType.PositionSteps:

               var positionSteps = (IServoFocusAdvancedParameterPositionSteps)CreateParameter(servoFocusParameterType);
               int position;
               _sensor.Instrument.GetCurrentStepperPosition(out position);
               positionSteps.PositionSteps = position;
               return positionSteps;
         }

         throw new ArgumentException("Unsupported parameter type. Use ListSupportedParameterTypes to see which are supported.");
      }
   }
}
