namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.ComplianceConfiguration.Properties {
    using System;
    
    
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
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Agilent.MassSpectrometry.DataAnalysis.Quantitative.ComplianceConfiguration.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        internal static System.Drawing.Icon AppIcon {
            get {
                object obj = ResourceManager.GetObject("AppIcon", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap HELP {
            get {
                object obj = ResourceManager.GetObject("HELP", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap SAVE {
            get {
                object obj = ResourceManager.GetObject("SAVE", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to You have no permission to edit the compliance configuration.
        /// </summary>
        internal static string ExpMsg_NoPermissionToEditRole {
            get {
                return ResourceManager.GetString("ExpMsg_NoPermissionToEditRole", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Add Group
        /// </summary>
        internal static string Label_AddGroup {
            get {
                return ResourceManager.GetString("Label_AddGroup", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Add Role
        /// </summary>
        internal static string Label_AddRole {
            get {
                return ResourceManager.GetString("Label_AddRole", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to All Files
        /// </summary>
        internal static string Label_AllFiles {
            get {
                return ResourceManager.GetString("Label_AllFiles", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Group:
        /// </summary>
        internal static string Label_Group {
            get {
                return ResourceManager.GetString("Label_Group", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Move To
        /// </summary>
        internal static string Label_MoveTo {
            get {
                return ResourceManager.GetString("Label_MoveTo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Remove Group
        /// </summary>
        internal static string Label_RemoveGroup {
            get {
                return ResourceManager.GetString("Label_RemoveGroup", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Requires reason
        /// </summary>
        internal static string Label_RequiresReason {
            get {
                return ResourceManager.GetString("Label_RequiresReason", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Requires user validation
        /// </summary>
        internal static string Label_RequiresUserValidation {
            get {
                return ResourceManager.GetString("Label_RequiresUserValidation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Role:
        /// </summary>
        internal static string Label_Role {
            get {
                return ResourceManager.GetString("Label_Role", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Settings
        /// </summary>
        internal static string Label_Settings {
            get {
                return ResourceManager.GetString("Label_Settings", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to XML Files
        /// </summary>
        internal static string Label_XMLFiles {
            get {
                return ResourceManager.GetString("Label_XMLFiles", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The default configuration is loaded instead.
        /// </summary>
        internal static string Msg_LoadDefaultMapFile {
            get {
                return ResourceManager.GetString("Msg_LoadDefaultMapFile", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Remove the selected roles from all commands?
        /// </summary>
        internal static string Msg_MakeSureRemoveRole {
            get {
                return ResourceManager.GetString("Msg_MakeSureRemoveRole", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to This role already exists.
        /// </summary>
        internal static string Msg_RoleAlreadyExists {
            get {
                return ResourceManager.GetString("Msg_RoleAlreadyExists", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The configuration has changed. Do you want to save the changes?
        /// </summary>
        internal static string Msg_SaveChange {
            get {
                return ResourceManager.GetString("Msg_SaveChange", resourceCulture);
            }
        }
    }
}
