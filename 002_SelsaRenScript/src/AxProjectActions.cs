/*
 * Defines the contract for opening, creating or editing a project through an accessor that wraps a
 * project file. ProjectAccessor extends Project with a second set of data-source details whose
 * base values mean "nothing to show": null text and images, -1 image indexes, DateTime.MinValue
 * and a single source. Only Database and Database2 must be supplied by a subclass. A factory
 * builds an accessor for a given file path, and the second factory interface adds two display
 * strings.
 */
using System;
using System.Drawing;
using SelsaRen.Common.Adonet;
using SelsaRen.Common.Crypto.Legacy;
using SelsaRen.Common.Files;
using SelsaRen.Common.Misc;
using SelsaRen.Common.SourceControl.Interfaces;

namespace SelsaRen.Script
{
    /// <summary>
    /// Project actions definition
    /// </summary>
    public class AxProjectActions
    {
        /// <summary>
        /// The kind of project action being carried out: creating, editing or opening.
        /// </summary>
        public enum ActionTypes
        {
            New,
            Edit,
            Open
        }

        /// <summary>
        /// Base for project accessors; it overrides Filter and CurrentExt to return null and makes
        /// reading and filling the project document succeed without doing anything.
        /// </summary>
        public abstract class ProjectAccessor : Project
        {
            public override string Filter
            {
                get { return null; }
            }

            public override string CurrentExt
            {
                get { return null; }
            }

            public virtual string DatasourceType1
            {
                get { return null; }
            }

            public virtual string DatasourceType2
            {
                get { return null; }
            }

            public virtual Image DatasourceImage
            {
                get { return null; }
            }

            public virtual Image Datasource2Image
            {
                get { return null; }
            }

            /// <summary>
            /// An image index of -1 stands for "no image"; each of the five index properties
            /// defaults to it.
            /// </summary>
            public virtual int DatasourceImageIndex1
            {
                get { return -1; }
            }

            public virtual int DatasourceImageIndex2
            {
                get { return -1; }
            }

            public virtual int DirectionImageIndex
            {
                get { return -1; }
            }

            public virtual int DatasourceLargeImageIndex1
            {
                get { return -1; }
            }

            public virtual int DatasourceLargeImageIndex2
            {
                get { return -1; }
            }

            public override void FillProjectDocument()
            { }

            /// <summary>
            /// Returns true without reading anything, so accessors that don't override it always
            /// report a successful read.
            /// </summary>
            public override bool ReadProjectDocument(bool firstTime)
            {
                return true;
            }

            public abstract string Database
            {
                get;
            }

            public abstract string Database2
            {
                get;
            }

            public virtual DateTime DateProcessed
            {
                get { return DateTime.MinValue; }
            }

            /// <summary>
            /// Defaults to a single source; callers would check this before reading Database2 or
            /// the second data-source details.
            /// </summary>
            public virtual bool HasTwoDataSources
            {
                get { return false; }
            }

            /// <summary>
            /// The flag selects which of the two data sources to fill; the base implementation
            /// fills neither.
            /// </summary>
            public virtual void FillDataSourceDetails(bool secondDataSource)
            {

            }
        }

        /// <summary>
        /// Project accessor factory
        /// </summary>
        public interface IProjectAccessorFactory
        {
            /// <summary>
            /// Gets the project accessor
            /// </summary>
            /// <param name="filePath">File path</param>
            ProjectAccessor GetProjectAccessor(string filePath);
        }

        public interface IProjectAccessorFactory2 : IProjectAccessorFactory
        {
            string ProcessedTitle { get; }
            string ProcessNowText { get; }
        }
    }
}
