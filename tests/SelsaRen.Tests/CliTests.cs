using System;
using System.IO;
using SelsaRen.Common.Cli;
using Xunit;

namespace SelsaRen.Tests
{
    /// <summary>
    /// The command-line framework rules the console mode rests on, through a tiny tool.
    /// </summary>
    [Collection("Console")]
    public class CliTests
    {
        #region Tool

        [Flags]
        public enum Parts
        {
            [CliAlias("n")] None = 0,
            [CliAlias("a")] Author = 1,
            [CliAlias("cmt")] Comments = 2,
            [CliAlias("dft")] Default = Author | Comments
        }

        public enum Mode
        {
            structure,
            data
        }

        private class ToolSwitches : CliSwitchCollection
        {
            public readonly CliStringSwitch Server = new CliStringSwitch("s", "server", "server", "(local)");
            public readonly CliMultiStringSwitch Database = new CliMultiStringSwitch("d", "database", "databases");
            public readonly CliStringSwitch User = new CliStringSwitch("u", "user", "user");
            public readonly CliStringSwitch Password = new CliStringSwitch("p", "password", "password");
            public readonly CliBooleanSwitch Individual = new CliBooleanSwitch("in", "individual", "one file per object");
            public readonly CliBooleanSwitch CreateFile = new CliBooleanSwitch("cf", "create_file", "file per database");
            public readonly CliIntegerSwitch Batch = new CliIntegerSwitch("dbr", "data_batch_rows", "batch", 1000);
            public readonly CliEnumSwitch ModeSwitch = new CliEnumSwitch("m", "mode", "mode", typeof(Mode), Mode.structure);
            public readonly CliEnumSwitch PartsSwitch = new CliEnumSwitch("oe", "output_elements", "elements", typeof(Parts), Parts.Default);

            public ToolSwitches()
            {
                CliCategory connection = AddCategory("Connection", "Connection options");
                connection.Add(Server);
                connection.Add(Database);
                connection.Add(User);
                connection.Add(Password);
                CliCategory specific = AddCategory("Specific", "Specific options");
                specific.Add(Individual);
                specific.Add(CreateFile);
                specific.Add(Batch);
                specific.Add(ModeSwitch);
                specific.Add(PartsSwitch);
                Password.AddRequiredSwitch(User);
                CreateFile.AddIncompatibleSwitch(Individual);
            }
        }

        private class Tool : CliProcessor
        {
            public ToolSwitches Switches;
            public bool Processed;
            public Func<int> Work = () => 0;

            protected override CliSwitchCollection CreateSwitches()
            {
                return new ToolSwitches();
            }

            protected override void InitializeAndValidateOptions(CliSwitchCollection cliSwitches)
            {
                Switches = (ToolSwitches)cliSwitches;
                Switches.CheckIcompatibleAndRequiredSwitches();
            }

            protected override int Process()
            {
                Processed = true;
                WriteVerboseLine("verbose line");
                return Work();
            }
        }

        private static int Run(Tool tool, out string output, params string[] args)
        {
            TextWriter oldOut = Console.Out;
            TextWriter oldError = Console.Error;
            StringWriter writer = new StringWriter();
            Console.SetOut(writer);
            Console.SetError(writer);
            try
            {
                int code = tool.Run(args);
                output = writer.ToString();
                return code;
            }
            finally
            {
                Console.SetOut(oldOut);
                Console.SetError(oldError);
            }
        }

        #endregion

        #region Tests

