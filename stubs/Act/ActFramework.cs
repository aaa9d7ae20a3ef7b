// Stand-in for the ACT! host program's framework (Act.Framework and the namespaces below it), not
// ACT! itself: records, their field descriptors and the lists of the current lookup, only as far as
// the Keystroke Koncatenator plug-in and its example call them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using Act.Framework.ComponentModel;
using Act.Framework.Database;
using Act.Framework.MutableEntities;

namespace Act.Framework.ComponentModel
{
  public interface IData
  {
  }
}

namespace Act.Shared.Collections
{
  public abstract class DataList
  {
    public abstract IEnumerator GetEnumerator();
  }

  public class DataList<T> : DataList
  {
    private readonly List<T> items;

    public DataList(IEnumerable<T> items)
    {
      this.items = new List<T>(items);
    }

    public int Count => items.Count;

    public override IEnumerator GetEnumerator() => items.GetEnumerator();
  }
}

namespace Act.Framework.Database
{
  // 1 to 6 are the text kinds.
  public enum FieldDataType
  {
    Character = 1,
    Email,
    Phone,
    Url,
    Memo,
    Initials,
    Date,
    Number,
    YesNo
  }

  public abstract class DBFieldDescriptor : PropertyDescriptor
  {
    protected DBFieldDescriptor(string name, FieldDataType type)
      : base(name, null)
    {
      ACTFieldType = type;
    }

    public FieldDataType ACTFieldType { get; }
  }
}

namespace Act.Framework.MutableEntities
{
  // A record: values set on it are its own only once Update() saves them.
  public class MutableEntity : IData
  {
    internal readonly Dictionary<string, object> Values = new Dictionary<string, object>();
    internal readonly Dictionary<string, object> Changes = new Dictionary<string, object>();

    public void Update()
    {
      foreach (KeyValuePair<string, object> change in Changes)
        Values[change.Key] = change.Value;
      Changes.Clear();
    }
  }

  public class MutableEntityFieldDescriptor : DBFieldDescriptor
  {
    private readonly bool readOnly;

    public MutableEntityFieldDescriptor(string name, FieldDataType type, bool readOnly)
      : base(name, type)
    {
      this.readOnly = readOnly;
    }

    public override Type ComponentType => typeof(MutableEntity);
    public override bool IsReadOnly => readOnly;
    public override Type PropertyType => typeof(object);

    public override object GetValue(object component)
    {
      ((MutableEntity)component).Values.TryGetValue(Name, out object value);
      return value;
    }

    public override void SetValue(object component, object value) => ((MutableEntity)component).Changes[Name] = value;

    public override bool CanResetValue(object component) => false;

    public override void ResetValue(object component)
    {
    }

    public override bool ShouldSerializeValue(object component) => false;

    public override string ToString() => DisplayName;
  }
}

namespace Act.Framework
{
  public enum RecordType
  {
    Contact,
    Company,
    Group,
    Opportunity
  }

  public class ActFramework
  {
    public ContactManager Contacts { get; } = new ContactManager();
    public CompanyManager Companies { get; } = new CompanyManager();
    public GroupManager Groups { get; } = new GroupManager();
    public OpportunityManager Opportunities { get; } = new OpportunityManager();
  }

  // The fields of one record kind.
  public abstract class EntityManager
  {
    public MutableEntityFieldDescriptor[] FieldDescriptors { get; set; } = new MutableEntityFieldDescriptor[0];
  }

  public class ContactManager : EntityManager
  {
    public MutableEntityFieldDescriptor[] GetContactFieldDescriptors() => FieldDescriptors;
  }

  public class CompanyManager : EntityManager
  {
    public MutableEntityFieldDescriptor[] GetCompanyFieldDescriptors() => FieldDescriptors;
  }

  public class GroupManager : EntityManager
  {
    public MutableEntityFieldDescriptor[] GetGroupFieldDescriptors() => FieldDescriptors;
  }

  public class OpportunityManager : EntityManager
  {
    public MutableEntityFieldDescriptor[] GetMutableEntityFieldDescriptors() => FieldDescriptors;
  }
}
