using System.Collections.Generic;
using torneTec.Visualization.Instruments;
using torneTec.Visualization.Layouter;

namespace torneTec.Visualization
{
  /// <summary>
  /// Handles the instruments of a container window, their selection and the client components.
  /// </summary>
  public class InstrumentManager : IInstrumentManager
  {
    ClientComponentCollection m_Client;
    ContainerWindow m_ContainerWindow;
    List<InstrumentCore> m_Selection = new List<InstrumentCore>();

    /// <summary>
    /// Creates the manager with its client components and its container window.
    /// </summary>
    public InstrumentManager()
    {
      m_Client = new ClientComponentCollection(this);
      m_ContainerWindow = new ContainerWindow();
    }

    /// <summary>
    /// Gets the client components, such as the user input processor and the process control.
    /// </summary>
    public ClientComponentCollection Client
    {
      get
      {
        return m_Client;
      }
    }

    /// <summary>
    /// Gets the window that shows the instruments.
    /// </summary>
    public ContainerWindow ContainerWindow
    {
      get
      {
        return m_ContainerWindow;
      }
    }

    /// <summary>
    /// Gets the selected instruments.
    /// </summary>
    public List<InstrumentCore> Selection
    {
      get
      {
        return m_Selection;
      }
    }

    /// <summary>
    /// Adds the instrument to the selection and marks it selected.
    /// </summary>
    /// <param name="instrument"></param>
    public void Select(InstrumentCore instrument)
    {
      if (!m_Selection.Contains(instrument))
      {
        m_Selection.Add(instrument);
        instrument.MarkSelected();
      }
    }
  }
}
