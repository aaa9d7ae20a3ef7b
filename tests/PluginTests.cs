/*
 * Drives the plug-in through the stub host. Each test gets a host with six contact fields, one
 * field for each other kind and three contact records, with MainClass loaded and logged on. Tests
 * run the Tools item in a chosen view and act on the dialog it opens from Windows Forms timers.
 * Such timers tick only while a message loop runs, so they can only reach a form while the command
 * is showing one. Application.OpenForms is shared by the whole process, which is why tests must
 * not run in parallel.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Act.Framework.ComponentModel;
using Act.Framework.Database;
using Act.Framework.MutableEntities;
using Act.Shared.Collections;
using Act.UI;
using Act.UI.Core;
using Keystroke.Util.Concatenator;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Keystroke.Koncatenator.Tests
{
  // Drives the real MainClass and CopyForm as ACT! would, through the stand-in host in stubs/Act.
  public class PluginTests
  {
    /// <summary>
    /// xUnit builds a new instance for each test, so each test starts with its own host, fields and
    /// records.
    /// </summary>
    private readonly ActApplication app = new ActApplication();
    private readonly MutableEntityFieldDescriptor first = new MutableEntityFieldDescriptor("First Name", FieldDataType.Character, false);
    private readonly MutableEntityFieldDescriptor last = new MutableEntityFieldDescriptor("Last Name", FieldDataType.Character, false);
    private readonly MutableEntityFieldDescriptor full = new MutableEntityFieldDescriptor("Full Name", FieldDataType.Character, false);
    private readonly List<MutableEntity> records = new List<MutableEntity>();

    public PluginTests()
    {
      // Contacts get a read-only field, a Memo and a Date in unsorted order; the tests below check
      // that the source lists come out sorted by name and which fields drop out of the target
      // list.
      app.ActFramework.Contacts.FieldDescriptors = new[]
      {
        last, first, full,
        new MutableEntityFieldDescriptor("Record Manager", FieldDataType.Character, true),
        new MutableEntityFieldDescriptor("Notes", FieldDataType.Memo, false),
        new MutableEntityFieldDescriptor("Birthday", FieldDataType.Date, false),
      };
      app.ActFramework.Companies.FieldDescriptors = new[] { new MutableEntityFieldDescriptor("Company Name", FieldDataType.Character, false) };
      app.ActFramework.Groups.FieldDescriptors = new[] { new MutableEntityFieldDescriptor("Group Name", FieldDataType.Character, false) };
      app.ActFramework.Opportunities.FieldDescriptors = new[] { new MutableEntityFieldDescriptor("Opportunity Name", FieldDataType.Character, false) };
      // Grace has no last name, so her Last Name stays null; the copy test expects "Grace " from
      // her.
      foreach (string[] name in new[] { new[] { "Ada", "Lovelace" }, new[] { "Alan", "Turing" }, new[] { "Grace", null } })
      {
        MutableEntity record = new MutableEntity();
        first.SetValue(record, name[0]);
        last.SetValue(record, name[1]);
        // Update saves the staged names, since GetValue reads only saved values.
        record.Update();
        records.Add(record);
      }
      // Only the contact lookup holds records, and the other kinds keep their empty lists.
      app.ApplicationState.CurrentContactList = new DataList<IData>(records);
      new MainClass().OnLoad(app);
      app.Logon();
    }

    private CommandBarControl Tools => app.Explorer.CommandBarCollection[ActApplication.MenuBarName].ControlCollection[ActApplication.ToolsMenuName];

    [Fact]
    public void LogonPutsTheCommandIntoTheToolsMenuOnceAndRegistersIt()
    {
      // A second logon must not add the item again. RunCommand returns true here just because a
      // handler is registered under the name, even in a view that opens no dialog.
      app.Logon();
      CommandBarControl item = Assert.Single(Tools.SubItems);
      Assert.Equal("Keystroke Koncatenator...", item.Caption);
      app.CurrentViewName = "Calendar";
      Assert.True(app.RunCommand(item.Name));
    }

    [Fact]
    public void LogoffTakesTheCommandOutOfTheMenuAndRevokesIt()
    {
      // Single() also checks that there is exactly one item before logoff.
      string name = Tools.SubItems.Single().Name;
      app.Logoff();
      Assert.Empty(Tools.SubItems);
      // False means no handler is left under that name.
      Assert.False(app.RunCommand(name));
    }

    [Fact]
    public void TheCommandOpensTheDialogWithTheFieldsOfTheViewsRecordKindOnly()
    {
      // Sorted by name, unlike the order set in the constructor.
      string[] contactFields = { "Birthday", "First Name", "Full Name", "Last Name", "Notes", "Record Manager" };
      // Each pair is a view name and the only field expected for it, where null stands for the
      // contact fields.
      foreach (string[] kind in new[] { new[] { "Contact Detail", null }, new[] { "Company List", "Company Name" }, new[] { "Group Detail", "Group Name" }, new[] { "Opportunity List", "Opportunity Name" } })
      {
        string[] expected = kind[1] == null ? contactFields : new[] { kind[1] };
        Form form = RunCommand(kind[0], dialog =>
        {
          Assert.Equal(expected, Items(dialog, "firstFieldComboBox"));
          Assert.Equal(expected, Items(dialog, "secondFieldComboBox"));
          dialog.DialogResult = DialogResult.Cancel;
        });
        Assert.IsType<CopyForm>(form);
      }
      // When no form opens, RunCommand pumps no messages, so the timer never ticks and the result
      // stays null.
      Assert.Null(RunCommand("Calendar", dialog => dialog.DialogResult = DialogResult.Cancel));
    }

    [Fact]
    public void TheTargetListLeavesOutReadOnlyFieldsAndFieldsOfOtherKinds()
    {
      RunCommand("Contacts", dialog =>
      {
        // Read-only Record Manager and the Date field Birthday are left out, while the Memo field
        // Notes stays in.
        Assert.Equal(new[] { "First Name", "Full Name", "Last Name", "Notes" }, Items(dialog, "targetFieldComboBox"));
        dialog.DialogResult = DialogResult.Cancel;
      });
    }

    [Fact]
    public void CancelClosesTheDialogAndChangesNothing()
    {
      RunCommand("Contacts", dialog =>
      {
        Choose(dialog, "First Name", "Last Name", "Full Name");
        Click(dialog, "cancelButton");
      });
      // Full Name was never set, so null on every record means nothing was written.
      Assert.All(records, record => Assert.Null(full.GetValue(record)));
    }

    [Fact]
    public void CopyJoinsTheTwoFieldsIntoTheTargetFieldOfEveryRecordAndSavesIt()
    {
      RunCommand("Contacts", dialog =>
      {
        Choose(dialog, "First Name", "Last Name", "Full Name");
        Find<TextBox>(dialog, "separatorTextBox").Text = " ";
        List<Form> messages = new List<Form>();
        // Yes confirms the overwrite, and every box that is answered is collected so it can be
        // counted.
        using (Answer(DialogResult.Yes, messages))
          Click(dialog, "copyButton");
        Assert.Single(messages);
        Assert.False(dialog.Visible);
      });
      // The null last name joins as empty, giving "Grace" plus the separator.
      Assert.Equal(new object[] { "Ada Lovelace", "Alan Turing", "Grace " }, records.Select(record => full.GetValue(record)));
      // The source fields must come through unchanged.
      Assert.Equal(new object[] { "Ada", "Alan", "Grace" }, records.Select(record => first.GetValue(record)));
      Assert.Equal(new object[] { "Lovelace", "Turing", null }, records.Select(record => last.GetValue(record)));
    }

    [Fact]
    public void AMissingChoiceOfAFieldShowsAMessageAndChangesNothing()
    {
      RunCommand("Contacts", dialog =>
      {
        // Each combo box in turn is left without a choice while the other two are set.
        foreach (string missing in new[] { "firstFieldComboBox", "secondFieldComboBox", "targetFieldComboBox" })
        {
          Choose(dialog, "First Name", "Last Name", "Full Name");
          // SelectedIndex -1 clears the choice.
          Find<ComboBox>(dialog, missing).SelectedIndex = -1;
          List<Form> messages = new List<Form>();
          using (Answer(DialogResult.Yes, messages))
            Click(dialog, "copyButton");
          Assert.Single(messages);
          // After the message the dialog must still be open, ready for the next round.
          Assert.True(dialog.Visible);
        }
        dialog.DialogResult = DialogResult.Cancel;
      });
      Assert.All(records, record => Assert.Null(full.GetValue(record)));
    }

    [Fact]
    public void DecliningTheConfirmationChangesNothing()
    {
      RunCommand("Contacts", dialog =>
      {
        Choose(dialog, "First Name", "Last Name", "Full Name");
        List<Form> messages = new List<Form>();
        using (Answer(DialogResult.No, messages))
          Click(dialog, "copyButton");
        Assert.Single(messages);
        // Declining leaves the dialog open.
        Assert.True(dialog.Visible);
        dialog.DialogResult = DialogResult.Cancel;
      });
      Assert.All(records, record => Assert.Null(full.GetValue(record)));
    }

    // Runs the plug-in's command in the view as a click on its menu item; returns the dialog that it opened, or null.
    private Form RunCommand(string view, Action<Form> onShown)
    {
      // The lambda stores the form it is given, so the form can be returned after the command
      // ends.
      Form shown = null;
      app.CurrentViewName = view;
      // Disposing the timer when the command returns stops it from firing into a later test.
      using (WhenShown(form => onShown(shown = form)))
        app.RunCommand(Tools.SubItems.Single().Name);
      return shown;
    }

    // Hands the next form that shows to act, which closes it.
    private static Timer WhenShown(Action<Form> act)
    {
      Timer timer = new Timer { Interval = 100 };
      timer.Tick += (sender, e) =>
      {
        // The timer stops before act runs, because act can block in a nested loop while the timer
        // would keep ticking.
        timer.Stop();
        // The form opened last is at the end of OpenForms.
        act(Application.OpenForms[Application.OpenForms.Count - 1]);
      };
      timer.Start();
      return timer;
    }

    // Answers with result each message box that shows over the dialog until it is disposed; messages gets each.
    private static Timer Answer(DialogResult result, List<Form> messages)
    {
      Timer timer = new Timer { Interval = 100 };
      timer.Tick += (sender, e) =>
      {
        Form form = Application.OpenForms[Application.OpenForms.Count - 1];
        // The dialog itself, or a box already answered but not yet closed, is skipped, so each box
        // is answered and counted only once.
        if (form is CopyForm || messages.Contains(form))
          return;
        messages.Add(form);
        // Setting DialogResult on a modal form closes it with that result.
        form.DialogResult = result;
      };
      timer.Start();
      return timer;
    }

    /// <summary>
    /// Passing true searches nested controls, such as those inside group boxes. Single() throws
    /// when no control or more than one has that name.
    /// </summary>
    private static T Find<T>(Form form, string name) where T : Control => (T)form.Controls.Find(name, true).Single();

    /// <summary>
    /// Items are compared by their ToString() text, which for these descriptors is DisplayName.
    /// </summary>
    private static string[] Items(Form form, string comboBox) => Find<ComboBox>(form, comboBox).Items.Cast<object>().Select(item => item.ToString()).ToArray();

    private static void Choose(Form form, string firstField, string secondField, string targetField)
    {
      // A name that is not in the list gives -1, which leaves that combo box without a choice.
      Find<ComboBox>(form, "firstFieldComboBox").SelectedIndex = Array.IndexOf(Items(form, "firstFieldComboBox"), firstField);
      Find<ComboBox>(form, "secondFieldComboBox").SelectedIndex = Array.IndexOf(Items(form, "secondFieldComboBox"), secondField);
      Find<ComboBox>(form, "targetFieldComboBox").SelectedIndex = Array.IndexOf(Items(form, "targetFieldComboBox"), targetField);
    }

    private static void Click(Form form, string button) => Find<Button>(form, button).PerformClick();
  }
}
