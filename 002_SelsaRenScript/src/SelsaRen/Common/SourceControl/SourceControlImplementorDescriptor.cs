using SelsaRen.Common.SourceControl.Interfaces;

namespace SelsaRen.Common.SourceControl
{
    /// <summary>
    /// Describes an installed source control driver and creates its implementor.
    /// </summary>
    public abstract class SourceControlImplementorDescriptor
    {
        /// <summary>
        /// Creates a new implementor of the driver.
        /// </summary>
        public abstract ISourceControlImplementor ImplementorInstance();

        /// <summary>
        /// Gets the name the driver is known by.
        /// </summary>
        public abstract string UniqueName { get; }

        /// <summary>
        /// Gets the name shown to the user.
        /// </summary>
        public abstract string DisplayName { get; }
    }
}
