/*
 * Holds the report generator's switches and turns them into report tasks. CommandLineParser sets
 * the properties through their CommandLineSwitch attributes, and Program then calls Run. Run
 * handles the logo, help and required output path, then _Run checks compliance and builds a task
 * list. That list holds an optional script task first, then the sub-tasks of a PushReportTask set
 * up from the switches. The task's sample and compound filters come from either the batch file or
 * the report result XML in the output folder. The tasks are either pushed onto the TaskQueue with
 * the configured notifications or processed in order on this thread. Run returns 0 on success and
 * -1 when the usage text is shown instead.
 */
using System;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.CommandLineParse;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.QueuedTask;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.UIUtils;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.Report.Properties;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using System.IO;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.Compliance;
using System.Xml;
using System.Xml.XPath;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.Report
{
    using InstrumentTypeEnum = InstrumentType;

    public class ReportGeneratorCommandLine
    {
        bool m_nologo;
        bool m_help;
        bool m_queue;
        string m_scriptFile;
        string m_batchPath;
        string m_batchFileName;
        string m_settingsFile;
        string m_fixedGraphicsFile;
        string m_outputPath;
        bool m_noGraphics;
        string m_reportFileName;
        string m_template;
        string m_printer;
        string m_publishFormat;
        InstrumentType m_instrumentType;
        bool m_singleSampleMode;
        /// <summary>
        /// A comma-separated list of short ids that GetIds parses, for example "1,2,5".
        /// </summary>
        string m_strSampleIds;
        string m_strCompoundIds;
        string m_user;
        string m_password;

        // Use with /help option
        [CommandLineSwitch("Help", Description = "CmdSwitchDesc_Help")]
        [CommandLineSwitchAlias("?")]
        public bool Help
        {
            get	{ return m_help; }
            set	{ m_help = value; }
        }

        [CommandLineSwitch("NoLogo", Description = "CmdSwitchDesc_NoLogo")]
        public bool NoLogo
        {
            get { return m_nologo; }
            set { m_nologo = value; }
        }

        // Use with /ScriptFile Option
        [CommandLineSwitch("ScriptFile", ParameterName = "ScriptFile", ParameterType = CommandLineParameterType.RequiredValue, Description = "CmdSwitchDesc_ScriptFile")]
        [CommandLineSwitchAlias("S")]
        public string ScriptFile
        {
            get { return m_scriptFile; }
            set { m_scriptFile = value; }
        }

        // Use with /BatchPath Option
        [CommandLineSwitch("BatchPath", ParameterName = "BatchFolder", ParameterType = CommandLineParameterType.RequiredValue, Description = "CmdSwitchDesc_BatchPath")]
        [CommandLineSwitchAlias("BP")]
        public string BatchPath
        {
            get { return m_batchPath; }
            set { m_batchPath = value; }
        }

        // Use with /BatchFile Option
        [CommandLineSwitch("BatchFile", ParameterName = "BatchFile", ParameterType = CommandLineParameterType.RequiredValue, Description = "CmdSwitchDesc_BatchFile")]
        [CommandLineSwitchAlias("BF")]
        public string BatchFileName
        {
            get { return m_batchFileName; }
            set { m_batchFileName = value; }
        }

        [CommandLineSwitch("NoGraphics", Description = "CmdSwitchDesc_NoGraphics")]
        [CommandLineSwitchAlias("NG")]
        public bool NoGraphics
        {
            get { return m_noGraphics; }
            set { m_noGraphics = value; }
        }

        // Use with /SettingsFile Option
        [CommandLineSwitch("SettingsFile", ParameterName = "SettingsFile", ParameterType = CommandLineParameterType.RequiredValue, Description = "CmdSwitchDesc_SettingsFile")]
        [CommandLineSwitchAlias("SF")]
        public string SettingsFile
        {
            get { return m_settingsFile; }
            set { m_settingsFile = value; }
        }

        // Use with /FixedGraphicsFile Option
        [CommandLineSwitch("FixedGraphicsFile", ParameterName = "FixedGraphicsFiles", ParameterType = CommandLineParameterType.RequiredValue, Description = "CmdSwitchDesc_FixedGraphicsFile")]
        [CommandLineSwitchAlias("FG")]
        public string FixedGraphicsFile
        {
            get { return m_fixedGraphicsFile; }
            set { m_fixedGraphicsFile = value; }
        }

        // Use with /OutputPath Option
        [CommandLineSwitch("OutputPath", ParameterName = "OutputPath", ParameterType = CommandLineParameterType.RequiredValue, Description = "CmdSwitchDesc_OutputPath")]
        [CommandLineSwitchAlias("OP")]
        public string OutputPath
        {
            get { return m_outputPath; }
            set { m_outputPath = value; }
        }

        // Use with /Template Option
        [CommandLineSwitch("Template", ParameterName = "Template", ParameterType = CommandLineParameterType.RequiredValue, Description = "CmdSwitchDesc_Template")]
        [CommandLineSwitchAlias("T")]
        public string Template
        {
            get { return m_template; }
            set { m_template = value; }
        }

        // Use with /OutputExcelFile Option
        [CommandLineSwitch("OutputExcelFile", ParameterName = "OutputExcelFile", ParameterType = CommandLineParameterType.RequiredValue, Description = "CmdSwitchDesc_OutputExcelFile")]
        [CommandLineSwitchAlias("EF")]
        public string ReportFileName
        {
            get { return m_reportFileName; }
            set { m_reportFileName = value; }
        }

        // Use with /Printer Option
        [CommandLineSwitch("Printer", ParameterName = "PrinterName", ParameterType = CommandLineParameterType.RequiredValue, Description = "CmdSwitchDesc_Printer")]
        [CommandLineSwitchAlias("P")]
        public string Printer
        {
            get { return m_printer; }
            set { m_printer = value; }
        }

        // Use with /Publish Option
        [CommandLineSwitch("Publish", ParameterName = "PublishFormat", ParameterType = CommandLineParameterType.RequiredValue, Description = "CmdSwitchDesc_PublishFormat")]
        public string PublishFormat
        {
            get { return m_publishFormat; }
            set { m_publishFormat = value; }
        }

        // Use with /Instrument Option
        [CommandLineSwitch("Instrument", ParameterName = "Instrument", ParameterType = CommandLineParameterType.RequiredValue, Description = "CmdSwitchDesc_Instrument")]
        [CommandLineSwitchAlias("I")]
        public string InstrumentType
        {
            // The getter returns the enum name of the stored value. If the switch was never given,
            // it returns the enum's default value.
            get { return m_instrumentType.ToString(); }
            set
            {
                try
                {
                    // Enum.Parse here is case-sensitive and throws ArgumentException for an
                    // unmatched name. That includes ArgumentNullException, which derives from it.
                    m_instrumentType = (InstrumentType)Enum.Parse(typeof(InstrumentType), value);
                }
                catch (ArgumentException)
                {
                    // This builds the list of valid choices for the error message from every enum
                    // value except Unknown, joined by ", ".
                    StringBuilder instrumentTypes = new StringBuilder();
                    foreach (InstrumentType instType in Enum.GetValues(typeof(InstrumentType)))
                    {
                        if (instType != InstrumentTypeEnum.Unknown)
                        {
                            if (0 < instrumentTypes.Length) instrumentTypes.Append(", ");
                            instrumentTypes.Append(instType.ToString());
                        }
                    }
                    StringBuilder sb = new StringBuilder();
                    sb.AppendFormat(Resources.ErrMsg_InvalidInstrumentType, value, instrumentTypes.ToString());
                    throw new CommandLineException(sb.ToString());
                }
            }
        }

        // Use with /SampleIds Option
        [CommandLineSwitch("SampleIds", ParameterName = "SampleIds", ParameterType = CommandLineParameterType.RequiredValue, Description = "CmdSwitchDesc_SampleIds")]
        public string SampleIds
        {
            get { return m_strSampleIds; }
            set { m_strSampleIds = value; }
        }

        [CommandLineSwitch("CompoundIds", ParameterName = "CompoundIds", ParameterType = CommandLineParameterType.RequiredValue, Description = "CmdSwitchDesc_CompoundIds")]
        public string CompoundIds
        {
            get { return m_strCompoundIds; }
            set { m_strCompoundIds = value; }
        }

        // Use with /SingleSampleMode Option
        [CommandLineSwitch("SingleSampleMode", Description = "CmdSwitchDesc_SingleSampleMode")]
        public bool SingleSampleMode
        {
            get { return m_singleSampleMode; }
            set { m_singleSampleMode = value; }
        }

        [CommandLineSwitch("User", ParameterName = "User", ParameterType = CommandLineParameterType.RequiredValue, Description = "CmdSwitchDesc_User")]
        public string User
        {
            get { return m_user; }
            set { m_user = value; }
        }

        [CommandLineSwitch("Password", ParameterName = "Password", ParameterType = CommandLineParameterType.RequiredValue, Description = "CmdSwitchDesc_Password")]
        public string Password
        {
            get { return m_password; }
            set { m_password = value; }
        }

        [CommandLineSwitch("Queue", Description = "CmdSwitchDesc_Queue")]
        [CommandLineSwitchAlias("Q")]
        public bool Queue
        {
            get { return m_queue; }
            set { m_queue = value; }
        }

        public int Run()
        {
            // The logo is printed before the help check, so the help text appears under it.
            if (!m_nologo)
            {
                Utilities.DisplayConsoleCopyright(typeof (Program).Assembly, System.Console.Out);
                System.Console.Out.WriteLine();
            }

            // Help takes priority over everything else. It returns 0 without checking the output
            // path and without building any tasks.
            if (m_help)
            {
                Usage(System.Console.Out);
                return 0;
            }

            // Every real run needs an output path. Without one, the usage text is shown and the
            // exit code is -1.
            if (String.IsNullOrEmpty(m_outputPath))
            {
                Usage(System.Console.Out);
                return -1;
            }

            return _Run();
        }

        private void CheckCompliance()
        {
            // When compliance is not installed, no logon or permission check is made at all.
            if (ComplianceFactory.IsInstalled)
            {
                using (AppCommandContext appContext = new AppCommandContext())
                {
                    using (ICompliance instance = ComplianceFactory.CreateInstance(appContext))
                    {
                        appContext.ComplianceLight = instance;
                        // Initialize configuration settings for the compliance package.
                         instance.InitConfiguration();

                         // A user name triggers a logon with the given password. Without a user,
                         // the run is refused only if the compliance package requires a logon. The
                         // SecurityException is one of the types that Program reports as a message
                         // with exit code -1.
                         if (!string.IsNullOrEmpty(m_user))
                         {
                             instance.Logon(m_user, m_password);
                         }
                         else if (instance.LogonRequired)
                         {
                             throw new System.Security.SecurityException(Resources.ErrMsg_LogonRequired);
                         }	
                        // Check if GenerateReport is allowed to run.
                        instance.DemandPermission("GenerateReport");
                    }
                }
            }
        }
        /// <summary>
        /// Builds the task list and then runs it or queues it. Compliance is checked before any
        /// task exists, so a refused user never gets to open a batch or read result files.
        /// </summary>
        private int _Run()
        {
            CheckCompliance();

            List<IQueuedTask> reportTasks = new List<IQueuedTask>();

            // The script task is added first. Because the list is run or pushed in order, the
            // script comes before the report sub-tasks.
            if (!String.IsNullOrEmpty(m_scriptFile))
            {
                // Create a new QuantScriptTask to execute the Script
                QuantScriptTask scriptTask = TaskQueue.CreateTask(typeof(QuantScriptTask)) as QuantScriptTask;
                scriptTask.ScriptFile = m_scriptFile;
                reportTasks.Add(scriptTask);
            }

            // Create a new PushReportTask to load and initialize report template
            PushReportTask pushReportTask = new PushReportTask();
            pushReportTask.OutputPath = m_outputPath;
            pushReportTask.InstrumentType = m_instrumentType;

            // For a reprocessed batch, get the batch folder, batch file and the settings file
            if (!String.IsNullOrEmpty(m_batchPath) && !String.IsNullOrEmpty(m_batchFileName))
            {
                pushReportTask.GenerateReportResults = true;
                pushReportTask.BatchFolder = m_batchPath;
                pushReportTask.BatchFile = m_batchFileName;
                // Graphics files are generated unless /NoGraphics was given.
                pushReportTask.GenerateGraphicsFiles = !m_noGraphics;

                if (!String.IsNullOrEmpty(m_settingsFile))
                {
                    pushReportTask.LoadGraphicsSettings = true;
                    pushReportTask.GraphicsSettingsFile = m_settingsFile;
                }
                if (!String.IsNullOrEmpty(m_fixedGraphicsFile))
                {
                    pushReportTask.LoadFixedGraphicsFile = true;
                    pushReportTask.FixedGraphicsFile = m_fixedGraphicsFile;
                }
            }

            // For running report only on specific sample IDs and Compound IDs
            // look in the batch or report_result xml for names for the sample ids
            AppCommandContext acontext = null;
            // The context and batch id are shared with GetSamples by ref. GetSamplesFromBatch
            // creates the context and overwrites the -1 with the id returned by OpenBatchTable.
            // The result XML path leaves both untouched.
            short bid = -1;
            // SingleSampleMode without /SampleIds still builds a sample list. In that case
            // GetSamplesFromBatch and GetSamplesFromResultXml return every sample.
            if (!String.IsNullOrEmpty(m_strSampleIds) || m_singleSampleMode)
            {              
                pushReportTask.Samples = GetSamples(ref acontext, ref bid);
            }
            if (!String.IsNullOrEmpty(m_strCompoundIds))
            {
                pushReportTask.Compounds = GetCompounds();
            }
            // GetSamplesFromBatch leaves the context it opened to the caller, so it is disposed
            // here once the filters are built.
            if (acontext != null)
            {
                acontext.Dispose();
                acontext = null;
            }

            pushReportTask.SingleSampleReport = m_singleSampleMode;

            // If a template file and output report file are specified, create a new ReportDestination
            ReportDestination dest;
            // A destination is created only when both the template and the output file are given.
            // The printer and publish format are copied as they are and may be null. Otherwise
            // Destinations is not set here.
            if (!String.IsNullOrEmpty(m_template) && !String.IsNullOrEmpty(m_reportFileName))
            {
                dest = new ReportDestination();
                dest.Template = m_template;
                dest.ReportFileName = m_reportFileName;
                dest.Printer = m_printer;
                dest.PublishFormat = m_publishFormat;
                pushReportTask.Destinations = new ReportDestination[]{ dest };
            }

            // Create the ReportTask Sub-Tasks to load and initialize report template, generate graphics and run report
            reportTasks.AddRange(pushReportTask.CreateSubTasks());

            // Enqueue the tasks in TaskQueue or Run them synchronously on this CPU
            if (0 < reportTasks.Count)
            {
                if (m_queue)
                {
                    // Setup notifications on completion of the tasks in TaskQueue
                    List<IQueuedTaskNotification> notifications = new List<IQueuedTaskNotification>();
                    // Each notification is created by reflection from the type name in the
                    // configuration. A name that Type.GetType cannot resolve gives null, and
                    // CreateInstance then throws.
                    foreach (QueuedTaskNotificationSetting notificationSetting in ReportTasksConfiguration.ClientNotifications)
                    {
                        Type type = Type.GetType(notificationSetting.Type);
                        notifications.Add((IQueuedTaskNotification)Activator.CreateInstance(type));
                    }

                    // The queue name is "ReportGenerator_" followed by this machine's name. Tasks
                    // are pushed as one array, in list order.
                    TaskQueue.PushTasks("ReportGenerator_" + Environment.MachineName, notifications.ToArray(), reportTasks.ToArray());
                }
                else
                {
                    // The tasks are processed one after another in list order. An exception from
                    // one task stops the rest and propagates to Main.
                    foreach (IQueuedTask task in reportTasks)
                    {
                        task.Process();
                    }
                }
            }
            else
            {
                Usage(System.Console.Out);
                return -1;
            }
            return 0;
        }

        /// <summary>
        /// Prints the usage line with the assembly name and then the switch descriptions. These are
        /// built by CommandLineParser from this class's CommandLineSwitch attributes, with their
        /// Description keys looked up in the resource manager and wrapped at 80 columns. The
        /// examples come last.
        /// </summary>
        internal static void Usage(System.IO.TextWriter writer)
        {
            string appName = typeof(Program).Assembly.GetName().Name;
            writer.WriteLine(Resources.Use, appName);
            writer.WriteLine();
            writer.WriteLine(Resources.Switches);
            writer.WriteLine();
            CommandLineParser commandLineParser = new CommandLineParser();
            commandLineParser.DisplayOptionDescriptions(typeof(ReportGeneratorCommandLine), Resources.ResourceManager, writer, 80);
            writer.WriteLine();
            writer.WriteLine(Resources.Examples, appName);
        }

        /// <summary>
        /// Splits on commas and parses each part as a short using the invariant culture. For
        /// example, "1, 2,5" gives [1, 2, 5], since surrounding spaces are allowed. Duplicates are
        /// kept. An empty part such as "1,,2" throws FormatException, and a value outside
        /// -32768..32767 throws OverflowException. Program does not list either type, so they end
        /// with exit code -2.
        /// </summary>
        private static List<short> GetIds(string strIds)
        {
            List<short> ids = new List<short>();
            string[] strArray = strIds.Split(',');
            for (int i = 0; i < strArray.Length; i++)
            {
                ids.Add(short.Parse(strArray[i], CultureInfo.InvariantCulture));
            }

            return ids;
        }

        private List<ReportFilterItem> GetSamples(ref AppCommandContext context, ref short batchId)
        {
            // With both batch folder and file given, the samples come from the batch itself.
            // Otherwise they come from the report result file inside the output folder.
            if (!String.IsNullOrEmpty(m_batchPath) && !String.IsNullOrEmpty(m_batchFileName))
            {
                return GetSamplesFromBatch(ref context, ref batchId, m_batchPath, m_batchFileName, m_strSampleIds);
            }
            else
            {
                string path = Path.Combine(m_outputPath, FileUtilities.ReportResultFileName);
                return GetSamplesFromResultXml(path, m_strSampleIds);
            }
        }

        private static List<ReportFilterItem> GetSamplesFromBatch(ref AppCommandContext context, ref short batchId, string batchFolder, string batchFile, string strSampleIds)
        {
            // The batch is opened only when the caller passed no context. batchId is set at that
            // point and used for the lookups below.
            if (context == null)
            {
                context = new AppCommandContext();
                context.NumberFormat = new NumericFormat(InstrumentTypeEnum.NOLCMS);
                batchId = context.BatchDataSet.OpenBatchTable(batchFolder, batchFile, true);
            }

            List<ReportFilterItem> samples = new List<ReportFilterItem>();
            QuantitationDataSet dataset = context.BatchDataSet;
            // No ids means every row of the batch table is used. A null sample name becomes an
            // empty string.
            if (String.IsNullOrEmpty(strSampleIds))
            {
                for (int i = 0, count = dataset.Batch.Count; i < count; i++)
                {
                    QuantitationDataSet.BatchRow row = dataset.Batch[i];
                    samples.Add(new ReportFilterItem(row.SampleID, row.IsSampleNameNull() ? String.Empty : row.SampleName));
                }
            }
            else
            {
                List<short> ids = GetIds(strSampleIds);

                for (int i = 0; i < ids.Count; i++)
                {
                    // The lookup uses the batch id returned by OpenBatchTable. Ids with
                    // no matching row are dropped silently.
                    QuantitationDataSet.BatchRow row = dataset.Batch.FindByBatchIDSampleID(batchId, ids[i]);
                    if (row != null)
                    {
                        samples.Add(new ReportFilterItem(row.SampleID, row.IsSampleNameNull() ? String.Empty : row.SampleName));
                    }
                }
            }

            return samples;
        }

        private static List<ReportFilterItem> GetSamplesFromResultXml(string path, string strSampleIds)
        {
            List<ReportFilterItem> samples = new List<ReportFilterItem>();
            // FileMode.Open throws if the result file is missing. FileNotFoundException is an
            // IOException, so Program prints its message and returns -1.
            using (FileStream fs = new FileStream(path, FileMode.Open, FileAccess.Read))
            {
                XmlNameTable nameTable = new NameTable();
                XmlNamespaceManager nsMgr = new XmlNamespaceManager(nameTable);
                // Elements in the result file live in the "Quantitation" namespace, bound here to
                // the prefix q for the XPath queries below.
                nsMgr.AddNamespace("q", "Quantitation");
                XmlReaderSettings readerSettings = new XmlReaderSettings();
                // While loading, DTDs are rejected and no external resources are resolved.
                readerSettings.DtdProcessing = DtdProcessing.Prohibit;
                readerSettings.XmlResolver = null;
                XPathDocument document;
                using (XmlReader reader = XmlReader.Create(fs, readerSettings))
                {
                    document = new XPathDocument(reader);
                }
                if (String.IsNullOrEmpty(strSampleIds))
                {
                    // Without ids, every Batch element becomes one sample. Its SampleID is read as
                    // an int and cast to short, and a missing SampleName gives an empty name.
                    XPathNodeIterator batchIterator = document.CreateNavigator().Select("/q:QuantitationDataSet/q:Batch", nsMgr);
                    while (batchIterator.MoveNext())
                    {
                        XPathNavigator sampleIdNavigator = batchIterator.Current.SelectSingleNode("./q:SampleID", nsMgr);
                        XPathNavigator sampleNameNavigator = batchIterator.Current.SelectSingleNode("./q:SampleName", nsMgr);
                        short sampleId = (short)sampleIdNavigator.ValueAsInt;
                        samples.Add(new ReportFilterItem(sampleId, sampleNameNavigator != null ? sampleNameNavigator.Value : String.Empty));
                    }
                }
                else
                {
                    List<short> ids = GetIds(strSampleIds);

                    // Unlike the batch lookup, ids with no matching row are kept here. For
                    // example, ids "3,9" where only 3 exists give two items, with 9 having an
                    // empty name.
                    for (int i = 0; i < ids.Count; i++)
                    {
                        // The predicate compares SampleID to the id, for example
                        // Batch[q:SampleID=3]. SelectSingleNode returns the SampleName of the
                        // first match.
                        XPathNavigator sampleNameNavigator = document.CreateNavigator().SelectSingleNode(String.Format(CultureInfo.InvariantCulture, "/q:QuantitationDataSet/q:Batch[q:SampleID={0}]/q:SampleName", ids[i]), nsMgr);
                        samples.Add(new ReportFilterItem(ids[i], sampleNameNavigator != null ? sampleNameNavigator.Value : String.Empty));
                    }
                }
            }
            return samples;
        }

        private List<ReportFilterItem> GetCompounds()
        {
            List<ReportFilterItem> compounds = new List<ReportFilterItem>();
            // Compound ids are not looked up anywhere. Each parsed id becomes a filter item with
            // an empty name, in the given order, including duplicates.
            List<short> ids = GetIds(m_strCompoundIds);

            for (int i = 0; i < ids.Count; i++)
            {
                compounds.Add(new ReportFilterItem(ids[i], String.Empty));
            }

            return compounds;
        }
    }
}
