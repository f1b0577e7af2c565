using torneTec.Visualization.Layouter;

namespace torneTec.ProcessControlExample
{
  /// <summary>
  /// The designer's user input processor in edit mode.
  /// </summary>
  public class EditModeProcessor : IClientComponent, IEditMode
  {
    /// <summary>
    /// Gets or sets the instrument manager that the processor is added to.
    /// </summary>
    public object InstrumentManager { get; set; }
  }
}
