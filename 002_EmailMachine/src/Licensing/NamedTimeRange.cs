/*
 * Holds a named time span, with an optional property table, behind read-only accessors.
 */
using System;
using System.Collections.Generic;

namespace Licensing
{
  // *********
  class NamedTimeRange
  {
    internal DateTime Start;
    internal DateTime End;
    internal String Title;
    internal System.Collections.Hashtable Table;
    internal NamedTimeRange(string Title, DateTime Start, DateTime End)
    {
      this.Title = Title;
      this.Start = Start;
      this.End = End;
    }

    public DateTime StartTime
    {
      get { return Start; }
    }

    public DateTime EndTime
    {
      get { return End; }
    }

    public String Name
    {
      get { return Title; }
    }

    /// <summary>
    /// Creates the Hashtable on first access, so reading Properties always returns a table;
    /// HasProperties checks Table directly and never creates one.
    /// </summary>
    public System.Collections.IDictionary Properties
    {
      get
      {
        if (Table == null)
        {
          Table = new System.Collections.Hashtable();
        }
        return Table;
      }
    }

    internal bool HasProperties
    {
      get {
        return Table != null && Table.Count > 0;
      }
    }
  }
}
