using System;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.Configuration
{
    /// <summary>
    /// Where the scripts of the Tools menu's actions lie: the "ScriptFolder" appSettings entry of the
    /// shared configuration; it may hold $(CustomerHome) (see UIUtils.FileUtilities.GetFullPathName).
    /// </summary>
    public static class ScriptConfiguration
    {
        public static string ScriptFolder
        {
            get { return UIConfiguration.GetValue("ScriptFolder", @"$(CustomerHome)\Scripts"); }
        }
    }
}
