// Stand-in for the maker's telemetry service: nothing leaves the machine and nothing is kept.
using System;

namespace SelsaRen.Common.ReactiveTelemetry
{
    /// <summary>
    /// Takes usage events (configuration, features, exceptions) and drops them: there is no
    /// telemetry service to send them to.
    /// </summary>
    public sealed class Telemetry
    {
        #region Fields

        private static readonly Telemetry s_instance = new Telemetry();

        #endregion

        #region Properties

        /// <summary>The one telemetry of the process.</summary>
        public static Telemetry Instance
        {
            get { return s_instance; }
        }

        #endregion

        #region Methods

        /// <summary>Records a configuration value.</summary>
        public void Config(string category, string name, object data)
        {
        }

        /// <summary>Records an exception.</summary>
        public void Exception(Exception ex, object data)
        {
        }

        /// <summary>Marks the start of a feature; returns the id that ends it.</summary>
        public Guid FeatureEnter(string category, string name)
        {
            return Guid.Empty;
        }

        /// <summary>Marks the end of the feature <paramref name="id"/>.</summary>
        public void FeatureExit(Guid id)
        {
        }

        /// <summary>Records a click inside a feature.</summary>
        public void FeatureClick(string name, string value)
        {
        }

        #endregion
    }
}
