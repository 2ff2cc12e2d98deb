using System;
using System.Collections.Generic;
using System.Linq;

namespace Brimeto.Ssi.Connection
{
    /// <summary>
    /// What Connect needs: the connection type and its parameters. At most one parameter per
    /// parameter type is kept; adding another of the same type replaces it.
    /// </summary>
    public class ConnectionSettings
    {
        private readonly List<IConnectionParameter> _parameters = new List<IConnectionParameter>();

        public ConnectionSettings(ConnectionType connectionType)
        {
            ConnectionType = connectionType;
        }

        public ConnectionSettings(ConnectionType connectionType, IEnumerable<IConnectionParameter> parameters)
            : this(connectionType)
        {
            if (parameters == null)
            {
                throw new ArgumentNullException(nameof(parameters));
            }
            foreach (IConnectionParameter parameter in parameters)
            {
                AddParameter(parameter);
            }
        }

        public ConnectionSettings(ConnectionType connectionType, params IConnectionParameter[] parameters)
            : this(connectionType, (IEnumerable<IConnectionParameter>)(parameters ?? new IConnectionParameter[0]))
        {
        }

        public ConnectionType ConnectionType { get; }

        /// <summary>
        /// Adds the parameter, replacing one of the same parameter type.
        /// </summary>
        public void AddParameter(IConnectionParameter parameter)
        {
            if (parameter == null)
            {
                throw new ArgumentNullException(nameof(parameter));
            }
            _parameters.RemoveAll(p => p.Type == parameter.Type);
            _parameters.Add(parameter);
        }

        /// <summary>
        /// The first parameter implementing T, or null (default) when there is none.
        /// </summary>
        public T GetParameter<T>() where T : IConnectionParameter
        {
            return _parameters.OfType<T>().FirstOrDefault();
        }
    }
}
