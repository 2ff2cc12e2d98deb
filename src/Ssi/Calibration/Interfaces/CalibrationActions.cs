namespace Brimeto.Ssi.Interfaces.Calibration
{
    /// <summary>
    /// What an automatic calibration step does (shown to the user while it runs).
    /// </summary>
    public enum AutomaticAction
    {
        /// <summary>No particular action.</summary>
        None = 0,

        /// <summary>The instrument runs a calibration procedure.</summary>
        Calibrate = 1,

        /// <summary>The instrument measures or changes a calibration parameter.</summary>
        ChangeParameter = 2,

        /// <summary>The instrument aims at the target.</summary>
        Aim = 3,

        /// <summary>The results are written to the instrument.</summary>
        Save = 4,

        /// <summary>A measurement is taken.</summary>
        Measure = 5,

        /// <summary>A measurement is taken in face 1.</summary>
        MeasureOnFace1 = 6,

        /// <summary>The instrument changes face.</summary>
        ChangeFace = 7,

        /// <summary>The results are applied to the instrument.</summary>
        ApplyResults = 8,

        /// <summary>The instrument moves.</summary>
        Move = 9,

        /// <summary>The step waits for the instrument.</summary>
        Wait = 10,

        /// <summary>The step needs the user nearby (for example while the instrument turns).</summary>
        ManualInteraction = 11,
    }

    /// <summary>
    /// What the user must do in a manual calibration step before confirming it.
    /// </summary>
    public enum ManualAction
    {
        /// <summary>Aim the telescope (or the camera cross-hair) at the target.</summary>
        AimPointAtTarget = 0,

        /// <summary>Same as <see cref="AimPointAtTarget"/>.</summary>
        Aim = AimPointAtTarget,

        /// <summary>Bring the target into the centre of the view and adjust the focus.</summary>
        TargetAtCenter = 1,

        /// <summary>Remount or readjust the target, then focus on it again.</summary>
        Remount = 2,
    }
}
