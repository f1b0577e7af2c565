namespace torneTec.Visualization.Layouter
{
  /// <summary>
  /// The user input processor's edit mode, in which the user changes the instrumentation.
  /// </summary>
  public interface IEditMode : IUserInputProcessor
  {
  }
}
