/*
 * Holds the LED blink patterns as record 0xFF0E in the State category. There is one array of
 * LedCycleDuty pairs for each of seven system states (off, boot, configure, power save, run,
 * service, update) and two more for the battery warning and battery critical modes. The nine
 * arrays are written one after another with nothing between them in this code, so their order in
 * ToBinaryStream and ParseBinaryStream is the wire format, and the two methods must list them
 * identically. From outside, each array is read and set as a plain LedCycleDuty[] through a
 * property that converts to and from the TArray held inside. Equality walks all nine arrays and
 * stops at the first mismatch.
 */
using System;
using System.IO;

using Brimeto.Types;
using Brimeto.Types.Devices;

namespace Brimeto.Core.Supervisor
{
    [Variable]
    internal class LedControllerData : VariableType
    {
        public const ushort VariableId = 65294; //0xFF0E

        /// <summary>
        /// The seven state patterns are declared in the same order in which they are written and
        /// read.
        /// </summary>
        private TArray<LedCycleDuty> stateOff;
        private TArray<LedCycleDuty> stateBoot;
        private TArray<LedCycleDuty> stateConfigure;
        private TArray<LedCycleDuty> statePowerSave;
        private TArray<LedCycleDuty> stateRun;
        private TArray<LedCycleDuty> stateService;
        private TArray<LedCycleDuty> stateUpdate;

        /// <summary>
        /// The two battery-mode patterns follow the seven states, both here and on the wire.
        /// </summary>
        private TArray<LedCycleDuty> modeBatteryWarning;
        private TArray<LedCycleDuty> modeBatteryCritical;

        ///
        /// Parameterless constructor for use as UNPACK target.
        ///
        public LedControllerData()
        {
            // Every pattern starts as an empty array, so a freshly built target can be written or
            // compared before a parse fills it.
            stateOff = new TArray<LedCycleDuty>();
            stateBoot = new TArray<LedCycleDuty>();
            stateConfigure = new TArray<LedCycleDuty>();
            statePowerSave = new TArray<LedCycleDuty>();
            stateRun = new TArray<LedCycleDuty>();
            stateService = new TArray<LedCycleDuty>();
            stateUpdate = new TArray<LedCycleDuty>();

            modeBatteryWarning = new TArray<LedCycleDuty>();
            modeBatteryCritical = new TArray<LedCycleDuty>();
        }

        /// <summary>
        /// All nine parameters have the same type, so the compiler cannot catch arguments passed in
        /// the wrong order. The order matches the field order and the wire order.
        /// </summary>
        public LedControllerData(TArray<LedCycleDuty> stateOff, TArray<LedCycleDuty> stateBoot, TArray<LedCycleDuty> stateConfigure, TArray<LedCycleDuty> statePowerSave, TArray<LedCycleDuty> stateRun, TArray<LedCycleDuty> stateService, TArray<LedCycleDuty> stateUpdate, TArray<LedCycleDuty> modeBatteryWarning, TArray<LedCycleDuty> modeBatteryCritical)
        {
            this.stateOff = stateOff;
            this.stateBoot = stateBoot;
            this.stateConfigure = stateConfigure;
            this.statePowerSave = statePowerSave;
            this.stateRun = stateRun;
            this.stateService = stateService;
            this.stateUpdate = stateUpdate;

            this.modeBatteryWarning = modeBatteryWarning;
            this.modeBatteryCritical = modeBatteryCritical;
        }


        ///
        /// StateOff.
        /// 
        /// LED cycle/duty pairs for OFF state.
        /// 
        public LedCycleDuty[] StateOff
        {
            // Each getter converts the stored TArray to a LedCycleDuty[], and each setter converts
            // back. The cast compiles only through a conversion operator defined on TArray, and a
            // set replaces that state's whole pattern.
            get { return (LedCycleDuty[])this.stateOff; }
            set { this.stateOff = (TArray<LedCycleDuty>)value; }
        }

        ///
        /// StateBoot.
        /// 
        /// LED cycle/duty pairs for Boot state.
        /// 
        public LedCycleDuty[] StateBoot
        {
            get { return (LedCycleDuty[])this.stateBoot; }
            set { this.stateBoot = (TArray<LedCycleDuty>)value; }
        }

        ///
        /// StateConfigure.
        /// 
        /// LED cycle/duty pairs for Configure state.
        /// 
        public LedCycleDuty[] StateConfigure
        {
            get { return (LedCycleDuty[])this.stateConfigure; }
            set { this.stateConfigure = (TArray<LedCycleDuty>)value; }
        }

        ///
        /// StatePowerSave.
        /// 
        /// LED cycle/duty pairs for PowerSave state.
        /// 
        public LedCycleDuty[] StatePowerSave
        {
            get { return (LedCycleDuty[])this.statePowerSave; }
            set { this.statePowerSave = (TArray<LedCycleDuty>)value; }
        }

        ///
        /// StateRun.
        /// 
        /// LED cycle/duty pairs for Run state.
        /// 
        public LedCycleDuty[] StateRun
        {
            get { return (LedCycleDuty[])this.stateRun; }
            set { this.stateRun = (TArray<LedCycleDuty>)value; }
        }

        ///
        /// StateService.
        /// 
        /// LED cycle/duty pairs for Service state.
        /// 
        public LedCycleDuty[] StateService
        {
            get { return (LedCycleDuty[])this.stateService; }
            set { this.stateService = (TArray<LedCycleDuty>)value; }
        }

