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
    private ActApplication ActApplication;

    [MethodImpl(MethodImplOptions.NoInlining)]
    public MainClass()
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnLoad(ActApplication actApp)
    {
      ActApplication = actApp;
      ActApplication.AfterLogon += new EventHandler(this.AfterLogin);
      ActApplication.BeforeLogoff += new EventHandler(this.BeforeLogout);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void AfterLogin(object sender, EventArgs e) => this.AddCommand(Properties.Resources.LookupCommandName(), Properties.Resources.LookupCommandCaption(), null, false, new CommandHandler(this.OpenCopyForm));

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void BeforeLogout(object sender, EventArgs e) => this.RemoveCommand(Properties.Resources.LookupCommandName());

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void AddCommand(string entityId, string cmdName, Icon icon, bool hasSeparator, CommandHandler cmdHandler)
    {
      try
      {
        if (this.CommandExists(entityId))
          this.RemoveCommand(entityId);
        CommandBarControl parent = this.ActApplication.Explorer.CommandBarCollection[GetLocalizedString(746)].ControlCollection[this.GetFormName(entityId)];
        CommandBarButton commandBarButton = new CommandBarButton(cmdName, cmdName, (EventHandler) null, entityId, (Image) null, (Image) null);
        commandBarButton.DisplayStyle = (CommandBarControl.ItemDisplayStyle) 2;
        if (icon != null)
          commandBarButton.Icon = icon;
        commandBarButton.HasSeparator = hasSeparator;
        this.ActApplication.RegisterCommand(entityId, cmdHandler, default(RegisterType));
        parent.AddSubItem(commandBarButton);
      }
      catch
      {
      }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private bool CommandExists(string entityId) => this.ActApplication.Explorer.CommandBarCollection[GetLocalizedString(746)].ControlCollection[entityId] != null;

    [MethodImpl(MethodImplOptions.NoInlining)]
    private string GetFormName(string cmdName) => cmdName.Substring(0, cmdName.LastIndexOf(GetLocalizedString(780)));

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void RemoveCommand(string name)
    {
      this.ActApplication.RevokeCommand(name);
      CommandBarControl index = this.ActApplication.Explorer.CommandBarCollection[GetLocalizedString(746)].ControlCollection[name];
      this.ActApplication.Explorer.CommandBarCollection[GetLocalizedString(746)].ControlCollection[this.GetFormName(name)].RemoveSubItem(index);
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
      RecordType NE_RecordType;
      if (currentViewName.Contains(GetLocalizedString(786)))
      {
        NE_RecordType = RecordType.Contact;
        descriptors = (MutableEntityFieldDescriptor[]) ActApplication.ActFramework.Contacts.GetContactFieldDescriptors();
      }
      else if (currentViewName.Contains(GetLocalizedString(804)))
      {
        NE_RecordType = RecordType.Company;
        descriptors = (MutableEntityFieldDescriptor[]) ActApplication.ActFramework.Companies.GetCompanyFieldDescriptors();
      }
      else if (currentViewName.Contains(GetLocalizedString(822)))
      {
        NE_RecordType = RecordType.Group;
        descriptors = (MutableEntityFieldDescriptor[]) ActApplication.ActFramework.Groups.GetGroupFieldDescriptors();
      }
      else if (currentViewName.Contains(GetLocalizedString(836)))
      {
        NE_RecordType = RecordType.Opportunity;
        descriptors = (MutableEntityFieldDescriptor[]) ActApplication.ActFramework.Opportunities.GetMutableEntityFieldDescriptors();
      }
      else
        return;
      CopyForm copyForm = new CopyForm(ref ActApplication, descriptors, NE_RecordType);
      copyForm.ShowDialog();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private static string GetLocalizedString(int id) => ResourceStrings.StringTable.GetString(id);
  }
}
