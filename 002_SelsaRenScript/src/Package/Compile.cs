using System;
using System.CodeDom.Compiler;
using System.IO;
using System.Text;
using Microsoft.CSharp;
using SelsaRen.Common.SC;
using SelsaRen.Script.Properties;

namespace SelsaRen.Script.Package
{
    /// <summary>
    /// Compiles the sources of a generated package into an executable with the framework's C#
    /// CodeDom compiler (csc on .NET, mcs under Mono).
    /// </summary>
    internal static class Compile
    {
        #region Methods

        /// <summary>
        /// Compiles <paramref name="sources"/> into <paramref name="outputName"/>. The script file
        /// is embedded under its own file name, which is the name the generated code reads it by;
        /// the manifest, when it exists, is embedded as the Win32 manifest.
        /// </summary>
        /// <param name="sources">Source files.</param>
        /// <param name="resources">Resources in "file,logical name" form.</param>
        /// <param name="refs">Referenced assemblies.</param>
        /// <param name="mainClass">Class holding Main.</param>
        /// <param name="outputName">Path of the assembly to write.</param>
        /// <param name="manifestFile">Application manifest.</param>
        /// <param name="datFile">Script file to embed.</param>
        /// <param name="generateExecutable">True for an executable, false for a library.</param>
        /// <param name="compilerOptions">Further compiler switches.</param>
        /// <exception cref="CompileException">The compiler reported errors.</exception>
        public static void CompileAssembly(string[] sources, string[] resources, string[] refs, string mainClass,
            string outputName, string manifestFile, string datFile, bool generateExecutable, string compilerOptions)
        {
            var parameters = new CompilerParameters(refs, outputName)
            {
                GenerateExecutable = generateExecutable,
                GenerateInMemory = false,
                MainClass = mainClass,
                CompilerOptions = compilerOptions
            };

            parameters.EmbeddedResources.AddRange(resources);

            if (File.Exists(datFile))
            {
                parameters.EmbeddedResources.Add(datFile + "," + Path.GetFileName(datFile));
            }

            if (File.Exists(manifestFile))
            {
                parameters.CompilerOptions += " /win32manifest:\"" + manifestFile + "\"";
            }

            CompilerResults results;
            using (var provider = new CSharpCodeProvider())
            {
                results = provider.CompileAssemblyFromFile(parameters, sources);
            }

            if (!results.Errors.HasErrors)
            {
                return;
            }

            var details = new StringBuilder();
            foreach (CompilerError error in results.Errors)
            {
                if (!error.IsWarning)
                {
                    details.AppendLine(error.ToString());
                }
            }

            throw new CompileException(strings.CompileExceptionMsg, details.ToString());
        }

        #endregion
    }
}
