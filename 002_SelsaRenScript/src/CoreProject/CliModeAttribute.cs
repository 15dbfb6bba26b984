/*
 * Attribute for fields that tags each with a SwitchMode, read back through the read-only Mode
 * property.
 */
using SelsaRen.Script.Enums;
using System;

namespace SelsaRen.Script.CoreProject
{
    [Serializable]
    [AttributeUsage(AttributeTargets.Field)]
    public class CliModeAttribute : Attribute
    {
        private SwitchMode m_mode;

        public CliModeAttribute(SwitchMode mode)
        {
            m_mode = mode;
        }

        public SwitchMode Mode
        {
            get { return m_mode; }
        }
    }

}
