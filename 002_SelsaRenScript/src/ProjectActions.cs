/*
 * Declares the shared parts used to open and describe a project: an enum of action kinds, factory
 * interfaces that return a ProjectAccessor for a file path, an interface through which data source
 * details are displayed, and the abstract ProjectAccessor base class. ProjectAccessor derives from
 * Project but stubs out the document handling, so subclasses only have to supply the database
 * names and may override the descriptive defaults.
 */
using System;
using System.Drawing;
using SelsaRen.Common.Db;
using SelsaRen.Common.Editor;
using SelsaRen.Common.Misc;
using SelsaRen.Common.SC;

namespace SelsaRen.Script
{
    public class ProjectActions
    {
        public enum ActionTypes
        { New, Edit, Open };

        public interface IProjectAccessorFactory
        {
            ProjectAccessor GetProjectAccessor(string filePath);
        }

        /// <summary>
        /// Adds two text properties to the basic factory for callers that also need them.
        /// </summary>
        public interface IProjectAccessorFactory2 : IProjectAccessorFactory
        {
            string ProcessedTitle { get; }

            string ProcessNowText { get; }
        };

        public interface IDataSourceDetails
        {
            Image DatasourceImage { set; }

            string HeaderText { get; set; }

            string FooterText { get; set; }

            string HeaderText1 { get; set; }

            string HeaderText2 { get; set; }

            string HeaderText3 { get; set; }

            string Description1 { get; set; }

            string Description2 { get; set; }

            string Description3 { get; set; }

            void SetDatasource(IDatabaseInfo dbi);

            void Clear();
        }

        /// <summary>
        /// Filter and CurrentExt return null, FillProjectDocument does nothing, and
        /// ReadProjectDocument reports success without reading anything.
        /// </summary>
        public abstract class ProjectAccessor : Project
        {
            public override string Filter => null;
            public override string CurrentExt => null;

            public abstract string Database { get; }

            public abstract string Database2 { get; }

            public virtual string DatasourceType1 => null;

            public virtual string DatasourceType2 => null;

            public virtual Image DatasourceImage => null;

            public virtual Image Datasource2Image => null;

            /// <summary>
            /// Every image index returns -1 unless a subclass overrides it.
            /// </summary>
            public virtual int DatasourceImageIndex1 => -1;

            public virtual int DatasourceImageIndex2 => -1;

            public virtual int DirectionImageIndex => -1;

            public virtual int DatasourceLargeImageIndex1 => -1;

            public virtual int DatasourceLargeImageIndex2 => -1;

            public override void FillProjectDocument()
            {
            }

            public override bool ReadProjectDocument(bool firstTime)
            {
                return true;
            }

            /// <summary>
            /// Returns DateTime.MinValue unless a subclass overrides it.
            /// </summary>
            public virtual DateTime DateProcessed => DateTime.MinValue;

            public virtual bool HasTwoDataSources => false;

            /// <summary>
            /// Does nothing here. Subclasses fill dd for the first or, when secondDataSource is
            /// true, the second source.
            /// </summary>
            public virtual void FillDataSourceDetails(bool secondDataSource, IDataSourceDetails dd)
            {
            }
        }
    };
}
