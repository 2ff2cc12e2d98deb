using System;
using System.Collections.Generic;

namespace Brimeto.Ssi.Interfaces.Servo
{
    /// <summary>
    /// Turns the instrument to a direction given by angles.
    /// </summary>
    public interface ISsiServo : ISsiInterface
    {
        /// <summary>
        /// Whether a turn is running.
        /// </summary>
        TurnToState TurnToState { get; }

        /// <summary>
        /// Lists the kinds of turn-to parameter the servo accepts.
        /// </summary>
        IEnumerable<TurnToParameterType> ListSupportedTurnToParameterTypes();

        /// <summary>
        /// Lists the features that can accompany a turn with the given parameter type.
        /// </summary>
        IEnumerable<TurnToFeatureType> ListSupportedTurnToFeatureTypes(TurnToParameterType turnToParameterType);

        /// <summary>
        /// Creates a turn-to parameter of a supported type, initialised with the instrument's limits.
        /// </summary>
        ITurnToParameter CreateTurnToParameter(TurnToParameterType turnToParameterType);

        /// <summary>
        /// Creates a turn-to feature of a supported type.
        /// </summary>
        ITurnToFeature CreateTurnToFeature(TurnToFeatureType turnToFeatureType);

        /// <summary>
        /// Turns the instrument as the parameter says; blocks until the turn is done.
        /// </summary>
        void TurnTo(ITurnToParameter parameter);

        /// <summary>
        /// Turns the instrument as the settings say; blocks until the turn is done.
        /// </summary>
        void TurnTo(TurnToSettings turnToSettings);

        /// <summary>
        /// Stops a running turn.
        /// </summary>
        void CancelTurnTo();
    }

    /// <summary>
    /// State of the turn-to operation.
    /// </summary>
    public enum TurnToState
    {
        /// <summary>No turn is running.</summary>
        Idle = 0,

        /// <summary>The instrument is turning to a direction.</summary>
        Moving = 1,
    }

    /// <summary>
    /// Kinds of turn-to parameter.
    /// </summary>
    public enum TurnToParameterType
    {
        /// <summary>Horizontal and vertical angle (<see cref="ITurnToParameterAngle"/>).</summary>
        Angles = 0,

        /// <summary>Horizontal angle only (<see cref="ITurnToParameterHorizontalAngle"/>).</summary>
        HorizontalAngle = 1,

        /// <summary>Vertical angle only (<see cref="ITurnToParameterVerticalAngle"/>).</summary>
        VerticalAngle = 2,
    }

    /// <summary>
    /// Kinds of optional features that modify a turn.
    /// </summary>
    public enum TurnToFeatureType
    {
        /// <summary>No feature.</summary>
        None = 0,
    }

    /// <summary>
    /// An optional feature that modifies a turn.
    /// </summary>
    public interface ITurnToFeature
    {
        /// <summary>
        /// The kind of feature.
        /// </summary>
        TurnToFeatureType Type { get; }
    }

    /// <summary>
    /// Where to turn to; the concrete kind is given by <see cref="Type"/>.
    /// </summary>
    public interface ITurnToParameter
    {
        /// <summary>
        /// The kind of parameter, which tells the interface it implements.
        /// </summary>
        TurnToParameterType Type { get; }
    }

    /// <summary>
    /// Turn to a horizontal and a vertical angle.
    /// </summary>
    public interface ITurnToParameterAngle : ITurnToParameter
    {
        /// <summary>
        /// The target direction in radians; the vertical angle must lie in the face 1 or face 2
        /// range of the instrument.
        /// </summary>
        SphericalAngles Angles { get; set; }
    }

    /// <summary>
    /// Turn to a horizontal angle, keeping the vertical angle.
    /// </summary>
    public interface ITurnToParameterHorizontalAngle : ITurnToParameter
    {
        /// <summary>
        /// The target horizontal angle in radians.
        /// </summary>
        double HorizontalAngle { get; set; }
    }

    /// <summary>
    /// Turn to a vertical angle, keeping the horizontal angle.
    /// </summary>
    public interface ITurnToParameterVerticalAngle : ITurnToParameter
    {
        /// <summary>
        /// The target vertical angle in radians; it must lie in the face 1 or face 2 range.
        /// </summary>
        double VerticalAngle { get; set; }
    }

    /// <summary>
    /// A turn-to parameter together with the features that modify the turn.
    /// </summary>
    public class TurnToSettings
    {
        private readonly List<ITurnToFeature> _features;

        /// <summary>
        /// Creates settings for a turn.
        /// </summary>
        /// <param name="parameter">Where to turn to.</param>
        /// <param name="features">Optional features of the turn.</param>
        public TurnToSettings(ITurnToParameter parameter, params ITurnToFeature[] features)
        {
            Parameter = parameter;
            _features = new List<ITurnToFeature>();
            if (features != null)
            {
                foreach (var feature in features)
                {
                    if (feature == null)
                    {
                        throw new ArgumentException("A turn-to feature must not be null.", "features");
                    }

                    _features.Add(feature);
                }
            }
        }

        /// <summary>
        /// Where to turn to.
        /// </summary>
        public ITurnToParameter Parameter { get; set; }

        /// <summary>
        /// The features that modify the turn.
        /// </summary>
        public IList<ITurnToFeature> Features
        {
            get { return _features; }
        }
    }
}
