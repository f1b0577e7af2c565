using System.Collections.Generic;
using torneTec.Visualization.Instruments;

namespace torneTec.Visualization.Layouter
{
  /// <summary>
  /// Handles the instruments of a container window.
  /// </summary>
  public interface IInstrumentManager
  {
    /// <summary>
    /// Gets the window that shows the instruments.
    /// </summary>
    ContainerWindow ContainerWindow { get; }

    /// <summary>
    /// Gets the selected instruments.
    /// </summary>
    List<InstrumentCore> Selection { get; }
  }
}
