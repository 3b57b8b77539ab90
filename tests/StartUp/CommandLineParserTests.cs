/*
 * Checks how CommandLineParser maps arguments onto attributed properties and how it prints help
 * for them. Options declares switches of the kinds the parser knows, with aliases, parameter
 * kinds, a hidden flag and description keys, while the FixedGraphicsCommandLine cases cover a type
 * that takes a bare file argument. Parse fills a given object's properties, and
 * DisplayOptionDescriptions reads the same attributes from a type, looking descriptions up through
 * a ResourceManager that TableResources answers from a dictionary.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Resources;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.CommandLineParse;
using Xunit;
using FixedGraphicsCommandLine = Agilent.MassSpectrometry.DataAnalysis.Quantitative.ReportFixedGraphics.CommandLine;

namespace Agilent.MassSpectrometry.DataAnalysis.Tests.StartUp
{
    public class CommandLineParserTests
    {
        /// <summary>Switches of the kinds the programs declare.</summary>
        private class Options
        {
            /// <summary>
            /// Backing field for Instrument, whose setter validates before storing.
            /// </summary>
            private string m_instrument;

            /// <summary>
            /// Required means a value must follow; ParameterName becomes the &lt;BatchFolder&gt;
            /// placeholder in help.
            /// </summary>
            [CommandLineSwitch("BatchPath", ParameterName = "BatchFolder", ParameterType = CommandLineParameterType.Required, Description = "Desc_BatchPath")]
            [CommandLineSwitchAlias("bp")]
            public string BatchPath { get; set; }

            /// <summary>
            /// A flag with two aliases; help lists the name, then each alias, and a value that is
            /// not a boolean is refused.
            /// </summary>
            [CommandLineSwitch("help", Description = "Desc_Help")]
            [CommandLineSwitchAlias("?")]
            [CommandLineSwitchAlias("h")]
            public bool Help { get; set; }

            /// <summary>
            /// A flag can also take an explicit value, as with :false.
            /// </summary>
            [CommandLineSwitch("GenerateReportResults")]
            public bool GenerateReportResults { get; set; }

            /// <summary>
            /// Multiple lets the switch repeat, gathering the values in argument order.
            /// </summary>
            [CommandLineSwitch("ExcelReports", ParameterType = CommandLineParameterType.Multiple)]
            [CommandLineSwitchAlias("er")]
            public string[] ExcelReports { get; set; }

            /// <summary>
            /// Optional: given bare, the property is set to the empty string, and help writes the
            /// value in brackets.
            /// </summary>
            [CommandLineSwitch("user", ParameterType = CommandLineParameterType.Optional)]
            public string User { get; set; }

            /// <summary>
            /// File together with Required makes a path to a nonexistent file a parse error.
            /// </summary>
            [CommandLineSwitch("SettingsFile", ParameterType = CommandLineParameterType.Required | CommandLineParameterType.File)]
            public string SettingsFile { get; set; }

            /// <summary>
            /// RequiredValue with a setter that accepts only QQQ; its CommandLineException reaches
            /// the caller as thrown.
            /// </summary>
            [CommandLineSwitch("Instrument", ParameterType = CommandLineParameterType.RequiredValue)]
            public string Instrument
            {
                get { return m_instrument; }
                set
                {
                    if (value != "QQQ")
                        throw new CommandLineException("Unknown instrument " + value);
                    m_instrument = value;
                }
            }

            /// <summary>
            /// Hidden keeps the switch out of the help text.
            /// </summary>
            [CommandLineSwitch("culture", Hidden = true, ParameterType = CommandLineParameterType.Required)]
            public string Culture { get; set; }
        }

        /// <summary>
        /// A ResourceManager answering from a dictionary, so the help test needs no compiled
        /// resources.
        /// </summary>
        private sealed class TableResources : ResourceManager
        {
            private readonly Dictionary<string, string> m_strings;

            public TableResources(Dictionary<string, string> strings)
            {
                m_strings = strings;
            }

            public override string GetString(string name)
            {
                string value;
                // An unknown key gives null, as a ResourceManager does for a missing resource.
                return m_strings.TryGetValue(name, out value) ? value : null;
            }

            public override string GetString(string name, CultureInfo culture)
            {
                // The culture is ignored, so every lookup hits the same table.
                return GetString(name);
            }
        }

        [Fact]
        public void Parse_FillsSwitchesByNameOrAliasInEveryValueForm()
        {
            Options options = new Options();
            // Covers an alias in upper case with a colon, a value in the next argument, = as
            // separator, a repeated switch, an optional switch followed by another switch, and an
            // explicit false.
            new CommandLineParser().Parse(new[] { "-BP:C:\\Data\\Batch", "/h", "-GenerateReportResults:false", "-er", "t1.xlt,out1", "/ER=t2.xlt", "-user", "-Instrument", "QQQ" }, options);

            Assert.Equal("C:\\Data\\Batch", options.BatchPath);
            Assert.True(options.Help);
            Assert.False(options.GenerateReportResults);
            Assert.Equal(new[] { "t1.xlt,out1", "t2.xlt" }, options.ExcelReports);
            // -user was followed by a switch, so it got no value and became empty rather than
            // null.
            Assert.Equal("", options.User);
            Assert.Equal("QQQ", options.Instrument);
        }

        [Fact]
        public void Parse_FixedGraphicsCommandLine_TakesTheBareFileEvenAsAbsolutePath()
        {
            FixedGraphicsCommandLine cmd = new FixedGraphicsCommandLine();
            // The culture takes the next argument; the bare path starting with / is still taken as
            // the file, not as a switch.
            new CommandLineParser().Parse(new[] { "/culture", "de-DE", "/tmp/limits.fixedgraphics.xml" }, cmd);

            Assert.Equal("de-DE", cmd.Culture);
            Assert.Equal("/tmp/limits.fixedgraphics.xml", cmd.File);
        }

        [Fact]
        public void Parse_RefusesWhatTheSwitchesDoNotAllow()
        {
            CommandLineParser parser = new CommandLineParser();

            // In order: an unknown switch, a required value missing at the end or before another
            // switch, a switch given twice, a bare argument where no property takes one, two bare
            // files, a non-boolean value for a flag, and a Guid-named file under the temp folder,
            // which does not exist.
            Assert.Throws<CommandLineException>(() => parser.Parse(new[] { "-nosuch" }, new Options()));
            Assert.Throws<CommandLineException>(() => parser.Parse(new[] { "-bp" }, new Options()));
            Assert.Throws<CommandLineException>(() => parser.Parse(new[] { "-bp", "-h" }, new Options()));
            Assert.Throws<CommandLineException>(() => parser.Parse(new[] { "-bp:a", "-bp:b" }, new Options()));
            Assert.Throws<CommandLineException>(() => parser.Parse(new[] { "stray" }, new Options()));
            Assert.Throws<CommandLineException>(() => parser.Parse(new[] { "a.xml", "b.xml" }, new FixedGraphicsCommandLine()));
            Assert.Throws<CommandLineException>(() => parser.Parse(new[] { "-h:maybe" }, new Options()));
            Assert.Throws<CommandLineException>(() => parser.Parse(new[] { "-SettingsFile", Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N")) }, new Options()));

            // A setter's own refusal comes through unchanged.
            CommandLineException ex = Assert.Throws<CommandLineException>(() => parser.Parse(new[] { "-Instrument:GC" }, new Options()));
            // The message is the setter's own text, with nothing added.
            Assert.Equal("Unknown instrument GC", ex.Message);
        }

        [Fact]
        public void DisplayOptionDescriptions_ListsVisibleSwitchesWithTheirTextWrapped()
        {
            Dictionary<string, string> strings = new Dictionary<string, string>();
            strings["Desc_BatchPath"] = "The folder that holds the batch file and the sample data folders of the batch.";
            strings["Desc_Help"] = "Shows this help.";
            StringWriter writer = new StringWriter();

            // Width 60: help lines are wrapped to at most 60 characters.
            new CommandLineParser().DisplayOptionDescriptions(typeof(Options), new TableResources(strings), writer, 60);

            string text = writer.ToString();
            // Blank lines are dropped before the length check.
            string[] lines = text.Split(new[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries);
            Assert.Contains("/BatchPath:<BatchFolder> /bp", text);
            Assert.Contains("/help /? /h", text);
            Assert.Contains("/user[:<value>]", text);
            Assert.Contains("Shows this help.", text);
            Assert.DoesNotContain("culture", text);
            Assert.All(lines, line => Assert.True(line.Length <= 60, line));
            // The BatchPath text is longer than 60 characters, so it is wrapped; collapsing
            // whitespace must give it back whole.
            Assert.Contains("The folder that holds the batch file and the sample data folders of the batch.", System.Text.RegularExpressions.Regex.Replace(text, @"\s+", " "));
        }
    }
}
