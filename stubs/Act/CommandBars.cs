// Stand-in for the ACT! host program's command bars (Act.UI.Core), not ACT! itself: only what the
// Keystroke Koncatenator plug-in and its example call.
using System;
using System.Collections.Generic;
using System.Drawing;

namespace Act.UI.Core
{
  public delegate void CommandHandler(string commandName);

  public enum RegisterType
  {
    Command
  }

  public class CommandBarControl
  {
    private readonly List<CommandBarControl> subItems = new List<CommandBarControl>();

    public CommandBarControl(string caption, string name)
    {
      Caption = caption;
      Name = name;
    }

    public enum ItemDisplayStyle
    {
      Default,
      Image,
      Text
    }

    public string Caption { get; }
    public string Name { get; }
    public ItemDisplayStyle DisplayStyle { get; set; }
    public Icon Icon { get; set; }
    public bool HasSeparator { get; set; }
    public IList<CommandBarControl> SubItems => subItems.AsReadOnly();
    public CommandBarControlCollection ControlCollection => new CommandBarControlCollection(this);

    public void AddSubItem(CommandBarControl item) => subItems.Add(item);

    public void RemoveSubItem(CommandBarControl item) => subItems.Remove(item);
  }

  // Finds a control by its name anywhere under its owner; null when there is none.
  public class CommandBarControlCollection
  {
    private readonly CommandBarControl owner;

    internal CommandBarControlCollection(CommandBarControl owner)
    {
      this.owner = owner;
    }

    public CommandBarControl this[string name]
    {
      get
      {
        foreach (CommandBarControl item in owner.SubItems)
        {
          CommandBarControl found = item.Name == name ? item : item.ControlCollection[name];
          if (found != null)
            return found;
        }
        return null;
      }
    }
  }

  public class CommandBarButton : CommandBarControl
  {
    public CommandBarButton(string caption, string toolTip, EventHandler click, string name, Image image, Image largeImage)
      : base(caption, name)
    {
    }
  }
}
