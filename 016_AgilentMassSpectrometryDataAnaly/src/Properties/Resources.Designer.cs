namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.Properties {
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
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Agilent.MassSpectrometry.DataAnalysis.Quantitative.Properties.Resources", typeof(Resources).Assembly);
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
        ///   Looks up a localized string similar to The folder of the batch..
        /// </summary>
        internal static string CmdSwitchDesc_BatchPath {
            get {
                return ResourceManager.GetString("CmdSwitchDesc_BatchPath", resourceCulture);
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
        ///   Looks up a localized string similar to Also writes each chromatogram as a text file of time and response..
        /// </summary>
        internal static string CmdSwitchDesc_IonTraceFiles {
            get {
                return ResourceManager.GetString("CmdSwitchDesc_IonTraceFiles", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Writes the report results only, no graphics..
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
        ///   Looks up a localized string similar to The folder that receives the report results and graphics; created if missing..
        /// </summary>
        internal static string CmdSwitchDesc_OutputPath {
            get {
                return ResourceManager.GetString("CmdSwitchDesc_OutputPath", resourceCulture);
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
        ///   Looks up a localized string similar to The report generation was canceled..
        /// </summary>
        internal static string ErrMsg_CancelSignalDetected {
            get {
                return ResourceManager.GetString("ErrMsg_CancelSignalDetected", resourceCulture);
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
        ///   Looks up a localized string similar to Error: .
        /// </summary>
        internal static string Error {
            get {
                return ResourceManager.GetString("Error", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Example:.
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
        ///   Looks up a localized string similar to Use: {0} /BatchPath:&lt;folder&gt; /BatchFile:&lt;file&gt; /OutputPath:&lt;folder&gt; [switches].
        /// </summary>
        internal static string Use {
            get {
                return ResourceManager.GetString("Use", resourceCulture);
            }
        }
    }
}
