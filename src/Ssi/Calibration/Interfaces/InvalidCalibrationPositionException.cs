using System.Collections.Generic;
using System.Globalization;

namespace Brimeto.Ssi.Interfaces.Calibration
{
    /// <summary>
    /// The instrument or the target is in a position where the calibration cannot give a valid
    /// result (vertical angle or distance out of range, tilt out of range …). The message names
    /// the conditions that failed; the user changes the position and runs the calibration again,
    /// or runs it with the IgnoreWarning parameter.
    /// </summary>
    public class InvalidCalibrationPositionException : CalibrationException
    {
        /// <summary>
        /// Creates the exception for the common conditions; the remaining flags are false and the
        /// error code is <see cref="CalibrationError.InvalidPosition"/>.
        /// </summary>
        /// <param name="verticalAngle">The vertical angle at which the calibration measured, in radians.</param>
        /// <param name="slopeDistance">The slope distance to the target, in metres.</param>
        /// <param name="verticalAngleOutOfRange">The vertical angle is not in the allowed range.</param>
        /// <param name="slopeDistanceOutOfRange">The slope distance is not in the allowed range.</param>
        /// <param name="horizontalAngleOutOfRange">The horizontal angle is not in the allowed range.</param>
        /// <param name="targetNotCentered">The target is not near enough the centre of the view.</param>
        /// <param name="tiltOutOfRange">The instrument's tilt is out of the compensator range.</param>
        public InvalidCalibrationPositionException(double verticalAngle, double slopeDistance, bool verticalAngleOutOfRange, bool slopeDistanceOutOfRange,
            bool horizontalAngleOutOfRange, bool targetNotCentered, bool tiltOutOfRange)
            : this(verticalAngle, slopeDistance, verticalAngleOutOfRange, slopeDistanceOutOfRange, horizontalAngleOutOfRange, targetNotCentered, tiltOutOfRange,
                false, false, false, false, (int)CalibrationError.InvalidPosition)
        {
        }

        /// <summary>
        /// Creates the exception with every condition flag and an error code.
        /// </summary>
        /// <param name="verticalAngle">The vertical angle at which the calibration measured, in radians.</param>
        /// <param name="slopeDistance">The slope distance to the target, in metres.</param>
        /// <param name="verticalAngleOutOfRange">The vertical angle is not in the allowed range.</param>
        /// <param name="slopeDistanceOutOfRange">The slope distance is not in the allowed range.</param>
        /// <param name="horizontalAngleOutOfRange">The horizontal angle is not in the allowed range.</param>
        /// <param name="targetNotCentered">The target is not near enough the centre of the view.</param>
        /// <param name="tiltOutOfRange">The instrument's tilt is out of the compensator range.</param>
        /// <param name="wrongFace">The instrument is in the wrong face for this step.</param>
        /// <param name="focusOutOfRange">The focus does not match the target distance.</param>
        /// <param name="brightnessOutOfRange">The target is too dark or too bright to be detected.</param>
        /// <param name="instrumentMoved">The instrument moved during the measurement.</param>
        /// <param name="errorCode">The error code (see <see cref="CalibrationError"/>).</param>
        public InvalidCalibrationPositionException(double verticalAngle, double slopeDistance, bool verticalAngleOutOfRange, bool slopeDistanceOutOfRange,
            bool horizontalAngleOutOfRange, bool targetNotCentered, bool tiltOutOfRange, bool wrongFace, bool focusOutOfRange, bool brightnessOutOfRange,
            bool instrumentMoved, int errorCode)
            : base(BuildMessage(verticalAngle, slopeDistance, verticalAngleOutOfRange, slopeDistanceOutOfRange, horizontalAngleOutOfRange, targetNotCentered,
                tiltOutOfRange, wrongFace, focusOutOfRange, brightnessOutOfRange, instrumentMoved), errorCode)
        {
        }

        private static string BuildMessage(double verticalAngle, double slopeDistance, bool verticalAngleOutOfRange, bool slopeDistanceOutOfRange,
            bool horizontalAngleOutOfRange, bool targetNotCentered, bool tiltOutOfRange, bool wrongFace, bool focusOutOfRange, bool brightnessOutOfRange,
            bool instrumentMoved)
        {
            var causes = new List<string>();
            if (verticalAngleOutOfRange)
            {
                causes.Add(string.Format(CultureInfo.InvariantCulture, "vertical angle {0:0.#####} rad out of range", verticalAngle));
            }
            if (slopeDistanceOutOfRange)
            {
                causes.Add(string.Format(CultureInfo.InvariantCulture, "slope distance {0:0.###} m out of range", slopeDistance));
            }
            if (horizontalAngleOutOfRange)
            {
                causes.Add("horizontal angle out of range");
            }
            if (targetNotCentered)
            {
                causes.Add("target not centred");
            }
            if (tiltOutOfRange)
            {
                causes.Add("tilt out of range");
            }
            if (wrongFace)
            {
                causes.Add("wrong face");
            }
            if (focusOutOfRange)
            {
                causes.Add("focus out of range");
            }
            if (brightnessOutOfRange)
            {
                causes.Add("brightness out of range");
            }
            if (instrumentMoved)
            {
                causes.Add("instrument moved");
            }
            if (causes.Count == 0)
            {
                return "Invalid calibration position.";
            }
            return "Invalid calibration position: " + string.Join(", ", causes) + ".";
        }
    }
}
