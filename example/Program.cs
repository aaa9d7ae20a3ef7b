// Does ACT!'s part for a try of the plug-in on the stand-in host (stubs/Act):
// Example.exe <view name> <records.csv>; the CSV's first row names the fields (Name or Name:FieldDataType),
// each further row is one record of the current lookup of every record kind.
using System;
using System.IO;
using System.Linq;
using Act.Framework.ComponentModel;
using Act.Framework.Database;
using Act.Framework.MutableEntities;
using Act.Shared.Collections;
using Act.UI;
using Act.UI.Core;

namespace Keystroke.Util.Concatenator.Example
{
  internal static class Program
  {
    /// <summary>
    /// Reads the CSV and gives every record kind the same fields and the same lookup. It then loads
    /// the plug-in, logs on and runs the last Tools item, printing each record's saved values
    /// before logging off and unloading. args[0] is the view name and args[1] the CSV path; a
    /// missing argument throws IndexOutOfRangeException.
    /// </summary>
    [STAThread]
    private static void Main(string[] args)
    {
      // An empty file makes rows[0] throw, while a header-only file gives zero records.
      string[] rows = File.ReadAllLines(args[1]);
      // Values are split on bare commas with no quoting, so a value that holds a comma shifts
      // every later column; "First,Last:Memo" gives a Character field and a Memo field.
      MutableEntityFieldDescriptor[] fields = rows[0].Split(',').Select(ToField).ToArray();
      // A row with fewer values than the header makes ToRecord index past the end and throw, while
      // extra values are ignored.
      MutableEntity[] records = rows.Skip(1).Select(row => ToRecord(fields, row.Split(','))).ToArray();

      ActApplication app = new ActApplication { CurrentViewName = args[0] };
      // One descriptor array is shared by all four kinds, so every kind reports exactly these
      // fields.
      app.ActFramework.Contacts.FieldDescriptors = app.ActFramework.Companies.FieldDescriptors = fields;
      app.ActFramework.Groups.FieldDescriptors = app.ActFramework.Opportunities.FieldDescriptors = fields;
      ActApplicationState state = app.ApplicationState;
      // One list object serves all four lookups, so whichever view is named, the same records are
      // in it.
      state.CurrentContactList = state.CurrentCompanyList = state.CurrentGroupList = state.CurrentOpportunities = new DataList<IData>(records);

      IPlugin plugin = new MainClass();
      // Logon raises AfterLogon only to handlers already attached, so the plug-in is loaded first.
      plugin.OnLoad(app);
      app.Logon();
      CommandBarControl tools = app.Explorer.CommandBarCollection[ActApplication.MenuBarName].ControlCollection[ActApplication.ToolsMenuName];
      PrintMenu(tools);
      // Last() throws if the Tools menu is empty at this point.
      app.RunCommand(tools.SubItems.Last().Name);
      foreach (MutableEntity record in records)
        Console.WriteLine(string.Join(", ", fields.Select(field => field.Name + "=" + field.GetValue(record))));
      app.Logoff();
      PrintMenu(tools);
      plugin.OnUnLoad();
    }

    private static MutableEntityFieldDescriptor ToField(string header)
    {
      string[] parts = header.Split(':');
      // "Birthday:Date" gives FieldDataType.Date, and a header with no colon gives Character.
      // Enum.Parse is case-sensitive here and throws ArgumentException on an unknown name, and
      // text after a second colon is ignored.
      FieldDataType type = parts.Length > 1 ? (FieldDataType)Enum.Parse(typeof(FieldDataType), parts[1]) : FieldDataType.Character;
      return new MutableEntityFieldDescriptor(parts[0], type, false);
    }

    private static MutableEntity ToRecord(MutableEntityFieldDescriptor[] fields, string[] values)
    {
      MutableEntity record = new MutableEntity();
      for (int i = 0; i < fields.Length; i++)
        fields[i].SetValue(record, values[i]);
      // Without this Update the staged values would not be saved, and every GetValue would return
      // null.
      record.Update();
      return record;
    }

    private static void PrintMenu(CommandBarControl menu)
    {
      // Prints a line such as "Tools: caption (name), ...", which is printed after logon and again
      // after logoff to show the menu change.
      Console.WriteLine(menu.Caption + ": " + string.Join(", ", menu.SubItems.Select(item => item.Caption + " (" + item.Name + ")")));
    }
  }
}
