/*
 * Manages the target type used for measuring: it lists the supported types, builds default target
 * objects, and keeps the current target. SetTarget validates a target, records it locally, sends
 * it to the instrument and raises the change event, and it restores the previous target if the
 * instrument rejects it. For advanced prism targets, the on-target or lost state is refreshed from
 * the instrument's lock status whenever the target is set or FireTargetEvent runs.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Brimeto.Ssi.DriverCommon;
using Brimeto.Ssi.DriverCommon.Interfaces.TotalStation.Targets;
using Brimeto.Ssi.Interfaces.TotalStation.Targets;

namespace Brimeto.Ssi.Driver.SXSeries.Implementation
{
   internal class SsiTargets : SsiTargetsBase
   {
      private readonly SXSeriesSensor _sensor;
      /// <summary>
      /// Null until a target is set, so GetTarget returns null before then.
      /// </summary>
      private ITarget _currentTarget;

      public SsiTargets(SXSeriesSensor sensor)
      {
         _sensor = sensor;
      }

      public override IEnumerable<TargetType> ListSupportedTargetTypes()
      {
         yield return TargetType.DirectReflex;

         yield return TargetType.Prism;

         yield return TargetType.PrismAdvanced;

         yield return TargetType.Brimeto360Passive;

         yield return TargetType.BrimetoMultiTrackPassive;

         // Asked each time the list is enumerated, so whether laser pointer targets are offered
         // depends on the instrument at that moment.
         if (_sensor.Instrument.SupportsLaserPointer())
         {
            yield return TargetType.LaserPointerAdvanced;
         }
      }

      public override ITarget GetTarget()
      {
         return _currentTarget;
      }

      public override void SetTarget(ITarget target)
      {
         if (target == null)
         {
            throw new ArgumentNullException("target");
         }

         if (!IsSupportedTarget(target))
         {
            throw new ArgumentException("Target not supported.", "target");
         }

         // Checks the target against the active video mode; for example, a laser target is
         // rejected while the tele camera is incompatible with it.
         if (!this._sensor.Instrument.IsTargetAndCurrentVideoSupported(target))
         {
            throw new NotSupportedModeException("Laser not compatible with tele camera");
         }

         _sensor.CommandBegin("SetTarget");

         var previousTarget = _currentTarget;

         try
         {
            // The target is recorded before the instrument call so that the local state matches
            // during the command; on failure the catch restores previousTarget.
            SetTargetInternal(target);
            _sensor.Instrument.SetTarget(target);
            // The change event is raised only after the instrument has accepted the target.
            OnTargetChanged(target);
         }
         catch (Exception exception)
         {
            SetTargetInternal(previousTarget);
            _sensor.LogAndThrowException(Logger.GetMethodName("SetTarget"), exception);
         }
         finally
         {
            _sensor.CommandEnd();
         }
      }

      public override ITarget CreateTarget(TargetType targetType)
      {
         if (!IsSupportedTargetType(targetType)) throw new ArgumentException("Given target type is not supported.", "targetType");

         switch (targetType)
         {
            case TargetType.DirectReflex:

               return new DefaultDirectReflexTarget(false);

            case TargetType.Prism:

               return new DefaultPrismTarget();

            case TargetType.PrismAdvanced:

               return new DefaultPrismAdvancedTarget(new[] { WorkingMode.Static, WorkingMode.Tracking }, WorkingMode.Static);

            case TargetType.Brimeto360Passive:

               return new DefaultBrimeto360PassiveTarget(new[] { WorkingMode.Static, WorkingMode.Tracking }, WorkingMode.Static);

            case TargetType.BrimetoMultiTrackPassive:

               return new DefaultBrimetoMultiTrackPassiveTarget(new[] { WorkingMode.Static, WorkingMode.Tracking }, WorkingMode.Static);

            case TargetType.LaserPointerAdvanced:

               return new DefaultLaserPointerAdvancedTarget(LaserPointerOperationMode.Premark);

            default:
               throw new ArgumentException("Given target type is not supported.", "targetType");
         }
      }

      private bool IsSupportedTargetType(TargetType targetType)
      {
         if (!IsSupported(targetType)) return false;

         return true;
      }

      private bool IsSupportedTarget(ITarget target)
      {
         // Builds a default target for each listed type and requires an exact runtime type match,
         // so an instance of a subclass of a default target is rejected.
         return ListSupportedTargetTypes().Select(targetType => CreateTarget(targetType)).Any(validTarget => target.GetType() == validTarget.GetType());
      }

      /// <summary>
      /// Refreshes the lock state of an advanced prism target and raises the change event; other
      /// target types, or no target, produce no event.
      /// </summary>
      internal void FireTargetEvent()
      {
         var advancedTarget = _currentTarget as IPrismAdvancedTarget;
         if (advancedTarget != null)
         {
            ((DefaultPrismAdvancedTarget)advancedTarget).SetState(GetTargetState());
            this.OnTargetChanged(this._currentTarget);
         }
      }

      internal void SetTargetInternal(ITarget target)
      {
         _currentTarget = target;

         var advancedTarget = _currentTarget as IPrismAdvancedTarget;
         if (advancedTarget != null)
         {
            ((DefaultPrismAdvancedTarget)advancedTarget).SetState(GetTargetState());
         }
      }

      private TargetState GetTargetState()
      {
         // A locked target gives OnTarget, and anything else gives LostTarget.
         return _sensor.Instrument.TargetLocked() ? TargetState.OnTarget : TargetState.LostTarget;
      }
   }
}
