namespace torneTec.Visualization.Layouter
{
  /// <summary>
  /// The user input processor's animation mode, in which the user adjusts values at run time.
  /// </summary>
  public interface IAnimationMode : IUserInputProcessor
  {
  }
}
