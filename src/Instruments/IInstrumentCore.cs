using System.Collections.Generic;

namespace torneTec.Visualization.Instruments
{
  /// <summary>
  /// An instrument in the hierarchy of instruments.
  /// </summary>
  public interface IInstrumentCore
  {
    /// <summary>
    /// Gets the parent instrument, null for a top-level instrument.
    /// </summary>
    IInstrumentCore Parent { get; }

    /// <summary>
    /// Gets the child instruments, null until a first child is added.
    /// </summary>
    List<InstrumentCore> Childs { get; }
  }
}
