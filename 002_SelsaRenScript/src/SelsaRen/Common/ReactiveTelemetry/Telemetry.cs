// Stand-in for the maker's telemetry service: nothing leaves the machine. Events are kept only in a
// short in-memory log, and only while the user's option allows it.
using System;
using System.Collections.Generic;
using System.Globalization;

namespace SelsaRen.Common.ReactiveTelemetry
{
    /// <summary>
    /// Records usage events (configuration, features, exceptions) while <see cref="Options"/> has
    /// telemetry on; with no options set, or the option off, every call is ignored.
    /// </summary>
    public sealed class Telemetry
    {
        #region Fields

        /// <summary>Most events the in-memory log keeps; older ones are dropped.</summary>
        public const int MaxEvents = 100;

        private static readonly Telemetry s_instance = new Telemetry();
        private readonly object m_lock = new object();
        private readonly List<string> m_events = new List<string>();
        private readonly Dictionary<Guid, string> m_openFeatures = new Dictionary<Guid, string>();

        #endregion

        #region Properties

        /// <summary>The one telemetry of the process.</summary>
        public static Telemetry Instance
        {
            get { return s_instance; }
        }

        /// <summary>The options that switch recording on or off.</summary>
        public ITelemetryOptions Options { get; set; }

        /// <summary>The recorded events, oldest first.</summary>
        public string[] Events
        {
            get
            {
                lock (m_lock)
                {
                    return m_events.ToArray();
                }
            }
        }

        private bool IsOn
        {
            get { return Options != null && Options.TelemetryOn; }
        }

        #endregion

        #region Methods

        /// <summary>Records a configuration value.</summary>
        public void Config(string category, string name, object data)
        {
            Record("config " + category + "/" + name + (data == null ? string.Empty : " " + data));
        }

        /// <summary>Records an exception by its type and message.</summary>
        public void Exception(Exception ex, object data)
        {
            if (ex != null)
            {
                Record("exception " + ex.GetType().FullName + ": " + ex.Message);
            }
        }

        /// <summary>Marks the start of a feature; returns the id that ends it.</summary>
        public Guid FeatureEnter(string category, string name)
        {
            if (!IsOn)
            {
                return Guid.Empty;
            }
            Guid id = Guid.NewGuid();
            lock (m_lock)
            {
                m_openFeatures[id] = category + "." + name;
            }
            Record("enter " + category + "." + name);
            return id;
        }

        /// <summary>Marks the end of the feature <paramref name="id"/>; an unknown id is ignored.</summary>
        public void FeatureExit(Guid id)
        {
            string feature;
            lock (m_lock)
            {
                if (!m_openFeatures.TryGetValue(id, out feature))
                {
                    return;
                }
                m_openFeatures.Remove(id);
            }
            Record("exit " + feature);
        }

        /// <summary>Records a click inside a feature.</summary>
        public void FeatureClick(string name, string value)
        {
            Record("click " + name + " " + value);
        }

        private void Record(string text)
        {
            if (!IsOn)
            {
                return;
            }
            lock (m_lock)
            {
                m_events.Add(DateTime.Now.ToString("s", CultureInfo.InvariantCulture) + " " + text);
                if (m_events.Count > MaxEvents)
                {
                    m_events.RemoveAt(0);
                }
            }
        }

        #endregion
    }
}
