/*
 * Holds an SCCProvider in unmanaged memory: the constructor allocates and initializes it, and
 * UnloadProvider and IsValid forward to it through the stored pointer.
 */
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace CsSCC
{
    public class SCCProject
    {
        public unsafe SCCProject()
        {
            // AllocHGlobal memory is not moved by the garbage collector, so the raw pointer in
            // m_pProvider stays valid.
            SCCProvider* provider = (SCCProvider*)Marshal.AllocHGlobal(sizeof(SCCProvider));
            *provider = new SCCProvider();
            m_pProvider = provider;
        }

        public unsafe void UnloadProvider()
        {
            m_pProvider->Unload();
        }

        /// <summary>
        /// Returns the value of the source control connection
        /// </summary>
        public unsafe bool IsValid()
        {
            return m_pProvider->IsValid();
        }

        unsafe SCCProvider* m_pProvider;
    }
}
