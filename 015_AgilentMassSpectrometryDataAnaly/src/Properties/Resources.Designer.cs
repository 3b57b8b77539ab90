namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.Report.Properties {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Agilent.MassSpectrometry.DataAnalysis.Quantitative.Report.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Overrides the current thread's CurrentUICulture property for all
        ///   resource lookups using this strongly typed resource class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to The batch file (in the folder's QuantResults)..
        /// </summary>
        internal static string CmdSwitchDesc_BatchFile {
            get {
                return ResourceManager.GetString("CmdSwitchDesc_BatchFile", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to The folder of the batch whose results are generated first..
        /// </summary>
        internal static string CmdSwitchDesc_BatchPath {
            get {
                return ResourceManager.GetString("CmdSwitchDesc_BatchPath", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Comma-separated ids of the compounds to report..
        /// </summary>
        internal static string CmdSwitchDesc_CompoundIds {
            get {
                return ResourceManager.GetString("CmdSwitchDesc_CompoundIds", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to A fixed graphics file (*.fixedgraphics.xml) whose axis limits the graphics use..
        /// </summary>
        internal static string CmdSwitchDesc_FixedGraphicsFile {
            get {
                return ResourceManager.GetString("CmdSwitchDesc_FixedGraphicsFile", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Displays this help..
        /// </summary>
        internal static string CmdSwitchDesc_Help {
            get {
                return ResourceManager.GetString("CmdSwitchDesc_Help", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to The instrument type, which sets the number formats..
        /// </summary>
        internal static string CmdSwitchDesc_Instrument {
            get {
                return ResourceManager.GetString("CmdSwitchDesc_Instrument", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Generates the report results without graphics..
        /// </summary>
        internal static string CmdSwitchDesc_NoGraphics {
            get {
                return ResourceManager.GetString("CmdSwitchDesc_NoGraphics", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Hides the startup logo..
        /// </summary>
        internal static string CmdSwitchDesc_NoLogo {
            get {
                return ResourceManager.GetString("CmdSwitchDesc_NoLogo", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to The report file made from the template (in the output folder unless rooted)..
        /// </summary>
        internal static string CmdSwitchDesc_OutputExcelFile {
            get {
                return ResourceManager.GetString("CmdSwitchDesc_OutputExcelFile", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to The folder of the report results and of the report..
        /// </summary>
        internal static string CmdSwitchDesc_OutputPath {
            get {
                return ResourceManager.GetString("CmdSwitchDesc_OutputPath", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to The password of the user..
        /// </summary>
        internal static string CmdSwitchDesc_Password {
            get {
                return ResourceManager.GetString("CmdSwitchDesc_Password", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to The printer the report is printed on..
        /// </summary>
        internal static string CmdSwitchDesc_Printer {
            get {
                return ResourceManager.GetString("CmdSwitchDesc_Printer", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to The format the report is published in..
        /// </summary>
        internal static string CmdSwitchDesc_PublishFormat {
            get {
                return ResourceManager.GetString("CmdSwitchDesc_PublishFormat", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Pushes the report to the task queue instead of making it now..
        /// </summary>
        internal static string CmdSwitchDesc_Queue {
            get {
                return ResourceManager.GetString("CmdSwitchDesc_Queue", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Comma-separated ids of the samples to report..
        /// </summary>
        internal static string CmdSwitchDesc_SampleIds {
            get {
                return ResourceManager.GetString("CmdSwitchDesc_SampleIds", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to A script file (C#, or VB for .vb) run before the report..
        /// </summary>
        internal static string CmdSwitchDesc_ScriptFile {
            get {
                return ResourceManager.GetString("CmdSwitchDesc_ScriptFile", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to The graphics settings file..
        /// </summary>
        internal static string CmdSwitchDesc_SettingsFile {
            get {
                return ResourceManager.GetString("CmdSwitchDesc_SettingsFile", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Makes one report per sample..
        /// </summary>
        internal static string CmdSwitchDesc_SingleSampleMode {
            get {
                return ResourceManager.GetString("CmdSwitchDesc_SingleSampleMode", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to The report template..
        /// </summary>
        internal static string CmdSwitchDesc_Template {
            get {
                return ResourceManager.GetString("CmdSwitchDesc_Template", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to The user who logs on to compliance..
        /// </summary>
        internal static string CmdSwitchDesc_User {
            get {
                return ResourceManager.GetString("CmdSwitchDesc_User", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to The instrument type '{0}' is not valid. Valid types: {1}..
        /// </summary>
        internal static string ErrMsg_InvalidInstrumentType {
            get {
                return ResourceManager.GetString("ErrMsg_InvalidInstrumentType", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to A logon is required: give /User and /Password..
        /// </summary>
        internal static string ErrMsg_LogonRequired {
            get {
                return ResourceManager.GetString("ErrMsg_LogonRequired", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Error: {0}.
        /// </summary>
        internal static string Error {
            get {
                return ResourceManager.GetString("Error", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Examples:.
        /// </summary>
        internal static string Examples {
            get {
                return ResourceManager.GetString("Examples", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Switches:.
        /// </summary>
        internal static string Switches {
            get {
                return ResourceManager.GetString("Switches", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Use: {0} /OutputPath:&lt;folder&gt; [switches].
        /// </summary>
        internal static string Use {
            get {
                return ResourceManager.GetString("Use", resourceCulture);
            }
        }
    }
}
