// Stand-in for torneTec.Common.VariableAccessLib.IVaVariableInfo of the maker's variable access library.
namespace torneTec.Common.VariableAccessLib
{
  /// <summary>
  /// Describes a variable of the target, its type among others.
  /// </summary>
  public interface IVaVariableInfo
  {
  }
}
