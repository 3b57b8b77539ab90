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

        internal Resources() {
        }

        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("Agilent.MassSpectrometry.DataAnalysis.Quantitative.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        internal static global::System.Globalization.CultureInfo Culture {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        internal static global::System.Drawing.Bitmap ERROR {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("ERROR", resourceCulture))); }
        }

        internal static global::System.Drawing.Bitmap WARNING {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("WARNING", resourceCulture))); }
        }

        internal static global::System.Drawing.Bitmap INFORMATION {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("INFORMATION", resourceCulture))); }
        }

        /// <summary>
        ///   Looks up a localized string similar to &lt;ISTD not found&gt; (the ISTD name cell when the ISTD compound ID names no compound).
        /// </summary>
        internal static string CellText_ISTDNotFound {
            get { return ResourceManager.GetString("CellText_ISTDNotFound", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to &lt;none&gt; (the ISTD name cell of a compound without ISTD).
        /// </summary>
        internal static string CellText_NoIstd {
            get { return ResourceManager.GetString("CellText_NoIstd", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Message (the caption of the error list's message column).
        /// </summary>
        internal static string ErrorListColumn_Message {
            get { return ResourceManager.GetString("ErrorListColumn_Message", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Type (the caption of the error list's type column).
        /// </summary>
        internal static string ErrorListColumn_MessageType {
            get { return ResourceManager.GetString("ErrorListColumn_MessageType", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to This column cannot be edited. (a cell of a column that cannot be edited).
        /// </summary>
        internal static string Error_CannotEditColumn {
            get { return ResourceManager.GetString("Error_CannotEditColumn", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to No sample is opened. (browsing the acquisition method with no sample).
        /// </summary>
        internal static string Error_NoSampleIsOpened {
            get { return ResourceManager.GetString("Error_NoSampleIsOpened", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Enter an integer from {0} to {1}. (a parameter value out of its integer range).
        /// </summary>
        internal static string Msg_EnterIntegerRange {
            get { return ResourceManager.GetString("Msg_EnterIntegerRange", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Enter a number from {0} to {1}. (a parameter value out of its number range).
        /// </summary>
        internal static string Msg_EnterNumberRange {
            get { return ResourceManager.GetString("Msg_EnterNumberRange", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Targets: {0} of {1}   ISTDs: {2} of {3} (the method table's status: targets shown, targets, ISTDs shown, ISTDs).
        /// </summary>
        internal static string StatusTextFormat {
            get { return ResourceManager.GetString("StatusTextFormat", resourceCulture); }
        }
    }
}
