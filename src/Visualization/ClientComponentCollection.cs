using System.Collections.Generic;
using torneTec.Visualization.Layouter;

namespace torneTec.Visualization
{
  /// <summary>
  /// The client components of an instrument manager.
  /// </summary>
  public class ClientComponentCollection : IClientComponentCollection
  {
    object m_InstrumentManager;
    List<IClientComponent> m_Components = new List<IClientComponent>();

    /// <summary>
    /// Creates the collection of the instrument manager.
    /// </summary>
    /// <param name="instrumentManager"></param>
    public ClientComponentCollection(object instrumentManager)
    {
      m_InstrumentManager = instrumentManager;
    }

    /// <summary>
    /// Gets the number of client components.
    /// </summary>
    public int Count
    {
      get
      {
        return m_Components.Count;
      }
    }

    /// <summary>
    /// Returns the client component at the index.
    /// </summary>
    /// <param name="index"></param>
    /// <returns></returns>
    public IClientComponent Component(int index)
    {
      return m_Components[index];
    }

    /// <summary>
    /// Adds the component and hands it the instrument manager.
    /// </summary>
    /// <param name="component"></param>
    public void Add(IClientComponent component)
    {
      component.InstrumentManager = m_InstrumentManager;
      m_Components.Add(component);
    }
  }
}
