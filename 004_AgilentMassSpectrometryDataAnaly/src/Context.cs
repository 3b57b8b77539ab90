#region Using directives

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Security;
using System.Globalization;

using ComplianceFactory = Agilent.MassSpectrometry.DataAnalysis.Quantitative.Compliance.ComplianceFactory;
using ComplianceConfigurationFile = Agilent.MassSpectrometry.DataAnalysis.Quantitative.Compliance.Xml.ComplianceConfigurationFile;
using CommandGroup = Agilent.MassSpectrometry.DataAnalysis.Quantitative.Compliance.Xml.CommandGroup;
using ICompliance = Agilent.MassSpectrometry.DataAnalysis.Quantitative.Compliance.ICompliance;
using IComplianceLight = Agilent.MassSpectrometry.DataAnalysis.Quantitative.Compliance.IComplianceLight;
using IComplianceLogon = Agilent.MassSpectrometry.DataAnalysis.Quantitative.Compliance.IComplianceLogon;
using IWin32Window = System.Windows.Forms.IWin32Window;
using DialogResult = System.Windows.Forms.DialogResult;
using FileUtilities = Agilent.MassSpectrometry.DataAnalysis.Quantitative.UIUtils.FileUtilities;
using Command = Agilent.MassSpectrometry.DataAnalysis.Quantitative.Compliance.Xml.Command;
using LogonUserDialog = Agilent.MassSpectrometry.DataAnalysis.Quantitative.Dialogs.LogonUserDialog;