        [Fact]
        public void ParsesTheFormsTheAutomationScriptsWrite()
        {
            Tool tool = new Tool();
            int code = Run(tool, out _, "/server:\"127.0.0.1,1433\"", "/database:Sample", "Other", "-u:sa",
                "/password:secret", "/individual", "/dbr:500", "/MODE:data", "/oe:a", "cmt");

            Assert.Equal(0, code);
            Assert.True(tool.Processed);
            Assert.Equal("127.0.0.1,1433", tool.Switches.Server.StringValue);
            Assert.Equal(new[] { "Sample", "Other" }, tool.Switches.Database.StringArray);
            Assert.Equal("u", tool.Switches.User.AppliedName);
            Assert.True(tool.Switches.Individual.BooleanValue);
            Assert.False(tool.Switches.CreateFile.IsApplied);
            Assert.Equal(500, tool.Switches.Batch.IntegerValue);
            Assert.Equal(Mode.data, (Mode)tool.Switches.ModeSwitch.Value);
            Assert.Equal(Parts.Default, (Parts)tool.Switches.PartsSwitch.Value);
            Assert.True(tool.Switches.PartsSwitch.HasValueOf(Parts.Comments));
            Assert.False(tool.Switches.PartsSwitch.HasValueOf(Parts.None));
        }

        [Fact]
        public void SwitchesNotGivenKeepTheirDefaults()
        {
            Tool tool = new Tool();
            Run(tool, out _, "/d:Sample", "/individual:false");

            Assert.False(tool.Switches.Server.IsApplied);
            Assert.Equal("(local)", tool.Switches.Server.StringValue);
            Assert.Equal(string.Empty, tool.Switches.User.StringValue);
            Assert.False(tool.Switches.Individual.BooleanValue);
            Assert.Equal(1000, tool.Switches.Batch.IntegerValue);
            Assert.Equal(Mode.structure, (Mode)tool.Switches.ModeSwitch.Value);
            Assert.False(tool.Switches.Verbose);
        }

        [Fact]
        public void NoneGivenWithOtherFlagsIsSeen()
        {
            Tool tool = new Tool();
            Run(tool, out _, "/d:Sample", "/oe:n,a");

            Assert.True(tool.Switches.PartsSwitch.HasValueOf(Parts.None));
            Assert.True(tool.Switches.PartsSwitch.HasValueOf(Parts.Author));
        }

        [Theory]
        [InlineData("/d:Sample", "/password:secret")]
        [InlineData("/d:Sample", "/create_file", "/individual")]
        [InlineData("/d:Sample", "/nosuch")]
        [InlineData("/s:x", "stray")]
        [InlineData("/d:Sample", "/dbr:many")]
        [InlineData("/d:Sample", "/mode:data", "structure")]
        [InlineData("/d:Sample", "/mode:both")]
        public void InvalidSwitchesEndWithExitCode5(params string[] args)
        {
            Tool tool = new Tool();
            int code = Run(tool, out string output, args);

            Assert.Equal(5, code);
            Assert.False(tool.Processed);
            Assert.NotEqual(string.Empty, output.Trim());
        }

        [Fact]
        public void HelpListsCategoriesValuesAndReturnCodes()
        {
            Tool tool = new Tool();
            int code = Run(tool, out string output, "/?");

            Assert.Equal(0, code);
            Assert.False(tool.Processed);
            Assert.Contains("Connection options:", output);
            Assert.Contains("/s, /server:<text>", output);
            Assert.Contains("Default [dft]", output);
            Assert.Contains("/v, /verbose", output);
            Assert.Contains("Return codes:", output);
            Assert.Contains("InvalidSwitches", output);
            Assert.True(output.IndexOf("Connection options:", StringComparison.Ordinal)
                < output.IndexOf("Additional options:", StringComparison.Ordinal));
        }

        [Fact]
        public void CliExceptionGivesItsExitCodeAndOtherErrorsGive1()
        {
            Tool failing = new Tool { Work = () => throw new CliException(21, "cannot connect") };
            Assert.Equal(21, Run(failing, out string output, "/d:Sample"));
            Assert.Contains("cannot connect", output);

            Tool crashing = new Tool { Work = () => throw new InvalidOperationException("boom") };
            Assert.Equal(1, Run(crashing, out output, "/d:Sample"));
            Assert.Contains("boom", output);
        }

        [Fact]
        public void VerboseOutputOnlyWithVerbose()
        {
            Run(new Tool(), out string quiet, "/d:Sample");
            Run(new Tool(), out string verbose, "/d:Sample", "/verbose");

            Assert.DoesNotContain("verbose line", quiet);
            Assert.Contains("verbose line", verbose);
        }

        #endregion
    }
}
