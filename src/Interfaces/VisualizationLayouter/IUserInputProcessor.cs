namespace torneTec.Visualization.Layouter
{
  /// <summary>
  /// The designer's user input processor; the mode it implements decides what a user may do.
  /// </summary>
  public interface IUserInputProcessor
  {
  }
}
