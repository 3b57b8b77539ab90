/*
 * Covers the compliance configuration file, the configuration editor's Context and the runtime
 * ICompliance service: logon, role checks, permissions and the audit trail. xUnit builds a new
 * instance of the class for each test, so the constructor and Dispose run around every test. They
 * point the compliance home variable at a fresh temporary folder that holds a copy of the test
 * users file, and then clear it. LoadedContext prepares an editor Context the way the form does:
 * it logs an ICompliance on, injects it into the context's private field and loads the system
 * file. Most tests edit a loaded Context, then check it in memory, after Save, or after Export and
 * Import.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Reflection;
using System.Security;
using System.Windows.Forms;
using System.Xml;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.ComplianceConfiguration;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.Compliance;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.Compliance.Xml;
using Xunit;
using Context = Agilent.MassSpectrometry.DataAnalysis.Quantitative.ComplianceConfiguration.Context;
using Config = Agilent.MassSpectrometry.DataAnalysis.Quantitative.Compliance.Xml.ComplianceConfiguration;
using EditorSettings = Agilent.MassSpectrometry.DataAnalysis.Quantitative.ComplianceConfiguration.Properties.Settings;
using FileUtilities = Agilent.MassSpectrometry.DataAnalysis.Quantitative.UIUtils.FileUtilities;

namespace Agilent.MassSpectrometry.DataAnalysis.Tests.Compliance
{
    /// <summary>
    /// The compliance configuration file, the editor's context (004) and the compliance logon. Each test
    /// points QUANT_COMPLIANCE_HOME at a scratch folder holding the sign-in service's user file.
    /// </summary>
    public sealed class ComplianceTests : IDisposable
    {
        /// <summary>
        /// Created by the field initializer, which runs before the constructor body, so the folder
        /// already exists when the variable is set to point at it.
        /// </summary>
        private readonly TempFolder m_home = new TempFolder();

        public ComplianceTests()
        {
            // The variable is set first and the users file copied second. File.Copy without
            // overwrite throws if the target already exists, so each test depends on its own empty
            // folder.
            Environment.SetEnvironmentVariable(ComplianceFactory.HomeVariable, m_home.FullName);
            File.Copy(TestData.Path("Compliance", "users.txt"), ComplianceFactory.UsersFilePath);
        }

        public void Dispose()
        {
            // Setting the variable to null removes it from the process, so code that runs later
            // does not follow it to the deleted folder.
            Environment.SetEnvironmentVariable(ComplianceFactory.HomeVariable, null);
            m_home.Dispose();
        }

        /// <summary>
        /// A minimal command for HasPermission and AuditTrail. Its ActionString is the name plus
        /// "(1)", which the audit-trail test expects in the fourth log field.
        /// </summary>
        private sealed class TestCommand : IComplianceLightCommand
        {
            public TestCommand(string name) { Name = name; }
            public string Name { get; private set; }
            public string ActionString { get { return Name + "(1)"; } }
        }

        /// <summary>A context as EditorForm.OnLoad leaves it: logged on as admin, system file loaded.</summary>
        private static Context LoadedContext()
        {
            // The logged-on instance is written into the private m_compliance field by reflection
            // because no public setter is used here. Renaming that field breaks every test in this
            // class.
            Context context = new Context();
            ICompliance compliance = ComplianceFactory.CreateInstance(null);
            // admin/secret comes from the copied users.txt. Save later records this user in the
            // file.
            compliance.Logon("admin", "secret");
            typeof(Context).GetField("m_compliance", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(context, compliance);
            // Called only after the compliance field is set, as in the form's load. With no file
            // present, it writes the default configuration and then loads it.
            context.LoadSystemFile();
            return context;
        }

        [Fact]
        public void LoadSystemFile_WithNoFile_WritesAndLoadsTheDefault()
        {
            using (Context context = LoadedContext())
            {
                Assert.True(File.Exists(ComplianceConfigurationFile.DefaultFilePath));
                // IsDirty stays false after the default is written, because the loaded state
                // matches the file on disk.
                Assert.False(context.IsDirty);
                Assert.Equal(new[] { "Batch", "Method", "Report" }, context.GetGroupNames());
                Assert.Contains("CmdAddSample", context.GetCommandNames("Batch"));
                Assert.Equal(new[] { "QuantAdministrators", "QuantAnalysts" }, context.GetCommandRoles("GenerateReport"));
            }
        }

        [Fact]
        public void Save_BacksUpTheOldFileUnderItsSaveTimeAndWritesUserAndEdits()
        {
            using (Context context = LoadedContext())
            {
                // Read before Save, so the backup can be compared with the file exactly as it was.
                string before = File.ReadAllText(ComplianceConfigurationFile.DefaultFilePath);
                context.LogonRequired = true;
                // Removes QuantAnalysts from CmdAddSample. The reloaded context below shows that
                // this edit was written to disk.
                context.SetCommandRole("CmdAddSample", "QuantAnalysts", false);
                context.Save();

                Config saved = ComplianceConfigurationFile.Load(ComplianceConfigurationFile.DefaultFilePath, false);
                Assert.False(context.IsDirty);
                Assert.Equal("admin", saved.User);
                Assert.True(saved.LogonRequired);
                // The backup's name comes from the DateTime stored in the saved file, formatted
                // down to milliseconds (yyyyMMdd-HHmmss-fff). The test can only find the backup if
                // Save used that same time for both.
                DateTime t = saved.DateTime;
                string backup = Path.Combine(FileUtilities.GetFullPathName(EditorSettings.Default.BackupDirectory),
                    string.Format("compliance-{0:yyyyMMdd-HHmmss-fff}.xml", t));
                try
                {
                    Assert.Equal(before, File.ReadAllText(backup));
                }
                finally
                {
                    // Deleted even when the comparison fails, so a leftover backup cannot match a
                    // later run.
                    File.Delete(backup);
                }
                // A second context loads the file from disk again, so this checks what Save wrote
                // and not what the first context holds in memory.
                using (Context reloaded = LoadedContext())
                {
                    Assert.Equal(new[] { "QuantAdministrators" }, reloaded.GetCommandRoles("CmdAddSample"));
                }
            }
        }

        [Fact]
        public void ExportImportAndReset_MoveWholeConfigurations()
        {
            string exported = m_home.Combine("export.xml");
            using (Context context = LoadedContext())
            {
                // Three edits are made before the export: a role that no command uses, the
                // audit-trail flag and a redirect path.
                context.AddRole("QuantReviewers");
                context.AlwaysAuditTrail = true;
                context.Redirect = m_home.Combine("other.xml");
                context.Export(exported);

                // Reset drops all three edits and marks the context dirty, because nothing has
                // been saved.
                context.ResetToDefault();
                Assert.True(context.IsDirty);
                Assert.False(context.AlwaysAuditTrail);
                Assert.DoesNotContain("QuantReviewers", context.GetRoles());

                // Import brings back the whole exported configuration, redirect included. The
                // context stays dirty until it is saved.
                context.Import(exported);
                Assert.True(context.IsDirty);
                Assert.True(context.AlwaysAuditTrail);
                Assert.Equal(m_home.Combine("other.xml"), context.Redirect);
                // a role that no command uses survives the export
                Assert.Contains("QuantReviewers", context.GetRoles());
            }
        }

        [Fact]
        public void Settings_ATypedRedirectPathReachesTheConfiguration()
        {
            using (Context context = LoadedContext())
            using (SettingsControl control = new SettingsControl())
            {
                // The control is driven through IMapView: setting Context and then Update with
                // DataType.Settings fills it from the context.
                IMapView view = control;
                view.Context = context;
                view.Update(DataType.Settings, null);
                // The check box and text box are private fields, so they are reached by
                // reflection. Setting Checked and Text runs their change handlers, and those
                // handlers alone must carry the path into the context, since nothing else is
                // called before the assert.
                Func<string, object> field = name => typeof(SettingsControl).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(control);
                ((CheckBox)field("m_checkBoxLoadSettings")).Checked = true;
                ((TextBox)field("m_textBoxRedirect")).Text = m_home.Combine("site.xml");
                Assert.Equal(m_home.Combine("site.xml"), context.Redirect);
            }
        }

        [Fact]
        public void Export_ToAFolderThatCannotBeMade_IsAnAccessErrorThatTheEditorReports()
        {
            using (Context context = LoadedContext())
            {
                // The target folder would have to be made under UsersFilePath, which is an
                // existing file, so it cannot be created. Export surfaces this as
                // UnauthorizedAccessException.
                Assert.Throws<UnauthorizedAccessException>(() => context.Export(Path.Combine(ComplianceFactory.UsersFilePath, "x.xml")));
            }
        }

        [Fact]
        public void GroupRoles_AreRequiredOnlyWhenEveryCommandHasThem()
        {
            using (Context context = LoadedContext())
            {
                // After this, QuantAdministrators is still on every Batch command, so it is
                // required for the group, while QuantAnalysts is now on only some of them, so it
                // is mixed.
                context.SetCommandRole("CmdAddSample", "QuantAnalysts", false);
                List<string> required = new List<string>();
                List<string> mixed = new List<string>();
                context.GetGroupRoles("Batch", required, mixed);
                Assert.Equal(new[] { "QuantAdministrators" }, required);
                Assert.Equal(new[] { "QuantAnalysts" }, mixed);

                // A group role is applied to each command in the group, so CmdAddSample gets
                // QuantAnalysts back.
                context.SetGroupRole("Batch", "QuantAnalysts", true);
                // A reason required on a single command makes the group's state Indeterminate.
                // Setting it for the whole group makes it Required.
                context.SetCommandReasonRequired("CmdAddSample", true);
                Assert.Equal(new[] { "QuantAdministrators", "QuantAnalysts" }, context.GetCommandRoles("CmdAddSample"));
                Assert.Equal(Context.Indeterminate, context.GetGroupReasonRequired("Batch"));
                context.SetGroupReasonRequired("Batch", true);
                Assert.Equal(Context.Required, context.GetGroupReasonRequired("Batch"));

                // Removing a role also takes it off every command that had it.
                context.RemoveRole("QuantAnalysts");
                Assert.Equal(new[] { "QuantAdministrators" }, context.GetCommandRoles("CmdRemoveSample"));
                // Adding a role that already exists is refused with ArgumentException.
                Assert.Throws<ArgumentException>(() => context.AddRole("QuantAdministrators"));
            }
        }

        [Fact]
        public void Groups_TakeMovedCommandsAndAreRemovedOnlyWhenEmpty()
        {
            using (Context context = LoadedContext())
            {
                context.AddGroup("Extra");
                // MoveCommand moves the command rather than copying it: it appears in Extra and is
                // gone from Batch.
                context.MoveCommand("CmdAddSample", "Extra");
                Assert.Equal(new[] { "CmdAddSample" }, context.GetCommandNames("Extra"));
                Assert.DoesNotContain("CmdAddSample", context.GetCommandNames("Batch"));

                // A group that still holds a command cannot be removed. Once it is empty again,
                // removal works and the original group order returns.
                Assert.Throws<ArgumentException>(() => context.RemoveGroup("Extra"));
                context.MoveCommand("CmdAddSample", "Batch");
                context.RemoveGroup("Extra");
                Assert.Equal(new[] { "Batch", "Method", "Report" }, context.GetGroupNames());
            }
        }

        [Fact]
        public void Load_TellsBrokenXmlFromFilesThatAreNoConfiguration()
        {
            string broken = m_home.Combine("broken.xml");
            // The file breaks off after <Roles>, so it is not well-formed and parsing throws
            // XmlException.
            File.WriteAllText(broken, "<ComplianceConfiguration><Roles>");
            Assert.Throws<XmlException>(() => ComplianceConfigurationFile.Load(broken, true));

            string other = m_home.Combine("other.xml");
            // This file is well-formed XML but has a different root element, and Load refuses it
            // with SecurityException instead.
            File.WriteAllText(other, "<Batch />");
            Assert.Throws<SecurityException>(() => ComplianceConfigurationFile.Load(other, true));

            // A missing file surfaces as FileNotFoundException.
            Assert.Throws<FileNotFoundException>(() => ComplianceConfigurationFile.Load(m_home.Combine("none.xml"), false));
        }

        [Fact]
        public void Logon_RefusesAWrongPasswordAndGivesTheUsersRoles()
        {
            using (ICompliance compliance = ComplianceFactory.CreateInstance(null))
            {
                // CreateInstance registers the new object as ComplianceFactory.Instance. Disposing
                // it clears Instance again, as the check after the using block shows.
                Assert.Same(compliance, ComplianceFactory.Instance);
                // A wrong password and an unknown user both fail with SecurityException, and a
                // failed logon leaves the service holding no role.
                Assert.Throws<SecurityException>(() => compliance.Logon("admin", "wrong"));
                Assert.Throws<SecurityException>(() => compliance.Logon("nobody", "secret"));
                Assert.False(compliance.IsInRole("QuantAdministrators"));

                // The user name matches case-insensitively, and User keeps the casing as it was
                // typed.
                compliance.Logon("ADMIN", "secret");
                Assert.Equal("ADMIN", compliance.User);
                Assert.True(compliance.IsInRole("QuantAdministrators"));
                Assert.False(compliance.IsInRole("QuantAnalysts"));
            }
            Assert.Null(ComplianceFactory.Instance);

            // Without the users file the service counts as not installed, and creating an instance
            // throws LicenseException.
            File.Delete(ComplianceFactory.UsersFilePath);
            Assert.False(ComplianceFactory.IsInstalled);
            Assert.Throws<LicenseException>(() => ComplianceFactory.CreateInstance(null));
        }

        [Fact]
        public void DemandPermission_FollowsTheRolesOfTheRedirectedConfiguration()
        {
            Config config = ComplianceConfigurationFile.CreateDefault();
            config.LogonRequired = true;
            // Only this edit restricts the Report group's first command to administrators. The
            // analyst is refused GenerateReport below, although the default grants it to
            // QuantAnalysts.
            config.Groups[2].Commands[0].Roles = new[] { "QuantAdministrators" };
            string target = m_home.Combine("site.xml");
            ComplianceConfigurationFile.Save(target, config);
            // The system file holds nothing but Redirect, so LogonRequired and the roles must come
            // from the target file.
            Config system = new Config();
            system.Redirect = target;
            ComplianceConfigurationFile.Save(ComplianceConfigurationFile.DefaultFilePath, system);

            using (ICompliance compliance = ComplianceFactory.CreateInstance(null))
            {
                // InitConfiguration reads the system file and follows its redirect. LogonRequired
                // being true shows the target was loaded.
                compliance.InitConfiguration();
                Assert.True(compliance.LogonRequired);
                // a required logon comes first, even for commands open to everyone
                Assert.Throws<SecurityException>(() => compliance.DemandPermission("Unlisted"));

                compliance.Logon("analyst", "analyst");
                // analyst/analyst comes from users.txt. An unlisted command is open to any
                // logged-on user, and CmdAddSample keeps QuantAnalysts from the default.
                compliance.DemandPermission("Unlisted");
                compliance.DemandPermission("CmdAddSample");
                Assert.Throws<SecurityException>(() => compliance.DemandPermission("GenerateReport"));
                // HasPermission answers false where DemandPermission throws.
                Assert.False(compliance.HasPermission(new TestCommand("GenerateReport")));
            }
            // With the redirect target gone, InitConfiguration fails with SecurityException.
            File.Delete(target);
            using (ICompliance compliance = ComplianceFactory.CreateInstance(null))
            {
                Assert.Throws<SecurityException>(() => compliance.InitConfiguration());
            }
        }

        [Fact]
        public void AuditTrail_WritesListedCommandsAndFailsAsAuditTrailException()
        {
            string log = Path.Combine(m_home.FullName, "audittrail.log");
            using (ICompliance compliance = ComplianceFactory.CreateInstance(null))
            {
                compliance.Logon("admin", "secret");
                // Commands missing from the configuration are not audited, so no log file is
                // created for them.
                compliance.AuditTrail(new TestCommand("Unlisted"), null);
                Assert.False(File.Exists(log));
                compliance.AuditTrail(new TestCommand("CmdAddSample"), new InvalidOperationException("failed here"));
                // Each entry is one tab-separated line. Field 0 is not checked; fields 1 to 4 are
                // user, command name, ActionString and the exception message.
                string[] line = File.ReadAllLines(log)[0].Split('\t');
                Assert.Equal(new[] { "admin", "CmdAddSample", "CmdAddSample(1)", "failed here" }, new[] { line[1], line[2], line[3], line[4] });

                File.Delete(log);
                // A directory at the log path makes the write fail, and that failure reaches the
                // caller as AuditTrailException.
                Directory.CreateDirectory(log);
                Assert.Throws<AuditTrailException>(() => compliance.AuditTrail(new TestCommand("CmdAddSample"), null));
            }
        }
    }
}