#endregion // Using directives

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.ComplianceConfiguration
{
  using ComplianceConfiguration = Agilent.MassSpectrometry.DataAnalysis.Quantitative.Compliance.Xml.ComplianceConfiguration;

  /// <summary>
  /// Context is a collection of configuration information
  /// built from compliance.xml before it is committed to
  /// a different level. The Context can be discarded when
  /// the user cancels
  /// </summary>
  internal sealed class Context : IDisposable
  {
    // logon status
    internal const int NotRequired = 0;
    /// <summary>
    /// Return values of the group requirement getters: all commands set, none set, or mixed.
    /// </summary>
    internal const int Required = 1;
    internal const int Indeterminate = 2;
    // compliance 
    private ICompliance m_compliance;
    // events
    private const string Evt_ConfigurationLoaded = "ConfigurationLoaded";
    private const string Evt_RolesChanged = "RolesChanged";
    private const string Evt_ConfigurationChanged = "ConfigurationChanged";
    private EventHandlerList m_events;

    // dirty flag
    private bool m_dirty;

    private AppCommandContext m_appContext;

    private string m_path;

    // this is the current content
    private ComplianceConfiguration m_config;
    // smallest store of user roles that can be derived from
    // compliance management.
    // because sets are removed when no command mentions the role,
    // the role list has to be kept in place.
    private List<string> m_roles;

    /// <summary>
    /// default constructor
    /// </summary>
    internal Context()
    {
      m_appContext = new AppCommandContext();
      m_events = new EventHandlerList();
      m_config = new ComplianceConfiguration();
      m_roles = new List<string>();
    }

    #region IDisposable Members

    // destructor
    ~Context()
    {
      // With disposing false nothing is released. Members are freed only through Dispose().
      Dispose(false);
    }

    // dispose of this
    // user code calls Dispose
    public void Dispose()
    {
      Dispose(true);

      System.GC.SuppressFinalize(this);
    }


    // to dispose
    private void Dispose(bool disposing)
    {
      if (disposing)
      {
        // clear instance data and fields
        if (null != m_config)
        {
          m_config = null;
        }

        if (null != m_roles)
        {
          m_roles.Clear();
          m_roles = null;
        }
        if (null != m_events)
        {
          m_events.Dispose();
          m_events = null;
        }
        if (null != m_compliance)
        {
          // Releases the compliance object created in Initialize, along with the logon it holds.
          m_compliance.Dispose();
          m_compliance = null;
        }
        if (null != m_appContext)
        {
          m_appContext.Dispose();
          m_appContext = null;
        }
      }
    }
    #endregion // IDisposable Members


    internal bool IsDirty
    {
      get
      {
        return m_dirty;
      }
    }


    /// <summary>
    /// initialize the context with a logon
    /// </summary>
    /// <param name="parent">window object</param>
    /// <returns>true, if logon ok</returns>
    /// <exception cref="System.Security.SecurityException">bad logon</exception>
    internal bool Initialize(IWin32Window parent)
    {
      // get the compliance object
      m_compliance = ComplianceFactory.CreateInstance(m_appContext);

      string requiredRole = Properties.Settings.Default.RequiredRole;
      // if an override role is given, then prompt for user/pass
      // else just run with default logon
      if (!String.IsNullOrEmpty(requiredRole))
      {
        using (LogonUserDialog dialog = new LogonUserDialog())
        {
          dialog.Compliance = m_compliance;

          DialogResult dr = dialog.ShowDialog(parent);
          if (DialogResult.OK != dr)
          {
            // Cancel returns false without an exception. Only a wrong role throws.
            return false;
          }
        }

        // can only be here if user clicked OK
        // if the current user is not in the role,
        // we bail here
        if (false == m_compliance.IsInRole(requiredRole))
        {
          throw new SecurityException(Properties.Resources.ExpMsg_NoPermissionToEditRole);
        }
        // else fall through success
      }
      // fall through success
      return true;
    }

    /// <summary>
    /// reset the context configuration to defaults
    /// </summary>
    internal void ResetToDefault()
    {
      // default from a file
      ComplianceConfiguration conf = ComplianceConfigurationFile.CreateDefault();
      // SetMap still raises ConfigurationLoaded. Only the reset itself raises no event of its own.
      SetMap(conf);
      // Save will back up and then overwrite the system file at this path.
      m_path = ComplianceConfigurationFile.DefaultFilePath;
      m_dirty = true;
      // NOTE: do not fire an event here. This will be
      // a reset button in the UI that should be fairly
      // stable.
    }

    /// <summary>
    /// load the context from the system level file
    /// </summary>
    internal void LoadSystemFile()
    {
      Load(ComplianceConfigurationFile.DefaultFilePath);
    }

    /// <summary>
    /// revert to last saved configuration
    /// </summary>
    /// <param name="path">path to file</param>
    private void Load(string path)
    {
      ComplianceConfiguration conf = ComplianceConfigurationFile.Load(path, true);
      m_path = path;
      SetMap(conf);
      // Cleared after SetMap, so the freshly loaded file counts as unchanged.
      m_dirty = false;
    }

    /// <summary>
    /// build a map out of a configuration
    /// </summary>
    private void SetMap(ComplianceConfiguration config)
    {
      // Collects the union of declared roles and roles used by commands, without empty names or
      // duplicates.
      Dictionary<string, string> rolehash = new Dictionary<string, string>();

      // pick up any set roles
      if (null != config && null != config.Roles)
      {
        foreach (string role in config.Roles)
        {
          if (false == String.IsNullOrEmpty(role) && false == rolehash.ContainsKey(role))
          {
            rolehash.Add(role, role);
          }
        }
      }

      if (null != config && null != config.Groups)
      {
        foreach (CommandGroup group in config.Groups)
        {
          // always iterate all commands
          if (null != group.Commands)
          {
            foreach (Command command in group.Commands)
            {
              if (null != command.Roles)
              {
                foreach (string role in command.Roles)
                {
                  if (false == String.IsNullOrEmpty(role) && false == rolehash.ContainsKey(role))
                  {
                    rolehash.Add(role, role);
                  }
                }
              }
            }
          }
        }
      }

      // m_config and m_roles are both updated before the event fires, so handlers see the new
      // state. A null config is stored as is.
      m_config = config;

      // re-create roles 
      m_roles.Clear();
      m_roles.AddRange(rolehash.Keys);

      // This fires even from ResetToDefault and Import, whatever the notes there say about events.
      FireEvent(Evt_ConfigurationLoaded, EventArgs.Empty);
    }


    /// <summary>
    /// save the current settings to the config file
    /// </summary>
    internal void Save()
    {
      // first make a backup of the old file
      string saveDir = Properties.Settings.Default.BackupDirectory;
      saveDir = FileUtilities.GetFullPathName(saveDir);
      if (false == Directory.Exists(saveDir))
      {
        Directory.CreateDirectory(saveDir);
      }

      // build a file name with date
      string fileName = System.IO.Path.GetFileNameWithoutExtension(m_path);
      string fileExt = System.IO.Path.GetExtension(m_path);

      DateTime saveTime = DateTime.Now;
      // Builds a suffix like "-YYYYMMDD-hhmmss-fff" with zero padding (month 3 gives "03",
      // millisecond 7 gives "007"). The invariant culture keeps the digits the same on every
      // locale, so backups of one file sort by time.
      string saveTimeString = string.Format(CultureInfo.InvariantCulture, "-{0}{1:D2}{2:D2}-{3:D2}{4:D2}{5:D2}-{6:D3}",
        saveTime.Year, saveTime.Month, saveTime.Day,
        saveTime.Hour, saveTime.Minute, saveTime.Second, saveTime.Millisecond);
      fileName += (saveTimeString + fileExt);

      string saveTo = System.IO.Path.Combine(saveDir, fileName);
      // File.Copy does not overwrite, so a backup with the same name or a missing source file
      // makes Save throw here, before the settings file is written or the dirty flag cleared.
      File.Copy(m_path, saveTo);

      // update and save
      IComplianceLight current = m_compliance;
      m_config.User = current.User;
      // The same instant names the backup and is stored in the file, so the two can be matched.
      m_config.DateTime = saveTime;
      // Writing the role list back keeps roles that no command uses. SetMap would lose them
      // otherwise, because it rebuilds roles only from config.Roles and command roles.
      m_config.Roles = m_roles.ToArray();
      ComplianceConfigurationFile.Save(m_path, m_config);

      m_dirty = false;
    }

    //
    // methods to export/import, i.e. create a new context 
    // from this, (i.e. not yet check in) or load another file
    // like an update
    // 

    /// <summary>
    /// import a file into the context
    /// </summary>
    internal void Import(string path)
    {
      ComplianceConfiguration conf = ComplianceConfigurationFile.Load(path, true);
      // m_path is kept, so a later Save writes the imported content over the file loaded before.
      // The dirty flag is set because that file no longer matches.
      SetMap(conf);
      m_dirty = true;
    }

    /// <summary>
    /// create a new file from the context
    /// </summary>
    internal void Export(string path)
    {
      // update and save
      m_config.Roles = m_roles.ToArray();
      ComplianceConfigurationFile.Save(path, m_config);
    }



    /// <summary>
    /// LogonRequired property accessor
    /// </summary>
    internal bool LogonRequired
    {
      get
      {
        return m_config.LogonRequired;
      }
      set
      {
        m_config.LogonRequired = value;
        m_dirty = true;
      }
    }

    /// <summary>
    /// AlwaysAuditTrail property accessor
    /// </summary>
    internal bool AlwaysAuditTrail
    {
      get
      {
        return m_config.AlwaysAuditTrail;
      }
      set
      {
        m_config.AlwaysAuditTrail = value;
        m_dirty = true;
      }
    }

    /// <summary>
    /// Redirect property accessor
    /// </summary>
    internal string Redirect
    {
      get
      {
        return m_config.Redirect;
      }
      set
      {
        m_config.Redirect = value;
        m_dirty = true;
      }
    }

    /// <summary>
    /// get all group names
    /// </summary>
    internal string[] GetGroupNames()
    {
      List<string> names = new List<string>();
      if (null != m_config && null != m_config.Groups)
      {
        string name;
        foreach (CommandGroup group in m_config.Groups)
        {
          name = group.Name;
          if (false == String.IsNullOrEmpty(name) && false == names.Contains(name))
          {
            names.Add(name);
          }
        }
      }

      // List.Sort on strings uses the current culture's comparer, so the order can vary by locale.
      names.Sort();
      return names.ToArray();
    }

    /// <summary>
    /// get all command names
    /// </summary>
    internal string[] GetCommandNames(string groupName)
    {
      List<string> names = new List<string>();
      if (null != m_config && null != m_config.Groups)
      {
        foreach (CommandGroup group in m_config.Groups)
        {
          if (group.Name == groupName)
          {
            if (null != group.Commands)
            {
              foreach (Command command in group.Commands)
              {
                if (false == String.IsNullOrEmpty(command.Name) && false == names.Contains(command.Name))
                {
                  names.Add(command.Name);
                }
              }
            }
          }
        }
      }
      // always sort different sets of names
      names.Sort();
      return names.ToArray();
    }

    /// <summary>
    /// get the collection of all roles
    /// </summary>
    internal string[] GetRoles()
    {
      return m_roles.ToArray();
    }

    /// <summary>
    /// get the roles that are set for a command
    /// </summary>
    internal string[] GetCommandRoles(string commandName)
    {
      List<string> roles = new List<string>();
      Command command = SearchCommand(commandName);
      if (null != command && null != command.Roles)
      {
        foreach (string role in command.Roles)
        {
          // BinarySearch needs a sorted list, hence the Sort after every Add. Input {"b","a","b"}
          // gives {"a","b"}.
          if (0 > roles.BinarySearch(role))
          {
            roles.Add(role);
            roles.Sort();
          }
        }
      }
      return roles.ToArray();
    }

    /// <summary>
    /// set a command to require a role or not
    /// </summary>
    internal void SetCommandRole(string command, string role, bool required)
    {
      m_dirty = true;
      Command cmd = SearchCommand(command);
      if (null != cmd)
      {
        SetCommandRole(cmd, role, required);
      }
    }

    private void SetCommandRole(Command command, string role, bool required)
    {
      List<string> roles = new List<string>();
      if (null != command.Roles)
      {
        roles.AddRange(command.Roles);
      }
      if (required)
      {
        if (false == roles.Contains(role))
        {
          roles.Add(role);
        }
      }
      else
      {
        if (roles.Contains(role))
        {
          roles.Remove(role);
        }
      }
      roles.Sort();
      // An empty role list is stored as null, not as an empty array. m_roles is not touched, so
      // the known roles are managed only through AddRole and RemoveRole.
      command.Roles = roles.Count == 0 ? null : roles.ToArray();
      m_dirty = true;
    }


    /// <summary>
    /// get the roles required by all commands in a group
    /// </summary>
    /// <param name="groupName">group name</param>
    /// <param name="required">roles each command has</param>
    /// <param name="indetermined">roles any command has</param>
    internal void GetGroupRoles(string groupName, List<string> required, List<string> indetermined)
    {
      CommandGroup group = SearchGroup(groupName);
      if (null == group || null == group.Commands)
      {
        return;
      }
      // hash and increment - when a role occurs
      // as often as the number of commands, then the
      // role is required for all in the group
      // else it is indeterminate
      Dictionary<string, int> indme = new Dictionary<string, int>();
      // Results are appended to the caller's lists, which are not cleared first.
      foreach (Command command in group.Commands)
      {
        if (null != command.Roles)
        {
          foreach (string r in command.Roles)
          {
            if (indme.ContainsKey(r))
            {
              indme[r]++;
            }
            else
            {
              indme[r] = 1;
            }
          }
        }
      }
      // diff each role
      foreach (string r in indme.Keys)
      {
        // This relies on each command listing a role once, which SetCommandRole keeps. With 3
        // commands, a role on all 3 is required and a role on 1 or 2 is indeterminate. A role on
        // none goes to neither list.
        if (indme[r] == group.Commands.Length)
        {
          required.Add(r);
        }
        else
        {
          indetermined.Add(r);
        }
      }
    }

    /// <summary>
    /// set a role in a whole group
    /// </summary>
    internal void SetGroupRole(string groupName, string role, bool required)
    {
      m_dirty = true;
      CommandGroup group = SearchGroup(groupName);
      if (null != group)
      {
        if (null != group.Commands)
        {
          foreach (Command command in group.Commands)
          {
            SetCommandRole(command, role, required);
          }
        }
      }
    }

    /// <summary>
    /// determine the validation required for a command
    /// </summary>
    internal bool GetCommandUserValidationRequired(string commandName)
    {
      Command command = SearchCommand(commandName);
      if (null == command)
      {
        return false;
      }
      return command.RequireUserValidation;
    }

    /// <summary>
    /// set a command to require/not require validation
    /// </summary>
    internal void SetCommandUserValidationRequired(string commandName, bool required)
    {
      Command command = SearchCommand(commandName);
      if (null != command)
      {
        m_dirty = true;
        command.RequireUserValidation = required;
      }
      // Set whether or not the command was found.
      m_dirty = true;
    }

    /// <summary>
    /// is reason required for a command
    /// </summary>
    internal bool GetCommandReasonRequired(string commandName)
    {
      Command command = SearchCommand(commandName);
      if (null == command)
      {
        return false;
      }
      return command.RequireReason;
    }

    /// <summary>
    /// set a command to require/not require reason
    /// </summary>
    internal void SetCommandReasonRequired(string commandName, bool required)
    {
      Command command = SearchCommand(commandName);
      if (null != command)
      {
        m_dirty = true;
        command.RequireReason = required;
      }
      // Set whether or not the command was found.
      m_dirty = true;
    }

    /// <summary>
    /// get requirement status for all commands in a group
    /// </summary>
    internal int GetGroupUserValidationRequired(string groupName)
    {
      int ret = (int)NotRequired;

      CommandGroup group = SearchGroup(groupName);
      if (null == group)
      {
        return ret;
      }
      bool? required = null;
      if (null != group.Commands)
      {
        foreach (Command command in group.Commands)
        {
          // The first command sets the baseline, and the first one that differs ends the scan as
          // Indeterminate. A group that is missing or has no commands reports NotRequired.
          if (null == required)
          {
            required = command.RequireUserValidation;
            continue;
          }
          if (command.RequireUserValidation != required)
          {
            return ret = (int)Indeterminate;
          }
        }
      }
      if (null == required || false == required.Value)
      {
        return (int)NotRequired;
      }
      return (int)Required;
    }

    /// <summary>
    /// set requirement for all commands in a group
    /// </summary>
    internal void SetGroupUserValidationRequired(string groupName, bool required)
    {
      CommandGroup group = SearchGroup(groupName);
      // An unknown group returns without setting the dirty flag. The command setters set it even
      // when no command matches.
      if (null == group)
      {
        return;
      }
      if (null != group.Commands)
      {
        foreach (Command command in group.Commands)
        {
          command.RequireUserValidation = required;
        }
      }
      m_dirty = true;
    }

    /// <summary>
    /// get requirement status for all commands in a group
    /// </summary>
    internal int GetGroupReasonRequired(string groupName)
    {
      CommandGroup group = SearchGroup(groupName);
      if (null == group)
      {
        return (int)NotRequired;
      }
      bool? required = null;
      if (null != group.Commands)
      {
        // Same tri-state rule as for user validation: all true gives Required, all false or none
        // gives NotRequired, and a mix gives Indeterminate.
        foreach (Command command in group.Commands)
        {
          if (null == required)
          {
            required = command.RequireReason;
            continue;
          }
          if (required.Value != command.RequireReason)
          {
            return (int)Indeterminate;
          }
        }
      }
      if (null == required || false == required.Value)
      {
        return (int)NotRequired;
      }
      return (int)Required;
    }

    /// <summary>
    /// set reason requirement for all commands in a group
    /// </summary>
    internal void SetGroupReasonRequired(string groupName, bool required)
    {
      CommandGroup group = SearchGroup(groupName);
      if (null == group)
      {
        return;
      }
      if (null != group.Commands)
      {
        foreach (Command command in group.Commands)
        {
          command.RequireReason = required;
        }
      }
      m_dirty = true;
    }

    /// <summary>
    /// find a group by name
    /// </summary>
    internal CommandGroup SearchGroup(string groupName)
    {
      if (null != m_config && null != m_config.Groups)
      {
        foreach (CommandGroup g in m_config.Groups)
        {
          // Returns the first group with this name, and AddGroup does not stop duplicate names.
          if (g.Name == groupName)
          {
            return g;
          }
        }
      }
      return null;
    }

    /// <summary>
    /// search a command by name
    /// </summary>
    private Command SearchCommand(string commandName)
    {
      if (null != m_config && null != m_config.Groups)
      {
        foreach (CommandGroup g in m_config.Groups)
        {
          if (null != g.Commands)
          {
            foreach (Command c in g.Commands)
            {
              // Returns the first match in group order, so a name found in two groups resolves to
              // the earlier group.
              if (c.Name == commandName)
              {
                return c;
              }
            }
          }
        }
      }
      return null;
    }

    /// <summary>
    /// remove all instances of a role
    /// </summary>
    /// <param name="role">role to remove</param>
    internal void RemoveRole(string role)
    {
      m_dirty = true;
      if (null != m_config && null != m_config.Groups)
      {
        List<string> roles;
        foreach (CommandGroup g in m_config.Groups)
        {
          if (null != g && null != g.Commands)
          {
            foreach (Command c in g.Commands)
            {
              if (null != c.Roles)
              {
                roles = new List<string>();
                roles.AddRange(c.Roles);
                roles.Remove(role);
                // A command that loses its last role keeps an empty array here. SetCommandRole
                // would store null instead.
                c.Roles = roles.ToArray();
              }
            }
          }
        }
      }
      m_roles.Remove(role);
      m_dirty = true;
      FireEvent(Evt_RolesChanged, EventArgs.Empty);
    }


    /// <summary>
    /// add a role
    /// </summary>
    /// <param name="role">role to add</param>
    internal void AddRole(string role)
    {
      m_dirty = true;

      // The check is case-sensitive. The dirty flag is already set when this throws.
      if (m_roles.Contains(role))
      {
        throw new ArgumentException("role already exists");
      }
      m_roles.Add(role);
      m_dirty = true;
      FireEvent(Evt_RolesChanged, EventArgs.Empty);
    }

    /// <summary>
    /// add a group at the end
    /// </summary>
    /// <param name="commandName">group to add</param>
    internal void AddGroup(string commandName)
    {
      CommandGroup group = new CommandGroup();
      group.Name = commandName;
      List<CommandGroup> groups = new List<CommandGroup>();
      if (null != m_config && null != m_config.Groups)
      {
        groups.AddRange(m_config.Groups);
      }
      groups.Add(group);

      m_config.Groups = groups.ToArray();
      m_dirty = true;
      FireEvent(Evt_ConfigurationChanged, EventArgs.Empty);
    }

    /// <summary>
    /// remove a group
    /// </summary>
    /// <param name="groupName">group to remove</param>
    internal void RemoveGroup(string groupName)
    {
      List<CommandGroup> groups = new List<CommandGroup>();
      if (null != m_config && null != m_config.Groups)
      {
        groups.AddRange(m_config.Groups);
      }

      for (int i = 0; i < groups.Count; i++)
      {
        if (groups[i].Name == groupName)
        {
          // do not allow removal of groups that still have commands
          if (null != groups[i].Commands && 0 < groups[i].Commands.Length)
          {
            throw new ArgumentException("group is not empty");
          }
          groups.RemoveAt(i);
          break;
        }
      }
      m_config.Groups = groups.ToArray();
      m_dirty = true;
      FireEvent(Evt_ConfigurationChanged, EventArgs.Empty);
    }

    /// <summary>
    /// move a command from one group to another
    /// </summary>
    /// <param name="commandName">command to move</param>
    /// <param name="groupName">target group</param>
    internal void MoveCommand(string commandName, string groupName)
    {
      CommandGroup target = SearchGroup(groupName);
      if (null == target)
      {
        // An unknown target group leaves everything unchanged and fires no event.
        return;
      }
      if (null != m_config && null != m_config.Groups)
      {
        foreach (CommandGroup g in m_config.Groups)
        {
          if (null != g.Commands)
          {
            foreach (Command c in g.Commands)
            {
              if (c.Name == commandName)
              {
                // remove from current
                List<Command> commands = new List<Command>();
                commands.AddRange(g.Commands);
                commands.Remove(c);
                g.Commands = commands.ToArray();
                // add target
                commands.Clear();
                if (null != target.Commands)
                {
                  commands.AddRange(target.Commands);
                }
                // The command is appended at the end of the target. Moving it into its own group
                // moves it to the end of that group.
                commands.Add(c);
                target.Commands = commands.ToArray();
                m_dirty = true;
                FireEvent(Evt_ConfigurationChanged, EventArgs.Empty);
                // Returning right after the move means the loop never goes on over an array that
                // was just replaced.
                return;
              }
            }
          }
        }
      }
    }

    /// <summary>
    /// fire an event of some data
    /// </summary>
    private void FireEvent(string key, EventArgs e)
    {
      // EventHandlerList compares keys by reference, so the same const strings must be used to
      // add, remove and fire.
      Delegate dlg = (Delegate)m_events[key];
      if (null != dlg)
      {
        // DynamicInvoke wraps an exception from a handler in a TargetInvocationException.
        dlg.DynamicInvoke(new object[] { this, e });
      }
    }

    /// <summary>
    /// add and remove event ConfigurationLoaded
    /// </summary>
    internal event EventHandler ConfigurationLoaded
    {
      add
      {
        m_events.AddHandler(Evt_ConfigurationLoaded, value);
      }
      remove
      {
        m_events.RemoveHandler(Evt_ConfigurationLoaded, value);
      }
    }

    /// <summary>
    /// add and remove event RolesChanged
    /// </summary>
    internal event EventHandler RolesChanged
    {
      add
      {
        m_events.AddHandler(Evt_RolesChanged, value);
      }
      remove
      {
        m_events.RemoveHandler(Evt_RolesChanged, value);
      }
    }

    /// <summary>
    /// add and remove event ConfigurationChanged
    /// </summary>
    internal event EventHandler ConfigurationChanged
    {
      add
      {
        m_events.AddHandler(Evt_ConfigurationChanged, value);
      }
      remove
      {
        m_events.RemoveHandler(Evt_ConfigurationChanged, value);
      }
    }
  } // Context

} // namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.ComplianceConfiguration
