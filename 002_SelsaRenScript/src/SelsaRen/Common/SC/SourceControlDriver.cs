using SelsaRen.Common.SourceControl;
using SelsaRen.Common.SourceControl.Interfaces;

namespace SelsaRen.Common.SC
{
    /// <summary>
    /// An installed source control driver: its descriptor and, once asked for, its implementor.
    /// </summary>
    public class SourceControlDriver
    {
        #region Fields

        private readonly SourceControlImplementorDescriptor m_descriptor;
        private ISourceControlImplementor m_implementor;

        #endregion

        #region Constructors

        /// <summary>
        /// A driver described by a descriptor.
        /// </summary>
        public SourceControlDriver(SourceControlImplementorDescriptor descriptor)
        {
            m_descriptor = descriptor;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets the descriptor.
        /// </summary>
        public SourceControlImplementorDescriptor Descriptor
        {
            get { return m_descriptor; }
        }

        /// <summary>
        /// Gets the driver's implementor, created on first use and kept.
        /// </summary>
        public ISourceControlImplementor Implementor
        {
            get
            {
                if (m_implementor == null)
                {
                    m_implementor = m_descriptor.ImplementorInstance();
                }
                return m_implementor;
            }
        }

        #endregion
    }
}
