/*
 * Holds a fixed table of strings under sparse integer ids and hands them out through a single
 * lookup. The table is filled once, when the class is first used, and is only read after that.
 * Some entries, such as 180 and 220, keep their leading or trailing spaces.
 */
using System.Collections.Generic;

namespace ResourceStrings
{
  // The plug-in's string table: control names and texts, host names and message texts by id.
  internal static class StringTable
  {
    /// <summary>
    /// The dictionary is private and is only read by GetString, so this initializer is the one
    /// place it is filled. A duplicate key here would make Add throw while the type initializes,
    /// and every later use of the class would fail.
    /// </summary>
    private static readonly Dictionary<int, string> Strings = new Dictionary<int, string>
    {
      { 140, "Please choose a first field, a second field and a target field." },
      { 180, "The target field of " },
      { 220, " record(s) in the current lookup will be overwritten. " },
      { 264, "cancelButton" },
      { 286, "Cancel" },
      { 304, "copyButton" },
      { 318, "Copy" },
      { 328, "targetFieldLabel" },
      { 344, "Field:" },
      { 364, "firstFieldLabel" },
      { 380, "First field:" },
      { 400, "targetFieldComboBox" },
      { 412, "firstFieldComboBox" },
      { 430, "progressBar" },
      { 458, "sourceGroupBox" },
      { 480, "Source" },
      { 522, "separatorTextBox" },
      { 548, "separatorLabel" },
      { 564, "Separator:" },
      { 588, "secondFieldLabel" },
      { 604, "Second field:" },
      { 624, "secondFieldComboBox" },
      { 642, "targetGroupBox" },
      { 664, "Target" },
      { 698, "CopyForm" },
      { 718, "Keystroke Koncatenator" },
      { 746, "MenuBar" },
      { 780, "." },
      { 786, "Contact" },
      { 804, "Company" },
      { 822, "Group" },
      { 836, "Opportunity" },
      { 862, "ConfirmText" },
      { 886, "CommandCaption" },
      { 906, "CommandName" },
    };

    /// <summary>
    /// An id that is not in the table makes the indexer throw KeyNotFoundException rather than
    /// return null, so only the keys listed above can be asked for.
    /// </summary>
    internal static string GetString(int id) => Strings[id];
  }
}
