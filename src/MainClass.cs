/*
 * A plugin for the Act host that adds one menu command while a user is logged on and takes it away
 * before logoff. When the command runs, it matches the current view name against looked-up strings
 * to choose a record type and that type's field descriptors, then opens a CopyForm with them.
 * Every other method works through the ActApplication reference that OnLoad stores, so OnLoad must
 * run before any logon event arrives.
 */
using System;
using System.Drawing;
using System.Reflection;
using System.Runtime.CompilerServices;
using Act.Framework;
using Act.Framework.MutableEntities;
using Act.UI;
using Act.UI.Core;
[assembly: AssemblyVersion("1.0.0.0")]

namespace Keystroke.Util.Concatenator
{
  public class MainClass : IPlugin
  {
    /// <summary>
    /// Set once in OnLoad and passed by ref to CopyForm, which may therefore reassign it.
    /// </summary>
    private ActApplication ActApplication;

    [MethodImpl(MethodImplOptions.NoInlining)]
    public MainClass()
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnLoad(ActApplication actApp)
    {
      ActApplication = actApp;
      // Each logon fires this handler again, so AddCommand has to cope with a command left over
      // from an earlier session.
      ActApplication.AfterLogon += new EventHandler(this.AfterLogin);
      ActApplication.BeforeLogoff += new EventHandler(this.BeforeLogout);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void AfterLogin(object sender, EventArgs e) => this.AddCommand(Properties.Resources.LookupCommandName(), Properties.Resources.LookupCommandCaption(), null, false, new CommandHandler(this.OpenCopyForm));

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void BeforeLogout(object sender, EventArgs e) => this.RemoveCommand(Properties.Resources.LookupCommandName());

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void AddCommand(string commandName, string caption, Icon icon, bool hasSeparator, CommandHandler cmdHandler)
    {
      // Any exception thrown by the lookups below is swallowed, so the command is simply not
      // added.
      try
      {
        // Removing first keeps a repeated logon from leaving two buttons or two registrations for
        // one name.
        if (this.CommandExists(commandName))
          this.RemoveCommand(commandName);
        CommandBarControl parent = this.ActApplication.Explorer.CommandBarCollection[GetLocalizedString(746)].ControlCollection[this.GetMenuName(commandName)];
        CommandBarButton commandBarButton = new CommandBarButton(caption, caption, null, commandName, null, null);
        commandBarButton.DisplayStyle = CommandBarControl.ItemDisplayStyle.Text;
        if (icon != null)
          commandBarButton.Icon = icon;
        commandBarButton.HasSeparator = hasSeparator;
        // The handler is registered before the button is attached to its parent menu.
        this.ActApplication.RegisterCommand(commandName, cmdHandler, default(RegisterType));
        parent.AddSubItem(commandBarButton);
      }
      catch
      {
      }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private bool CommandExists(string commandName) => this.ActApplication.Explorer.CommandBarCollection[GetLocalizedString(746)].ControlCollection[commandName] != null;

    /// <summary>
    /// The menu name is the command name cut before the last occurrence of a looked-up separator;
    /// if the separator does not occur, LastIndexOf gives -1 and Substring throws.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private string GetMenuName(string commandName) => commandName.Substring(0, commandName.LastIndexOf(GetLocalizedString(780)));

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void RemoveCommand(string name)
    {
      // The reverse of AddCommand: the handler is revoked, then the button is detached from the
      // same parent menu.
      this.ActApplication.RevokeCommand(name);
      CommandBarControl command = this.ActApplication.Explorer.CommandBarCollection[GetLocalizedString(746)].ControlCollection[name];
      this.ActApplication.Explorer.CommandBarCollection[GetLocalizedString(746)].ControlCollection[this.GetMenuName(name)].RemoveSubItem(command);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnUnLoad()
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void OpenCopyForm(string cmdName)
    {
      string currentViewName = ActApplication.CurrentViewName;
      MutableEntityFieldDescriptor[] descriptors;
      RecordType recordType;
      // The checks run in order and the first substring match wins; a view matching none of the
      // four opens no form.
      if (currentViewName.Contains(GetLocalizedString(786)))
      {
        recordType = RecordType.Contact;
        descriptors = ActApplication.ActFramework.Contacts.GetContactFieldDescriptors();
      }
      else if (currentViewName.Contains(GetLocalizedString(804)))
      {
        recordType = RecordType.Company;
        descriptors = ActApplication.ActFramework.Companies.GetCompanyFieldDescriptors();
      }
      else if (currentViewName.Contains(GetLocalizedString(822)))
      {
        recordType = RecordType.Group;
        descriptors = ActApplication.ActFramework.Groups.GetGroupFieldDescriptors();
      }
      else if (currentViewName.Contains(GetLocalizedString(836)))
      {
        recordType = RecordType.Opportunity;
        descriptors = ActApplication.ActFramework.Opportunities.GetMutableEntityFieldDescriptors();
      }
      else
        return;
      CopyForm copyForm = new CopyForm(ref ActApplication, descriptors, recordType);
      copyForm.ShowDialog();
    }

    /// <summary>
    /// Shared by every lookup in this class that resolves text by numeric id.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private static string GetLocalizedString(int id) => ResourceStrings.StringTable.GetString(id);
  }
}
