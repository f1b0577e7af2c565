// Stand-in for torneTec.Common.Automation.AutomationFlag of the maker's automation library.
namespace torneTec.Common.Automation
{
  /// <summary>
  /// Tells whether the automation server drives the program.
  /// </summary>
  public static class AutomationFlag
  {
    static bool m_IsAutomated;

    /// <summary>
    /// Gets or sets whether the program is driven by the automation server.
    /// </summary>
    public static bool IsAutomated
    {
      get
      {
        return m_IsAutomated;
      }
      set
      {
        m_IsAutomated = value;
      }
    }
  }
}
