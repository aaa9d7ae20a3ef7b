// Stand-in for the ACT! host program (Act.UI), not ACT! itself: only what the Keystroke Koncatenator
// plug-in and its example call, with a menu bar holding a Tools menu as the host has them.
using System;
using System.Collections.Generic;
using Act.Framework;
using Act.Framework.ComponentModel;
using Act.Shared.Collections;
using Act.UI.Core;

namespace Act.UI
{
  public interface IPlugin
  {
    void OnLoad(ActApplication actApp);
    void OnUnLoad();
  }

  public class ActApplication
  {
    public const string MenuBarName = "MenuBar";
    public const string ToolsMenuName = "Tools";
    private readonly Dictionary<string, CommandHandler> commands = new Dictionary<string, CommandHandler>();

    public ActApplication()
    {
      CommandBarControl menuBar = new CommandBarControl("Menu Bar", MenuBarName);
      menuBar.AddSubItem(new CommandBarControl("Tools", ToolsMenuName));
      Explorer.CommandBarCollection[MenuBarName] = menuBar;
    }

    public event EventHandler AfterLogon;
    public event EventHandler BeforeLogoff;

    public ActExplorer Explorer { get; } = new ActExplorer();
    public ActFramework ActFramework { get; } = new ActFramework();
    public ActApplicationState ApplicationState { get; } = new ActApplicationState();
    public string CurrentViewName { get; set; }

    public void RegisterCommand(string name, CommandHandler handler, RegisterType type) => commands[name] = handler;

    public void RevokeCommand(string name) => commands.Remove(name);

    // The stand-in draws no views, so there is nothing to refresh.
    public void RefreshLoadedViews()
    {
    }

    // What the user does in the host: log on, log off, click a menu item (false when no command has that name).
    public void Logon() => AfterLogon?.Invoke(this, EventArgs.Empty);

    public void Logoff() => BeforeLogoff?.Invoke(this, EventArgs.Empty);

    public bool RunCommand(string name)
    {
      if (!commands.TryGetValue(name, out CommandHandler handler))
        return false;
      handler(name);
      return true;
    }
  }

  public class ActExplorer
  {
    public Dictionary<string, CommandBarControl> CommandBarCollection { get; } = new Dictionary<string, CommandBarControl>();
  }

  public class ActApplicationState
  {
    public DataList<IData> CurrentContactList { get; set; } = new DataList<IData>(new IData[0]);
    public DataList<IData> CurrentCompanyList { get; set; } = new DataList<IData>(new IData[0]);
    public DataList<IData> CurrentGroupList { get; set; } = new DataList<IData>(new IData[0]);
    public DataList<IData> CurrentOpportunities { get; set; } = new DataList<IData>(new IData[0]);
  }
}
