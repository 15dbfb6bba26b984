using System;

namespace CsSCC.Example
{
    /// <summary>
    /// Creates an SCCProject, which loads the MSSCCI provider registered on the machine, prints
    /// whether its provider is valid, unloads the provider and prints it again.
    /// </summary>
    internal static class Program
    {
        private static void Main()
        {
            SCCProject project = new SCCProject();
            Console.WriteLine("Provider valid: " + project.IsValid());
            project.UnloadProvider();
            Console.WriteLine("Provider valid after unloading: " + project.IsValid());
        }
    }
}
