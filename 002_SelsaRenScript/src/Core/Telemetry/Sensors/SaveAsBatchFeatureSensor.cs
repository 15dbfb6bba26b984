using System;
using System.Windows.Forms;
using SelsaRen.Script.Enums;

namespace SelsaRen.Script.Core.Telemetry.Sensors
{
    using SelsaRen.Common.ReactiveTelemetry;

    public class SaveAsBatchFeatureSensor
    {
        private readonly Form m_batchForm;
        private readonly string m_featureCategory;
        private readonly string m_featureName;
        private Guid m_featureId;

        /// <summary>
        /// The constructor wires the form events itself, so calling InitEvents again would attach
        /// the handlers a second time.
        /// </summary>
        public SaveAsBatchFeatureSensor(string category, string name, Form batchForm)
        {
            m_featureCategory = category;
            m_featureName = name;
            m_batchForm = batchForm;
            InitEvents();

        }
        public OutputType OutputType { get; set; }
        public String CurrentFeatureString { get; set; }


        /// <summary>
        /// Initilaize the event. This method must be called before
        /// the Start and Feature method
        /// </summary>
        public void InitEvents()
        {
            // save as batch boxes form shown 
            m_batchForm.Shown += (o, e) =>
            {
                Start();
            };

            // save as batch boxes form closed window (X) 
            m_batchForm.FormClosed += (o, e) =>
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
            // The returned id is kept so Finished can close this same feature entry.
            this.m_featureId = Telemetry.Instance.FeatureEnter(m_featureCategory, m_featureName);
            // Every start also records one click, using whatever OutputType and
            // CurrentFeatureString hold at that moment.
            Click();
        }

        /// <summary>
        /// Mark the end point od SaveAsBatchBoxes feature with the
        /// correct category and name
        /// </summary>
        public void Finished()
        {
            // Exiting before any Start passes an empty Guid, because the field is never set
            // otherwise.
            Telemetry.Instance.FeatureExit(m_featureId);
        }

        /// <summary>
        ///  Marks a feature click, that may hold additional property data in the include dictionary. 
        ///  It uses the member variable "FeatureCategory" as featureName 
        ///  and add the additonal property string, "CurrentFeatureString"
        /// </summary>
        public void Click()
        {
            var name =  m_featureCategory + "." + m_featureName;
            string feature;
            switch (OutputType)
            {
                case OutputType.ScriptFolder:
                    feature = "ScriptFolder";
                    break;
                case OutputType.SourceControl:
                    feature = "SourceControl";
                    break;
                case OutputType.CSharp:
                    feature = "CSharpSolution";
                    break;
                case OutputType.NETExecutable:
                    feature = "ExecutableInstaller";
                    break;
                // Any OutputType not listed above is reported as SQLScript.
                default:
                    feature = "SQLScript";
                    break;
            }

            // CurrentFeatureString is appended directly after the output name with no separator;
            // null adds nothing.
            Telemetry.Instance.FeatureClick(name, feature + CurrentFeatureString);
        }

    }
}
