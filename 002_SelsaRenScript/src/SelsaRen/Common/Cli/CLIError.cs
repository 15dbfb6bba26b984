namespace SelsaRen.Common.Cli
{
    /// <summary>
    /// Exit codes of the file-processing errors shared by the command-line tools; each one is
    /// listed in the return-code table of CliSwitchCollection.
    /// </summary>
    public static class CLIError
    {
        /// <summary>
        /// The input could not be read into anything to process.
        /// </summary>
        public const int PARSE_ERROR = 2;

        /// <summary>
        /// A file could not be processed (an I/O error).
        /// </summary>
        public const int EXECUTION_FILE_ERROR = 3;

        /// <summary>
        /// The application has no right to write a file.
        /// </summary>
        public const int APPLICATION_CANT_WRITE_TO_FILE = 4;
    }
}
