using torneTec.Visualization.Layouter;

namespace torneTec.Visualization.Tests
{
  /// <summary>
  /// The designer's user input processor in locked mode.
  /// </summary>
  public class LockedModeProcessor : IClientComponent, ILockedMode
  {
    /// <summary>
    /// Gets or sets the instrument manager that the processor is added to.
    /// </summary>
    public object InstrumentManager { get; set; }
  }
}
