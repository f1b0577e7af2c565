using System.Collections.Generic;
using torneTec.Visualization.Layouter;

namespace torneTec.Visualization.Instruments
{
  /// <summary>
  /// An instrument: its parent, its children, whether it is active and whether it is selected.
  /// </summary>
  public class InstrumentCore : IInstrumentCore, IDropTarget
  {
    IInstrumentCore m_Parent;
    List<InstrumentCore> m_Childs;
    bool m_IsActive = true;
    bool m_IsSelected;

    /// <summary>
    /// Gets the parent instrument, null for a top-level instrument.
    /// </summary>
    public IInstrumentCore Parent
    {
      get
      {
        return m_Parent;
      }
    }

    /// <summary>
    /// Gets the child instruments, null until a first child is added.
    /// </summary>
    public List<InstrumentCore> Childs
    {
      get
      {
        return m_Childs;
      }
    }

    /// <summary>
    /// Gets or sets whether the instrument is active.
    /// </summary>
    public bool IsActive
    {
      get
      {
        return m_IsActive;
      }
      set
      {
        m_IsActive = value;
      }
    }

    /// <summary>
    /// Indicates, that the instrument is selected.
    /// </summary>
    /// <returns></returns>
    public bool IsSelected()
    {
      return m_IsSelected;
    }

    /// <summary>
    /// Adds the child instrument and makes this instrument its parent.
    /// </summary>
    /// <param name="child"></param>
    public void AddChild(InstrumentCore child)
    {
      if (m_Childs == null)
      {
        m_Childs = new List<InstrumentCore>();
      }
      child.m_Parent = this;
      m_Childs.Add(child);
    }

    /// <summary>
    /// Marks the instrument selected, as the instrument manager's selection holds it.
    /// </summary>
    internal void MarkSelected()
    {
      m_IsSelected = true;
    }
  }
}
