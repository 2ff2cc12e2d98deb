/*
 * Describes an instrument's capability limits and accuracies and the prism correction choice.
 * PrismCorrectionType has Off as zero and the default. SXSeriesCapabilities is a plain mutable
 * struct, so copies are independent. A default instance has every number at zero, every camera
 * serial null and ServiceRequired false.
 */
namespace Brimeto.Ssi.Driver.SXSeries
{

    internal enum PrismCorrectionType
    {
        Off,
        Brimeto360Passive,
        BrimetoMultiTrackPassive,    
    }

    struct SXSeriesCapabilities
        {
            public double VerticalScanLimitMax; //calculated from 180-min(VerticalAngleLimitMaxF1, 180-VerticalAngleLimitMinF2), used for validation
            public double VerticalAngleLimitMaxF1; //property function for integrator
            public double VerticalAngleLimitMinF2; //property function for integrator
            public double JoystickHaSpeedLimit; //property function for integrator
            public double JoystickVaSpeedLimit; //property function for integrator
            public double CarrierWaveLength; //property function for integrator
            public double RefractiveIndex; //property function for integrator
            public double MinDistanceLimit;
            public double MaxDistanceLimit;

            /// <summary>
            /// The accuracy fields form four groups, DR or prism each in single or tracking mode.
            /// Each group holds an EDM accuracy, its PPM term and horizontal and vertical angle
            /// accuracies.
            /// </summary>
            public double DRSingleEDMAccuracy;
            public double DRSingleEDMAccuracyPPM;
            public double DRSingleAngleAccuracyHA;
            public double DRSingleAngleAccuracyVA;

            public double DRTrackingEDMAccuracy;
            public double DRTrackingEDMAccuracyPPM;
            public double DRTrackingAngleAccuracyHA;
            public double DRTrackingAngleAccuracyVA;

            public double PrismSingleEDMAccuracy;
            public double PrismSingleEDMAccuracyPPM;
            public double PrismSingleAngleAccuracyHA;
            public double PrismSingleAngleAccuracyVA;

            public double PrismTrackingEDMAccuracy;
            public double PrismTrackingEDMAccuracyPPM;
            public double PrismTrackingAngleAccuracyHA;
            public double PrismTrackingAngleAccuracyVA;

            /// <summary>
            /// Camera serials are strings, so an unset one is null in a default instance rather
            /// than empty.
            /// </summary>
            public string CameraMeasureSerial;
            public string CameraTeleSerial;
            public string CameraOverviewSerial;
            public string CameraPanoramaSerial;
            public string CameraPlummetSerial;
            public bool ServiceRequired;

            public int ServoFocusStepMinimum;   
            public int ServoFocusStepMaximum;   
        }
}
