/*
 * Picks a user input processor from the single command-line mode, adds it and an
 * InstrumentationProcessControl to a new InstrumentManager, and builds six instruments with the
 * group selected. It then shows a form holding the manager's container window and prints one line
 * per job with the process control's y/n answers. ClientComponentCollection.Add hands every added
 * component the manager, so both components are joined before any question is asked. The static
 * instrument array must be filled before Each is called, and Each reports answers in that array's
 * order.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using torneTec.Visualization;
using torneTec.Visualization.Instruments;
using torneTec.Visualization.Instruments.ArrayInstruments;
using torneTec.Visualization.Layouter;

namespace torneTec.ProcessControlExample
{
  /// <summary>
  /// Does the designer's part: joins a process control to an instrument manager and asks it each job.
  /// </summary>
  public static class Program
  {
    /// <summary>
    /// Filled once in Main and read by Each; its order fixes the order of the six answer letters.
    /// </summary>
    static InstrumentCore[] m_Instruments;

    /// <summary>
    /// Prints a line a job with the answers for the mode named on the command line.
    /// </summary>
    /// <param name="args"></param>
    /// <returns></returns>
    public static int Main(string[] args)
    {
      // Anything other than exactly one argument passes null, which CreateProcessor maps to null,
      // as it does an unknown mode.
      IClientComponent processor = CreateProcessor(args.Length == 1 ? args[0] : null);
      if (processor == null)
      {
        Console.WriteLine("usage: ProcessControlExample edit|mixed|animation|locked");
        return 1;
      }
      InstrumentManager manager = new InstrumentManager();
      InstrumentationProcessControl control = new InstrumentationProcessControl();
      manager.Client.Add(processor);
      manager.Client.Add(control);
      // The questions are asked through the interface type rather than through the concrete
      // control.
      IInstrumentationProcessControl policy = control;

      InstrumentCore top = new InstrumentCore();
      GroupInstrumentCore group = new GroupInstrumentCore();
      InstrumentCore child = new InstrumentCore();
      ArrayInstrument array = new ArrayInstrument();
      InstrumentCore element = new InstrumentCore();
      InstrumentCore inactive = new InstrumentCore();
      // AddChild creates the child list lazily and sets the parent, so child and element get
      // parents while top and inactive have neither parent nor children.
      group.AddChild(child);
      array.AddChild(element);
      inactive.IsActive = false;
      m_Instruments = new[] { top, group, child, array, element, inactive };
      // Select skips an instrument already in the selection, so only the group is marked selected
      // here.
      manager.Select(group);

      using (Form form = new Form())
      {
        form.Controls.Add(manager.ContainerWindow);
        form.Show();
        // A "Variable" drag with key state 0, at 0,0, allowing and proposing Copy; it is passed by
        // ref, so later drop questions see whatever an earlier call left in it.
        DragEventArgs variable = new DragEventArgs(new DataObject("Variable", "data"), 0, 0, 0, DragDropEffects.Copy, DragDropEffects.Copy);
        InstrRegionType focus = InstrRegionType.FocusAreaTop;
        // Never added to a client collection, so Add never hands it a manager; its answer is
        // printed beside the joined control's for comparison.
        IInstrumentationProcessControl unjoined = new InstrumentationProcessControl();
        Print("1 plug in", "joined " + Answer(control.InstrumentManager == manager),
          "IsSelectableByMouseDown(top) " + Answer(policy.IsSelectableByMouseDown(top, false, false, focus, MouseButtons.Left)),
          "unjoined " + Answer(unjoined.IsSelectableByMouseDown(top, false, false, focus, MouseButtons.Left)));
        Print("2 select", "IsSelectableByMouseDown(grabber) " + Each(i => policy.IsSelectableByMouseDown(i, false, false, InstrRegionType.InstrGrabber, MouseButtons.Left)),
          "IsSelectableByMouseClick(focus) " + Each(i => policy.IsSelectableByMouseClick(i, false, false, focus, MouseButtons.Left)),
          "IsParentSelectableByMouseDown(focus) " + Each(i => policy.IsParentSelectableByMouseDown(i, false, false, focus, MouseButtons.Left)),
          "IsParentSelectableByMouseClick(focus) " + Each(i => policy.IsParentSelectableByMouseClick(i, false, false, focus, MouseButtons.Left)),
          "SelectParentAlso " + Each(i => policy.SelectParentAlso(i, false, false)),
          "SelectParentsInstead " + Each(i => policy.SelectParentsInstead(i, false, false)?.Count > 0),
          "SingleSelectInstrument " + Each(i => policy.SingleSelectInstrument(i, false, false)));
        // The flag pattern differs from the select job, as the "(ctrl, ...)" and "(shift)" labels
        // mark.
        Print("3 deselect", "IsDeselectableByMouseClick(ctrl, focus) " + Each(i => policy.IsDeselectableByMouseClick(i, false, true, focus, MouseButtons.Left)),
          "IsDeselectableByMouseDown(ctrl, focus) " + Each(i => policy.IsDeselectableByMouseDown(i, false, true, focus, MouseButtons.Left)),
          "UseMousePointAsSpanningRect(shift) " + Each(i => policy.UseMousePointAsSpanningRect(i, true, false, focus, MouseButtons.Left)));
        Print("4 select on creation", "SelectInstrumentOnCreation " + Answer(policy.SelectInstrumentOnCreation()));
        // Method groups stand in for the lambdas where a one-argument overload converts to
        // Func<object, bool>.
        Print("5 rubberband and select all", "CheckChildrenForRubberbandSelection " + Each(policy.CheckChildrenForRubberbandSelection),
          "SelectChildrenInsteadWhenKeybSelectAll " + Each(policy.SelectChildrenInsteadWhenKeybSelectAll));
        Print("6 move and resize", "IsMovingAllowed " + Each(policy.IsMovingAllowed), "MoveParentInstead " + Each(policy.MoveParentInstead),
          "IsResizingAllowed " + Each(policy.IsResizingAllowed), "ResizeParentInstead " + Each(policy.ResizeParentInstead),
          "UseParentGrabber " + Each(policy.UseParentGrabber));
        Print("7 delete", "IsDeleteAllowed " + Each(policy.IsDeleteAllowed), "IsDeleteAllowed(automation) " + Each(i => policy.IsDeleteAllowed(i, true)),
          "DeleteParentInstead " + Each(policy.DeleteParentInstead), "IsInstrumentElementDeletingAllowed " + Answer(policy.IsInstrumentElementDeletingAllowed()));
        Print("8 create", "IsInstrumentCreatingAllowed " + Answer(policy.IsInstrumentCreatingAllowed()),
          "IsChildCreationAllowedWithEnlargement " + Each(policy.IsChildCreationAllowedWithEnlargement),
          "IsChildCreationAllowedWithoutEnlargement " + Each(policy.IsChildCreationAllowedWithoutEnlargement));
        Print("9 copy, cut and paste", "IsCopyAllowed " + Answer(policy.IsCopyAllowed()), "IsCutAllowed " + Answer(policy.IsCutAllowed()),
          "IsPasteAllowed " + Answer(policy.IsPasteAllowed()));
        // The cast always succeeds because every entry of the instrument array is an
        // InstrumentCore or derives from it.
        Print("10 drag and drop", "IsDropAllowed(variable) " + Each(i => policy.IsDropAllowed(ref variable, (InstrumentCore)i)),
          "IsDropAllowed(variable, window) " + Answer(policy.IsDropAllowed(ref variable, manager.ContainerWindow)),
          "IsValidDropTarget " + Each(policy.IsValidDropTarget), "UseParentAsDropTarget " + Each(policy.UseParentAsDropTarget),
          "IsInstrumentDragAllowed " + Each(policy.IsInstrumentDragAllowed));
        Print("11 context menus", "UseParentContextMenu " + Each(policy.UseParentContextMenu),
          "IsInstrumentSpecificContextMenuAllowed " + Each(policy.IsInstrumentSpecificContextMenuAllowed));
        Print("12 adjust values", "IsAdjustValuesAllowed " + Answer(policy.IsAdjustValuesAllowed()), "IsAdjustValuesAllowed(instrument) " + Each(policy.IsAdjustValuesAllowed),
          "IsCommandMessageSendingAllowed " + Each(policy.IsCommandMessageSendingAllowed));
        Print("13 variables", "IsVariableCopyAllowed " + Each(policy.IsVariableCopyAllowed), "IsVariableDeleteAllowed " + Each(policy.IsVariableDeleteAllowed),
          "IsVariablePasteAllowed " + Each(policy.IsVariablePasteAllowed), "IsVariableTypeSupported " + Answer(policy.IsVariableTypeSupported(null)));
        Print("14 data source", "IsSwitchDataSourceAllowed " + Answer(policy.IsSwitchDataSourceAllowed()));
      }
      // Reached only after the using block has disposed the form; 0 marks a known mode, 1 the
      // usage case.
      return 0;
    }

    /// <summary>
    /// Creates the designer's user input processor of the mode, null for a mode it does not know.
    /// </summary>
    /// <param name="mode"></param>
    /// <returns></returns>
    static IClientComponent CreateProcessor(string mode)
    {
      // Matching is exact and case-sensitive, so "Edit" or a null mode falls through to default.
      switch (mode)
      {
        case "edit":
          return new EditModeProcessor();
        case "mixed":
          return new MixedModeProcessor();
        case "animation":
          return new AnimationModeProcessor();
        case "locked":
          return new LockedModeProcessor();
        default:
          return null;
      }
    }

    /// <summary>
    /// One letter per answer keeps each instrument's result to a single character in Each's output.
    /// </summary>
    static string Answer(bool answer)
    {
      return answer ? "y" : "n";
    }

    /// <summary>
    /// The answers for the top instrument, the group, its child, the array, its element and the inactive instrument.
    /// </summary>
    static string Each(Func<object, bool> ask)
    {
      // Six letters in array order; for example "ynnnnn" would mean only the top instrument
      // answered yes.
      return string.Concat(m_Instruments.Select(instrument => Answer(ask(instrument))));
    }

    static void Print(string job, params string[] answers)
    {
      // Produces, for example, "4 select on creation: SelectInstrumentOnCreation y".
      Console.WriteLine(job + ": " + string.Join(", ", answers));
    }
  }
}
