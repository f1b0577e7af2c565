namespace torneTec.Visualization.Layouter
{
  /// <summary>
  /// A component that is added to an instrument manager's Client collection.
  /// </summary>
  public interface IClientComponent
  {
    /// <summary>
    /// Gets or sets an object reference to an opaque instance that handles instruments.
    /// </summary>
    object InstrumentManager { get; set; }
  }
}