        ///
        /// StateUpdate.
        /// 
        /// LED cycle/duty pairs for Update state.
        /// 
        public LedCycleDuty[] StateUpdate
        {
            get { return (LedCycleDuty[])this.stateUpdate; }
            set { this.stateUpdate = (TArray<LedCycleDuty>)value; }
        }

        ///
        /// ModeBatteryWarning.
        /// 
        /// LED cycle/duty pairs for BatteryWarning mode.
        /// 
        public LedCycleDuty[] ModeBatteryWarning
        {
            get { return (LedCycleDuty[])this.modeBatteryWarning; }
            // Setting a battery pattern replaces the whole array for that mode and leaves the
            // seven state patterns alone.
            set { this.modeBatteryWarning = (TArray<LedCycleDuty>)value; }
        }

        ///
        /// ModeBatteryCritical.
        /// 
        /// LED cycle/duty pairs for BatteryCritical mode.
        /// 
        public LedCycleDuty[] ModeBatteryCritical
        {
            get { return (LedCycleDuty[])this.modeBatteryCritical; }
            set { this.modeBatteryCritical = (TArray<LedCycleDuty>)value; }
        }

        public override ushort Variable_Id { get { return VariableId; } }

        public override ushort Category { get { return (ushort)VariableCategory.State; } }

        public override byte Func_InterfaceId { get { return (byte)StInterfaceType.Both; } }

        public override int GetHashCode()
        {
            // A constant hash for every instance keeps hashing consistent with the nine-array
            // Equals below.
            return 0;
        }

        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }

            // On an exact type match the arrays are compared in field order, and the first
            // difference returns false without checking the rest; any other type goes to
            // base.Equals.
            if (obj.GetType() == typeof(LedControllerData))
            {
                LedControllerData var = (LedControllerData)obj;
                if (!this.stateOff.Equals(var.stateOff))
                    return false;
                if (!this.stateBoot.Equals(var.stateBoot))
                    return false;
                if (!this.stateConfigure.Equals(var.stateConfigure))
                    return false;
                if (!this.statePowerSave.Equals(var.statePowerSave))
                    return false;
                if (!this.stateRun.Equals(var.stateRun))
                    return false;
                if (!this.stateService.Equals(var.stateService))
                    return false;
                if (!this.stateUpdate.Equals(var.stateUpdate))
                    return false;
                if (!this.modeBatteryWarning.Equals(var.modeBatteryWarning))
                    return false;
                if (!this.modeBatteryCritical.Equals(var.modeBatteryCritical))
                    return false;
                return true;
            }

            return base.Equals(obj);
        }

        public static bool operator ==(LedControllerData a, LedControllerData b)
        {
            // Two nulls are equal and a null left side alone is unequal. A live left side defers
            // to Equals, which returns false for a null right side.
            if (((Object)a == null) && ((Object)b == null))
            {
                return true;
            }

            if ((Object)a == null)
            {
                return false;
            }

            return a.Equals((Object)b);
        }

        public static bool operator !=(LedControllerData a, LedControllerData b)
        {
            return !(a == b);
        }

        #region Other custom methods

        public override void ToBinaryStream(BinaryWriter writer)
        {
            try
            {
                // The seven state arrays are written first, then the two battery arrays. Changing
                // this order changes the wire layout and breaks ParseBinaryStream unless it is
                // changed the same way.
                stateOff.ToBinaryStream(writer);
                stateBoot.ToBinaryStream(writer);
                stateConfigure.ToBinaryStream(writer);
                statePowerSave.ToBinaryStream(writer);
                stateRun.ToBinaryStream(writer);
                stateService.ToBinaryStream(writer);
                stateUpdate.ToBinaryStream(writer);
                modeBatteryWarning.ToBinaryStream(writer);
                modeBatteryCritical.ToBinaryStream(writer);
            }
            catch (Exception)
            {
                throw;
            }
        }

        public override void ParseBinaryStream(BinaryReader reader, int count)
        {
            try
            {
                // The nine arrays are read back in exactly the order ToBinaryStream wrote them. An
                // exception partway leaves the sequence, so the arrays after that point are not
                // read.
                Globals.UnPack<TArray<LedCycleDuty>>(reader, out stateOff);
                Globals.UnPack<TArray<LedCycleDuty>>(reader, out stateBoot);
                Globals.UnPack<TArray<LedCycleDuty>>(reader, out stateConfigure);
                Globals.UnPack<TArray<LedCycleDuty>>(reader, out statePowerSave);
                Globals.UnPack<TArray<LedCycleDuty>>(reader, out stateRun);
                Globals.UnPack<TArray<LedCycleDuty>>(reader, out stateService);
                Globals.UnPack<TArray<LedCycleDuty>>(reader, out stateUpdate);
                Globals.UnPack<TArray<LedCycleDuty>>(reader, out modeBatteryWarning);
                Globals.UnPack<TArray<LedCycleDuty>>(reader, out modeBatteryCritical);
                // Complete only after all nine arrays are read. Any exception sets Failed and is
                // rethrown.
                Parsed = ParsedStatus.Complete;
            }
            catch (Exception)
            {
                Parsed = ParsedStatus.Failed;
                throw;
            }
        }

        #endregion Other custom methods
    }
}
