using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using SelsaRen.Common.SourceControl;

namespace SelsaRen.Common.SC
{
    /// <summary>
    /// The source control drivers installed beside the program: every non-abstract
    /// <see cref="SourceControlImplementorDescriptor"/> in a SelsaRen.SourceControl.*.dll next to the
    /// entry assembly (or next to this library), keyed by unique name (case ignored).
    /// </summary>
    public class SourceControlDriverCollection : IEnumerable<SourceControlDriver>
    {
        #region Fields

        private const string DRIVER_FILES = "SelsaRen.SourceControl.*.dll";

        private static SourceControlDriverCollection s_instance;

        private readonly Dictionary<string, SourceControlDriver> m_drivers = new Dictionary<string, SourceControlDriver>(StringComparer.OrdinalIgnoreCase);

        #endregion

        #region Constructors

        private SourceControlDriverCollection()
        {
            Assembly entry = Assembly.GetEntryAssembly();
            IEnumerable<string> folders = new[] { entry == null ? null : entry.Location, typeof(SourceControlDriverCollection).Assembly.Location }
                .Where(location => !string.IsNullOrEmpty(location))
                .Select(Path.GetDirectoryName)
                .Distinct(StringComparer.OrdinalIgnoreCase);
            foreach (string file in folders.SelectMany(folder => Directory.GetFiles(folder, DRIVER_FILES)))
            {
                try
                {
                    foreach (Type type in Assembly.LoadFrom(file).GetExportedTypes())
                    {
                        if (!type.IsAbstract && typeof(SourceControlImplementorDescriptor).IsAssignableFrom(type) && type.GetConstructor(Type.EmptyTypes) != null)
                        {
                            SourceControlDriver driver = new SourceControlDriver((SourceControlImplementorDescriptor)Activator.CreateInstance(type));
                            m_drivers[driver.Descriptor.UniqueName] = driver;
                        }
                    }
                }
                catch (Exception e)
                {
                    // A driver that can't load is left out; the others stay usable.
                    Trace.TraceWarning("Source control driver '{0}' was not loaded: {1}", file, e);
                }
            }
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets the drivers, found on first use.
        /// </summary>
        public static SourceControlDriverCollection Instance
        {
            get
            {
                if (s_instance == null)
                {
                    s_instance = new SourceControlDriverCollection();
                }
                return s_instance;
            }
        }

        /// <summary>
        /// Gets the number of drivers.
        /// </summary>
        public int Count
        {
            get { return m_drivers.Count; }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Gets a driver by unique name.
        /// </summary>
        public bool TryGetValue(string uniqueName, out SourceControlDriver driver)
        {
            driver = null;
            return uniqueName != null && m_drivers.TryGetValue(uniqueName, out driver);
        }

        /// <summary>
        /// Enumerates the drivers.
        /// </summary>
        public IEnumerator<SourceControlDriver> GetEnumerator()
        {
            return m_drivers.Values.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        #endregion
    }
}
