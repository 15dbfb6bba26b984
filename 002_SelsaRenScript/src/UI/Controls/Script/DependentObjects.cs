/*
 * Wraps a database's catalog objects and their dependencies in three nested levels for display and
 * selection: DatabaseDependencies holds ObjectDependencies, and each of those holds
 * DependentObject entries built from a row's Dependencies. Each entry exposes a name, a class and
 * a label for the direction of the relation. The Checked flag is stored only on
 * ObjectDependencies, and the database level reads and writes it through its children.
 */
using System;
using System.Collections.Generic;
using SelsaRen.Script.CoreProject;
using SelsaRen.Common.Scripting;
using SelsaRen.Common.DB;
using SelsaRen.Common.ExtendedPropertyEditor;
using SelsaRen.Common.Shared;
using SelsaRen.Common.ExtendedPropertyEditor.ExtendedMasterGrid;
using System.Windows.Forms;
namespace SelsaRen.Script.UI.Controls.Script
{
    /// <summary>
    /// Pairs an SQL object with the direction of its relation; Type and Name read through to the
    /// wrapped object, so it must not be null.
    /// </summary>
    class DependentObject
    {
        private ISqlObject m_sqlObject;
        private bool m_isDependent = true;

        public DependentObject(ISqlObject sqlObject, bool isDependent)
        {
            m_sqlObject = sqlObject;
            m_isDependent = isDependent;
        }

        public string DependencyType
        {
            get 
            {
                // Example: isDependent false gives "Referenced by:", true gives "Depends on:".
                if (!m_isDependent)
                {
                    return "Referenced by:";
                }

                return "Depends on:"; 
            }
        }

        public ISqlObject Object
        {
            get { return m_sqlObject; }
        }

        public SqlObjClass Type
        {
            get { return m_sqlObject.ObjectClass; }
        }

        public string Name
        {
            get { return m_sqlObject.Name; }
        }
    }

    class ObjectDependencies
    {
        private BaseRow m_co;
        /// <summary>
        /// New objects start selected.
        /// </summary>
        private bool m_checked = true;
        private DependentObject[] m_depArray;

        /// <summary>
        /// Copies the row's Dependencies once, so later changes to that collection do not show up
        /// in Dependencies.
        /// </summary>
        public ObjectDependencies(BaseRow catalogObject)
        {
            List<DependentObject> list = new List<DependentObject>();

            m_co = catalogObject;

            foreach (BaseRow objDependency in m_co.Dependencies.Values)
            {
                    // Every entry built here is marked dependent, so each one shows "Depends on:".
                    list.Add(new DependentObject(objDependency.Reference, true));
            }

            m_depArray = list.ToArray();
        }
        public string Name
        {
            get { return m_co.Name; }
        }

        public BaseRow Object
        {
            get { return m_co; }
        }

        public SqlObjClass Type
        {
            get { return m_co.Reference.ObjectClass; }
        }

        public bool Checked
        {
            get { return m_checked; }
            set { m_checked = value; }
        }

        public DependentObject[] Dependencies
        {
            get { return m_depArray; }
        }
    }

    class DatabaseDependencies
    {
        private DBInfo m_db;
        private ObjectDependencies[] m_deps;

        public DatabaseDependencies(DBInfo db, ObjectDependencies[] deps)
        {
            m_db = db;
            m_deps = deps;
        }

        public ObjectDependencies[] Dependencies
        {
            get { return m_deps; }
        }

        public string Name
        {
            get { return m_db.Name; }
        }

        /// <summary>
        /// Get is true if any child is checked and false for an empty array; set copies the value
        /// to every child, so a later get returns it unless the array is empty.
        /// </summary>
        public bool Checked
        {
            get
            {
                foreach (ObjectDependencies dep in m_deps)
                {
                    if (dep.Checked)
                    {
                        return true;
                    }
                }

                return false;
            }
            set
            {
                foreach (ObjectDependencies dep in m_deps)
                {
                    dep.Checked = value;
                }
            }
        }
    }
}
