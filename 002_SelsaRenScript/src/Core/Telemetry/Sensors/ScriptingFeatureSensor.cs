using System;
using System.Windows.Forms;
using SelsaRen.Script.Enums;

namespace SelsaRen.Script.Core.Telemetry.Sensors
{
    using SelsaRen.Common.ReactiveTelemetry;

    public class ScriptingFeatureSensor
    {
        private readonly Form m_scriptingWizard;
        private readonly string m_featureCategory;
        private readonly string m_featureName;
        private Guid m_featureId;

        public ScriptingFeatureSensor(string category, string name, Form scriptingWizard)
        {
            m_featureCategory = category;
            m_featureName = name;
            m_scriptingWizard = scriptingWizard;
            // Events are hooked at construction, so showing the form starts the feature and
            // closing it ends it.
            InitEvents();

        }
        public string CurrentFeatureString { get; set; }


        /// <summary>
        /// Initilaize the event. This method must be called before
        /// the Start and Feature method
        /// </summary>
        private void InitEvents()
        {
            // save as batch boxes form shown 
            m_scriptingWizard.Shown += (o, e) =>
            {
                Start();
            };

            // save as batch boxes form closed window (X) 
            m_scriptingWizard.FormClosed += (o, e) =>
            {
                Finished();
            };
        }

        /// <summary>
        /// Mark the starting point od SaveAsBatchBoxes 
        /// feature with the correct category and name
        /// </summary>
        public void Start()
        {
            // Unlike the batch sensor, starting records no click; clicks come only from Click.
            this.m_featureId = Telemetry.Instance.FeatureEnter(m_featureCategory, m_featureName);
        }

        /// <summary>
        /// Mark the end point od SaveAsBatchBoxes feature with the
        /// correct category and name
        /// </summary>
        public void Finished()
        {
            // A close without an earlier show exits with an empty Guid.
            Telemetry.Instance.FeatureExit(m_featureId);
        }

        /// <summary>
        /// Refactor string value according the constructor values
        /// ScriptPlusData = StructureAndData, TSQL = SQLScript, CSharpSolution, ExecutableInstaller
        /// </summary>
        /// <returns></returns>
        private string RefactorCurrentString()
        {
            // Replacements run in order on the text, so "CSharp" becomes "CSharpSolution"; a
            // string already holding "CSharpSolution" would grow to "CSharpSolutionSolution".
            // Calling this with a null CurrentFeatureString throws.
            return CurrentFeatureString.Replace("Both", "StructureAndData")
                .Replace("TSQL", "SQLScript")
                .Replace("CSharp", "CSharpSolution")
                .Replace("NETExecutable", "ExecutableInstaller");
        }

        /// <summary>
        ///  Marks a feature click, that may hold additional property data in the include dictionary. 
        ///  It uses the member variable "FeatureCategory" as featureName 
        ///  and add the additonal property string, "CurrentFeatureString"
        /// </summary>
        public void Click()
        {
            // The click is reported under "category.name", for example "Scripting.Wizard".
            var name = m_featureCategory + "." + m_featureName;
            Telemetry.Instance.FeatureClick(name, RefactorCurrentString());
        }

    }
}
