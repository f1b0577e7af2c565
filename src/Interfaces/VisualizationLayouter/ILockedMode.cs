namespace torneTec.Visualization.Layouter
{
  /// <summary>
  /// The user input processor's locked (sampling) mode, in which the user cannot change the instrumentation.
  /// </summary>
  public interface ILockedMode : IUserInputProcessor
  {
  }
}
