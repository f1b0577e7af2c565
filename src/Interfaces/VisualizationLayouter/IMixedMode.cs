namespace torneTec.Visualization.Layouter
{
  /// <summary>
  /// The user input processor's mixed mode, in which the user changes the instrumentation and adjusts values.
  /// </summary>
  public interface IMixedMode : IUserInputProcessor
  {
  }
}
