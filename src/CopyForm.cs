/*
 * Shows a dialog that joins two chosen fields of each record in the application's current contact,
 * company, group or opportunity list and writes the result into a third field. The constructor
 * stores the application, the field descriptors and the record type. The Load handler fills both
 * source lists with every descriptor, but fills the target list only with writable text-like
 * fields. Clicking copy checks the three selections and asks for confirmation, showing the record
 * count. It then writes first, separator and second into the target of each record, saves that
 * record and advances a progress bar. Each small static helper casts an object argument to one
 * WinForms or Act type and performs a single member access.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Act.Framework;
using Act.Framework.ComponentModel;
using Act.Framework.Database;
using Act.Framework.MutableEntities;
using Act.Shared.Collections;
using Act.UI;

namespace Keystroke.Util.Concatenator
{
    public partial class CopyForm : Form
    {
        /// <summary>
        /// Supplied by the caller and read only by the Load handler, so it must be set before the
        /// form is first shown.
        /// </summary>
        private MutableEntityFieldDescriptor[] fieldDescriptors;
        /// <summary>
        /// Static, so every instance shares it and each new construction replaces the application
        /// the copy runs against.
        /// </summary>
        private static ActApplication actApplication;
        private RecordType recordType;
        private IContainer components;
        private Button cancelButton;
        private Button copyButton;
        private Label targetFieldLabel;
        private Label firstFieldLabel;
        private ComboBox targetFieldComboBox;
        private ComboBox firstFieldComboBox;
        private ProgressBar progressBar;
        private GroupBox sourceGroupBox;
        private TextBox separatorTextBox;
        private Label separatorLabel;
        private Label secondFieldLabel;
        private ComboBox secondFieldComboBox;
        private GroupBox targetGroupBox;

        /// <summary>
        /// InitializeComponent only wires the Load handler; Load runs when the form is first shown,
        /// after the constructor has assigned all three fields.
        /// </summary>
        public CopyForm(ref ActApplication actapp, MutableEntityFieldDescriptor[] fieldDescriptors, RecordType rType)
        {
            PrepareForm(this);
            this.InitializeComponent();
            actApplication = actapp;
            this.fieldDescriptors = fieldDescriptors;
            this.recordType = rType;
        }

        private void CopyForm_Load(object sender, EventArgs e)
        {
            // The source lists take every descriptor, including read-only ones, since a source is
            // only read.
            foreach (MutableEntityFieldDescriptor descriptor in this.fieldDescriptors)
            {
                AddItem(GetComboItems(this.firstFieldComboBox), descriptor);
            }

            foreach (MutableEntityFieldDescriptor descriptor in this.fieldDescriptors)
            {
                AddItem(GetComboItems(this.secondFieldComboBox), descriptor);
            }

            foreach (MutableEntityFieldDescriptor field in this.fieldDescriptors)
            {
                // A read-only field cannot be the target because the copy writes to it through
                // SetValue.
                if (IsDescriptorReadOnly(field))
                {
                    continue;
                }
                // Only these six types take the concatenated string. GetFieldType casts to
                // DBFieldDescriptor, so every writable descriptor that reaches this test must be
                // one. The combo is sorted, so adding order does not matter.
                if (GetFieldType(field) == FieldDataType.Character
                    || GetFieldType(field) == FieldDataType.Memo
                    || GetFieldType(field) == FieldDataType.Email
                    || GetFieldType(field) == FieldDataType.Phone
                    || GetFieldType(field) == FieldDataType.Url
                    || GetFieldType(field) == FieldDataType.Initials)
                {
                    AddItem(GetComboItems(this.targetFieldComboBox), field);
                }
            }
        }

        /// <summary>
        /// Reverses ShowBusyState control by control.
        /// </summary>
        private void ShowReadyState()
        {
            SetControlVisible(this.progressBar, false);
            SetControlVisible(this.copyButton, true);
            SetControlVisible(this.cancelButton, true);
            SetControlEnabled(this.sourceGroupBox, true);
            SetControlEnabled(this.targetGroupBox, true);
        }

        private void ShowBusyState()
        {
            // The progress bar sits at the same height as the two buttons and covers their area,
            // so it is shown only while they are hidden.
            SetProgressValue(this.progressBar, 0);
            SetControlVisible(this.progressBar, true);
            SetControlVisible(this.copyButton, false);
            SetControlVisible(this.cancelButton, false);
            SetControlEnabled(this.sourceGroupBox, false);
            SetControlEnabled(this.targetGroupBox, false);
            // Pumps the message queue so the hidden and disabled controls repaint before the copy
            // loop takes over the UI thread.
            ProcessPendingEvents();
        }

        private void copyButton_Click(object sender, EventArgs e)
        {
            // With DropDownList style a combo's Text stays empty until an item is picked, so this
            // detects a missing selection. The separator is not checked and may be empty, which
            // joins the two values directly.
            if (IsNullOrEmptyString(GetControlText(this.firstFieldComboBox))
                || IsNullOrEmptyString(GetControlText(this.secondFieldComboBox))
                || IsNullOrEmptyString(GetControlText(this.targetFieldComboBox)))
            {
                ShowMessageBox(GetResourceString(140), GetResourceString(718), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            object firstField = GetSelectedItem(this.firstFieldComboBox);
            object secondField = GetSelectedItem(this.secondFieldComboBox);
            object targetField = GetSelectedItem(this.targetFieldComboBox);
            object separator = GetControlText(this.separatorTextBox);

            object state = GetApplicationState(actApplication);
            object list;
            // Any record type other than contact, company or group falls through to the
            // opportunity list.
            if (this.recordType == RecordType.Contact)
            {
                list = GetCurrentContactList(state);
            }
            else if (this.recordType == RecordType.Company)
            {
                list = GetCurrentCompanyList(state);
            }
            else if (this.recordType == RecordType.Group)
            {
                list = GetCurrentGroupList(state);
            }
            else
            {
                list = GetCurrentOpportunities(state);
            }
            // The count is used both in the confirmation text and as the progress maximum. For
            // example, with 250 records the question includes "250" and the bar runs from 0 to
            // 250.
            int count = GetDataListCount(list);
            object question = ConcatFourStrings(GetResourceString(180), count.ToString(), GetResourceString(220), GetConfirmText());
            if (ShowMessageBox(question, GetResourceString(718), MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
            {
                return;
            }

            // Hiding the buttons and disabling both groups stops a second click from re-entering
            // this handler while DoEvents runs inside the loop.
            this.ShowBusyState();
            SetProgressMaximum(this.progressBar, count);
            object enumerator = GetDataListEnumerator(list);
            while (MoveNextEnumerator(enumerator))
            {
                object entity = GetEnumeratorCurrent(enumerator);
                // Convert.ToString returns an empty string for null. For example, first "Jane",
                // separator ", " and an empty second value give "Jane, ".
                object first = Convert.ToString(GetPropertyValue(firstField, entity));
                object second = Convert.ToString(GetPropertyValue(secondField, entity));
                // Both sources are read before the target is written, so a target that is also a
                // source still joins its old value. For example, "Jane", " " and "Doe" become
                // "Jane Doe".
                SetPropertyValue(targetField, entity, ConcatThreeStrings(first, separator, second));
                // Each record is saved on its own before the next one is read.
                UpdateEntity(entity);
                SetProgressValue(this.progressBar, GetProgressValue(this.progressBar) + 1);
                // Lets the progress bar repaint after each record.
                ProcessPendingEvents();
            }
            DisposeObject(enumerator);
            // Makes the open views show the values that were just written.
            RefreshLoadedViews(actApplication);
            this.ShowReadyState();
            CloseForm(this);
        }

        private void cancelButton_Click(object sender, EventArgs e)
        {
            CloseForm(this);
        }

        /// <summary>
        /// Disposes the designer container only on explicit disposal, then lets the base form
        /// release itself.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                DisposeObject(this.components);
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the controls. Layout is suspended on both group boxes and the form while
        /// positions, sizes and captions are set. Control names and captions are looked up in the
        /// resource string table by integer key. Layout is resumed without an immediate pass, then
        /// each group box is laid out explicitly.
        /// </summary>
        private void InitializeComponent()
        {
            this.cancelButton = new Button();
            this.copyButton = new Button();
            this.targetFieldLabel = new Label();
            this.firstFieldLabel = new Label();
            this.targetFieldComboBox = new ComboBox();
            this.firstFieldComboBox = new ComboBox();
            this.progressBar = new ProgressBar();
            this.sourceGroupBox = new GroupBox();
            this.separatorTextBox = new TextBox();
            this.separatorLabel = new Label();
            this.secondFieldLabel = new Label();
            this.secondFieldComboBox = new ComboBox();
            this.targetGroupBox = new GroupBox();
            SuspendControlLayout(this.sourceGroupBox);
            SuspendControlLayout(this.targetGroupBox);
            SuspendFormLayout(this);

            SetControlLocation(this.cancelButton, new Point(260, 302));
            SetControlName(this.cancelButton, GetResourceString(264));
            SetControlSize(this.cancelButton, new Size(75, 23));
            SetTabIndex(this.cancelButton, 10);
            SetControlText(this.cancelButton, GetResourceString(286));
            SetUseVisualStyleBackColor(this.cancelButton, true);
            AddClickHandler(this.cancelButton, new EventHandler(this.cancelButton_Click));

            SetControlLocation(this.copyButton, new Point(179, 302));
            SetControlName(this.copyButton, GetResourceString(304));
            SetControlSize(this.copyButton, new Size(75, 23));
            SetTabIndex(this.copyButton, 9);
            SetControlText(this.copyButton, GetResourceString(318));
            SetUseVisualStyleBackColor(this.copyButton, true);
            AddClickHandler(this.copyButton, new EventHandler(this.copyButton_Click));

            SetAutoSize(this.targetFieldLabel, true);
            SetControlLocation(this.targetFieldLabel, new Point(5, 24));
            SetControlName(this.targetFieldLabel, GetResourceString(328));
            SetControlSize(this.targetFieldLabel, new Size(50, 13));
            SetTabIndex(this.targetFieldLabel, 6);
            SetControlText(this.targetFieldLabel, GetResourceString(344));

            SetAutoSize(this.firstFieldLabel, true);
            SetControlLocation(this.firstFieldLabel, new Point(6, 25));
            SetControlName(this.firstFieldLabel, GetResourceString(364));
            SetControlSize(this.firstFieldLabel, new Size(41, 13));
            SetTabIndex(this.firstFieldLabel, 7);
            SetControlText(this.firstFieldLabel, GetResourceString(380));

            SetDropDownStyle(this.targetFieldComboBox, ComboBoxStyle.DropDownList);
            SetFormattingEnabled(this.targetFieldComboBox, true);
            SetControlLocation(this.targetFieldComboBox, new Point(8, 42));
            SetControlName(this.targetFieldComboBox, GetResourceString(400));
            SetControlSize(this.targetFieldComboBox, new Size(308, 21));
            SetSorted(this.targetFieldComboBox, true);
            SetTabIndex(this.targetFieldComboBox, 8);

            SetDropDownStyle(this.firstFieldComboBox, ComboBoxStyle.DropDownList);
            SetFormattingEnabled(this.firstFieldComboBox, true);
            SetControlLocation(this.firstFieldComboBox, new Point(7, 43));
            SetControlName(this.firstFieldComboBox, GetResourceString(412));
            SetControlSize(this.firstFieldComboBox, new Size(310, 21));
            SetSorted(this.firstFieldComboBox, true);
            SetTabIndex(this.firstFieldComboBox, 5);

            SetControlLocation(this.progressBar, new Point(13, 302));
            SetControlName(this.progressBar, GetResourceString(430));
            SetControlSize(this.progressBar, new Size(322, 23));
            SetTabIndex(this.progressBar, 11);
            SetControlVisible(this.progressBar, false);

            AddControl(GetGroupControls(this.sourceGroupBox), this.separatorTextBox);
            AddControl(GetGroupControls(this.sourceGroupBox), this.separatorLabel);
            AddControl(GetGroupControls(this.sourceGroupBox), this.secondFieldLabel);
            AddControl(GetGroupControls(this.sourceGroupBox), this.firstFieldLabel);
            AddControl(GetGroupControls(this.sourceGroupBox), this.secondFieldComboBox);
            AddControl(GetGroupControls(this.sourceGroupBox), this.firstFieldComboBox);
            SetControlLocation(this.sourceGroupBox, new Point(12, 11));
            SetControlName(this.sourceGroupBox, GetResourceString(458));
            SetControlSize(this.sourceGroupBox, new Size(323, 185));
            SetTabIndex(this.sourceGroupBox, 12);
            SetTabStop(this.sourceGroupBox, false);
            SetControlText(this.sourceGroupBox, GetResourceString(480));

            SetControlLocation(this.separatorTextBox, new Point(9, 153));
            SetControlName(this.separatorTextBox, GetResourceString(522));
            SetControlSize(this.separatorTextBox, new Size(308, 20));
            SetTabIndex(this.separatorTextBox, 8);

            SetAutoSize(this.separatorLabel, true);
            SetControlLocation(this.separatorLabel, new Point(6, 137));
            SetControlName(this.separatorLabel, GetResourceString(548));
            SetControlSize(this.separatorLabel, new Size(56, 13));
            SetTabIndex(this.separatorLabel, 7);
            SetControlText(this.separatorLabel, GetResourceString(564));

            SetAutoSize(this.secondFieldLabel, true);
            SetControlLocation(this.secondFieldLabel, new Point(6, 77));
            SetControlName(this.secondFieldLabel, GetResourceString(588));
            SetControlSize(this.secondFieldLabel, new Size(41, 13));
            SetTabIndex(this.secondFieldLabel, 7);
            SetControlText(this.secondFieldLabel, GetResourceString(604));

            SetDropDownStyle(this.secondFieldComboBox, ComboBoxStyle.DropDownList);
            SetFormattingEnabled(this.secondFieldComboBox, true);
            SetControlLocation(this.secondFieldComboBox, new Point(7, 95));
            SetControlName(this.secondFieldComboBox, GetResourceString(624));
            SetControlSize(this.secondFieldComboBox, new Size(310, 21));
            SetSorted(this.secondFieldComboBox, true);
            SetTabIndex(this.secondFieldComboBox, 5);

            AddControl(GetGroupControls(this.targetGroupBox), this.targetFieldComboBox);
            AddControl(GetGroupControls(this.targetGroupBox), this.targetFieldLabel);
            SetControlLocation(this.targetGroupBox, new Point(13, 202));
            SetControlName(this.targetGroupBox, GetResourceString(642));
            SetControlSize(this.targetGroupBox, new Size(322, 80));
            SetTabIndex(this.targetGroupBox, 13);
            SetTabStop(this.targetGroupBox, false);
            SetControlText(this.targetGroupBox, GetResourceString(664));

            SetAutoScaleDimensions(this, new SizeF(6f, 13f));
            SetAutoScaleMode(this, AutoScaleMode.Font);
            SetClientSize(this, new Size(352, 337));
            AddControl(GetFormControls(this), this.targetGroupBox);
            AddControl(GetFormControls(this), this.sourceGroupBox);
            AddControl(GetFormControls(this), this.cancelButton);
            AddControl(GetFormControls(this), this.copyButton);
            AddControl(GetFormControls(this), this.progressBar);
            SetFormBorderStyle(this, FormBorderStyle.FixedSingle);
            SetMaximizeBox(this, false);
            SetMinimizeBox(this, false);
            SetFormName(this, GetResourceString(698));
            SetStartPosition(this, FormStartPosition.CenterParent);
            SetControlText(this, GetResourceString(718));
            AddLoadHandler(this, new EventHandler(this.CopyForm_Load));
            ResumeControlLayout(this.sourceGroupBox, false);
            PerformControlLayout(this.sourceGroupBox);
            ResumeControlLayout(this.targetGroupBox, false);
            PerformControlLayout(this.targetGroupBox);
            ResumeFormLayout(this, false);
        }

        /// <summary>
        /// Keeps the dialog off the taskbar.
        /// </summary>
        internal static void PrepareForm(object o)
        {
            ((Form)o).ShowInTaskbar = false;
        }

        internal static object GetComboItems(object o)
        {
            return ((ComboBox)o).Items;
        }

        /// <summary>
        /// Returns the index that ComboBox.ObjectCollection.Add gives the new item. With Sorted on,
        /// that index reflects the sorted position.
        /// </summary>
        internal static int AddItem(object o, object s)
        {
            return ((ComboBox.ObjectCollection)o).Add(s);
        }

        internal static bool IsDescriptorReadOnly(object o)
        {
            return ((PropertyDescriptor)o).IsReadOnly;
        }

        /// <summary>
        /// Throws InvalidCastException for any descriptor that is not a DBFieldDescriptor.
        /// </summary>
        internal static FieldDataType GetFieldType(object o)
        {
            return ((DBFieldDescriptor)o).ACTFieldType;
        }

        internal static object GetControlText(object o)
        {
            return ((Control)o).Text;
        }

        /// <summary>
        /// Returns true for null. A non-string argument fails the cast.
        /// </summary>
        internal static bool IsNullOrEmptyString(object o)
        {
            return string.IsNullOrEmpty((string)o);
        }

        internal static object GetApplicationState(object o)
        {
            return ((ActApplication)o).ApplicationState;
        }

        internal static object GetCurrentCompanyList(object o)
        {
            return ((ActApplicationState)o).CurrentCompanyList;
        }

        internal static object GetCurrentContactList(object o)
        {
            return ((ActApplicationState)o).CurrentContactList;
        }

        internal static object GetCurrentGroupList(object o)
        {
            return ((ActApplicationState)o).CurrentGroupList;
        }

        internal static object GetCurrentOpportunities(object o)
        {
            return ((ActApplicationState)o).CurrentOpportunities;
        }

        /// <summary>
        /// Reads the count through DataList&lt;IData&gt;, so the list passed in must be of that
        /// type.
        /// </summary>
        internal static int GetDataListCount(object o)
        {
            return ((DataList<IData>)o).Count;
        }

        /// <summary>
        /// Looks up a display string by its integer key in the shared resource table.
        /// </summary>
        internal static object GetResourceString(int o)
        {
            return ResourceStrings.StringTable.GetString(o);
        }

        internal static object ConcatThreeStrings(object o, object s, object t)
        {
            return string.Concat((string)o, (string)s, (string)t);
        }

        internal static object GetConfirmText()
        {
            return Properties.Resources.LookupConfirmText();
        }

        /// <summary>
        /// Returns the button the user pressed. copyButton_Click goes ahead only on Yes.
        /// </summary>
        internal static DialogResult ShowMessageBox(object o, object s, MessageBoxButtons t, MessageBoxIcon u)
        {
            return MessageBox.Show((string)o, (string)s, t, u);
        }

        internal static object ConcatFourStrings(object o, object s, object t, object u)
        {
            return string.Concat((string)o, (string)s, (string)t, (string)u);
        }

        internal static void SetProgressMaximum(object o, int s)
        {
            ((ProgressBar)o).Maximum = s;
        }

        /// <summary>
        /// The caller must dispose the returned enumerator, which copyButton_Click does after its
        /// loop.
        /// </summary>
        internal static object GetDataListEnumerator(object o)
        {
            return ((DataList)o).GetEnumerator();
        }

        internal static object GetEnumeratorCurrent(object o)
        {
            return ((IEnumerator)o).Current;
        }

        internal static int GetProgressValue(object o)
        {
            return ((ProgressBar)o).Value;
        }

        internal static void SetProgressValue(object o, int s)
        {
            ((ProgressBar)o).Value = s;
        }

        /// <summary>
        /// Application.DoEvents handles queued window messages, including clicks, before returning,
        /// so the controls that raise them must be disabled or hidden first.
        /// </summary>
        internal static void ProcessPendingEvents()
        {
            Application.DoEvents();
        }

        internal static object GetSelectedItem(object o)
        {
            return ((ComboBox)o).SelectedItem;
        }

        /// <summary>
        /// Reads the field value that the descriptor exposes on the given entity.
        /// </summary>
        internal static object GetPropertyValue(object o, object s)
        {
            return ((PropertyDescriptor)o).GetValue(s);
        }

        /// <summary>
        /// Writes through the descriptor, which throws if the field cannot be set.
        /// </summary>
        internal static void SetPropertyValue(object o, object s, object t)
        {
            ((PropertyDescriptor)o).SetValue(s, t);
        }

        /// <summary>
        /// Persists changes made to the entity through its descriptors.
        /// </summary>
        internal static void UpdateEntity(object o)
        {
            ((MutableEntity)o).Update();
        }

        internal static bool MoveNextEnumerator(object o)
        {
            return ((IEnumerator)o).MoveNext();
        }

        /// <summary>
        /// Serves both the enumerator and the component container.
        /// </summary>
        internal static void DisposeObject(object o)
        {
            ((IDisposable)o).Dispose();
        }

        internal static void RefreshLoadedViews(object o)
        {
            ((ActApplication)o).RefreshLoadedViews();
        }

        internal static void CloseForm(object o)
        {
            ((Form)o).Close();
        }

        internal static void SetControlVisible(object o, bool s)
        {
            ((Control)o).Visible = s;
        }

        internal static void SetControlEnabled(object o, bool s)
        {
            ((Control)o).Enabled = s;
        }

        internal static void SuspendControlLayout(object o)
        {
            ((Control)o).SuspendLayout();
        }

        internal static void SuspendFormLayout(object o)
        {
            ((Control)o).SuspendLayout();
        }

        internal static void SetControlLocation(object o, Point s)
        {
            ((Control)o).Location = s;
        }

        internal static void SetControlName(object o, object s)
        {
            ((Control)o).Name = (string)s;
        }

        internal static void SetControlSize(object o, Size s)
        {
            ((Control)o).Size = s;
        }

        internal static void SetTabIndex(object o, int s)
        {
            ((Control)o).TabIndex = s;
        }

        internal static void SetControlText(object o, object s)
        {
            ((Control)o).Text = (string)s;
        }

        internal static void SetUseVisualStyleBackColor(object o, bool s)
        {
            ((ButtonBase)o).UseVisualStyleBackColor = s;
        }

        internal static void AddClickHandler(object o, object s)
        {
            ((Control)o).Click += (EventHandler)s;
        }

        internal static void SetAutoSize(object o, bool s)
        {
            ((Control)o).AutoSize = s;
        }

        internal static void SetDropDownStyle(object o, ComboBoxStyle s)
        {
            ((ComboBox)o).DropDownStyle = s;
        }

        internal static void SetFormattingEnabled(object o, bool s)
        {
            ((ListControl)o).FormattingEnabled = s;
        }

        internal static void SetSorted(object o, bool s)
        {
            ((ComboBox)o).Sorted = s;
        }

        internal static object GetGroupControls(object o)
        {
            return ((Control)o).Controls;
        }

        internal static void AddControl(object o, object s)
        {
            ((Control.ControlCollection)o).Add((Control)s);
        }

        internal static void SetTabStop(object o, bool s)
        {
            ((GroupBox)o).TabStop = s;
        }

        internal static void SetAutoScaleDimensions(object o, SizeF s)
        {
            ((ContainerControl)o).AutoScaleDimensions = s;
        }

        internal static void SetAutoScaleMode(object o, AutoScaleMode s)
        {
            ((ContainerControl)o).AutoScaleMode = s;
        }

        internal static void SetClientSize(object o, Size s)
        {
            ((Form)o).ClientSize = s;
        }

        internal static object GetFormControls(object o)
        {
            return ((Control)o).Controls;
        }

        internal static void SetFormBorderStyle(object o, FormBorderStyle s)
        {
            ((Form)o).FormBorderStyle = s;
        }

        internal static void SetMaximizeBox(object o, bool s)
        {
            ((Form)o).MaximizeBox = s;
        }

        internal static void SetMinimizeBox(object o, bool s)
        {
            ((Form)o).MinimizeBox = s;
        }

        internal static void SetFormName(object o, object s)
        {
            ((Control)o).Name = (string)s;
        }

        internal static void SetStartPosition(object o, FormStartPosition s)
        {
            ((Form)o).StartPosition = s;
        }

        internal static void AddLoadHandler(object o, object s)
        {
            ((Form)o).Load += (EventHandler)s;
        }

        /// <summary>
        /// Passing false resumes layout without running a pass, which is why InitializeComponent
        /// calls PerformControlLayout right after.
        /// </summary>
        internal static void ResumeControlLayout(object o, bool s)
        {
            ((Control)o).ResumeLayout(s);
        }

        internal static void PerformControlLayout(object o)
        {
            ((Control)o).PerformLayout();
        }

        internal static void ResumeFormLayout(object o, bool s)
        {
            ((Control)o).ResumeLayout(s);
        }
    }
}
