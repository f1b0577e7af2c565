namespace torneTec.Visualization.Layouter
{
  /// <summary>
  /// The client components of an instrument manager.
  /// </summary>
  public interface IClientComponentCollection
  {
    /// <summary>
    /// Gets the number of client components.
    /// </summary>
    int Count { get; }

    /// <summary>
    /// Returns the client component at the index.
    /// </summary>
    IClientComponent Component(int index);
  }
}
