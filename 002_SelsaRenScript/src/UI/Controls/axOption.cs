using System;
using DevExpress.XtraEditors;
using SelsaRen.Common.Scripting;

namespace SelsaRen.Script.UI.Controls
{
    /// <summary>
    /// Base of the option controls: each loads its values from the options it edits, saves them back,
    /// and resets them to their defaults.
    /// </summary>
    internal class axOption : XtraUserControl
    {
        #region Fields

        /// <summary>
        /// Object classes that Azure SQL Database does not have (CLR assemblies, Service Broker, event
        /// notifications).
        /// </summary>
        private static readonly SqlObjClass[] s_notSupportedInAzure =
        {
            SqlObjClass.Assembly, SqlObjClass.MessageType, SqlObjClass.Contract, SqlObjClass.Queue,
            SqlObjClass.Service, SqlObjClass.Route, SqlObjClass.RemoteServiceBinding, SqlObjClass.EventNotification
        };

        private bool m_azure;

        #endregion

        #region Methods

        /// <summary>
        /// Shows the options' values in the control.
        /// </summary>
        public virtual void LoadOptions()
        {
        }

        /// <summary>
        /// Writes the control's values back to the options.
        /// </summary>
        public virtual void SaveOptions()
        {
        }

        /// <summary>
        /// Puts the default values in the control.
        /// </summary>
        public virtual void SetDefault()
        {
        }

        /// <summary>
        /// Called when the page that holds the control is shown.
        /// </summary>
        public virtual void Activate()
        {
        }

        /// <summary>
        /// Called when the page that holds the control is left.
        /// </summary>
        public virtual void Deactivate()
        {
        }

        /// <summary>
        /// From now on the object classes that Azure SQL Database lacks are not offered.
        /// </summary>
        public void DisableObjectsNotSuppByAzure()
        {
            m_azure = true;
        }

        /// <summary>
        /// False for an object class that the connected Azure SQL Database lacks.
        /// </summary>
        protected bool SupportedInAzure(SqlObjClass cls)
        {
            return !m_azure || Array.IndexOf(s_notSupportedInAzure, cls) < 0;
        }

        #endregion
    }
}
