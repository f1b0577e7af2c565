namespace torneTec.Visualization.Layouter
{
  /// <summary>
  /// Something that objects can be dropped on: an instrument or the container window.
  /// </summary>
  public interface IDropTarget
  {
  }
}
