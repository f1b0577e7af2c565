/*
 * xUnit tests that pin down the answers InstrumentationProcessControl gives through
 * IInstrumentationProcessControl, mode by mode. The constructor builds a small fixed tree: a
 * top-level instrument, a group with one child, an array with one element and an inactive
 * instrument. Join then creates a new InstrumentManager and adds a mode processor and a new
 * control to its Client collection, which hands each of them the manager. Tests change the state
 * that answers hang on between calls: the manager's selection through Select, the shown or hidden
 * container window, its transparent window's AllowInvalidate and the static AutomationFlag.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using torneTec.Common.Automation;
using torneTec.Visualization.Instruments;
using torneTec.Visualization.Instruments.ArrayInstruments;
using torneTec.Visualization.Layouter;
using Xunit;

// AutomationFlag is static and Mono's Windows Forms wants one thread at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace torneTec.Visualization.Tests
{
  /// <summary>
  /// The jobs of the process control, asked as the designer asks them, and the rules they rest on.
  /// </summary>
  public class InstrumentationProcessControlTests
  {
    /// <summary>
    /// Null until Join or a test creates a manager; xUnit builds a new class instance for every
    /// test, so no manager or selection carries over between tests.
    /// </summary>
    InstrumentManager m_Manager;
    /// <summary>
    /// Has no parent and no children, so it stands for every answer that turns on a top-level
    /// instrument.
    /// </summary>
    InstrumentCore m_Top = new InstrumentCore();
    GroupInstrumentCore m_Group = new GroupInstrumentCore();
    InstrumentCore m_Child = new InstrumentCore();
    /// <summary>
    /// The array and the group each hold one child, so tests can set an array element against a
    /// group child and get different answers for the same call.
    /// </summary>
    ArrayInstrument m_Array = new ArrayInstrument();
    InstrumentCore m_Element = new InstrumentCore();
    /// <summary>
    /// IsActive defaults to true, so after the constructor this is the only inactive instrument.
    /// </summary>
    InstrumentCore m_Inactive = new InstrumentCore();

    /// <summary>
    /// Builds the instruments: a group with a child, an array with an element and an inactive instrument.
    /// </summary>
    public InstrumentationProcessControlTests()
    {
      // AddChild creates the Childs list on first use and sets the child's parent, which the
      // parent-related calls depend on.
      m_Group.AddChild(m_Child);
      m_Array.AddChild(m_Element);
      m_Inactive.IsActive = false;
    }

    /// <summary>
    /// Adds the processor and a new process control to a new manager, as the designer does.
    /// </summary>
    IInstrumentationProcessControl Join(IClientComponent processor)
    {
      // A fresh manager per call starts with an empty selection, and m_Manager is overwritten, so
      // later Select calls act on the last joined manager only.
      m_Manager = new InstrumentManager();
      InstrumentationProcessControl control = new InstrumentationProcessControl();
      // Add sets each component's InstrumentManager to this manager; the processor goes in first
      // here, but the first test shows that the order does not matter.
      m_Manager.Client.Add(processor);
      m_Manager.Client.Add(control);
      return control;
    }

    /// <summary>
    /// Returns the form so that a using block closes and disposes it, and the window with it, at
    /// the end of the test.
    /// </summary>
    static Form Show(Control window)
    {
      Form form = new Form();
      form.Controls.Add(window);
      form.Show();
      return form;
    }

    /// <summary>
    /// The payload is the string "data" under the given format, with no key state, point 0,0, and
    /// Copy as both the allowed and the current effect, so a refusal that sets the effect can be
    /// seen.
    /// </summary>
    static DragEventArgs Drag(string format)
    {
      return new DragEventArgs(new DataObject(format, "data"), 0, 0, 0, DragDropEffects.Copy, DragDropEffects.Copy);
    }

    [Fact]
    public void PlugInFindsTheProcessorAmongTheClientComponents()
    {
      // Before it is added anywhere the control has no manager and answers false; added alone it
      // still answers false; only once an edit mode processor joins the same manager, even after
      // the control, does MoveParentInstead turn true.
      InstrumentationProcessControl control = new InstrumentationProcessControl();
      IInstrumentationProcessControl policy = control;
      Assert.False(policy.MoveParentInstead(m_Child));
      m_Manager = new InstrumentManager();
      m_Manager.Client.Add(control);
      Assert.Same(m_Manager, control.InstrumentManager);
      Assert.False(policy.MoveParentInstead(m_Child));
      m_Manager.Client.Add(new EditModeProcessor());
      Assert.True(policy.MoveParentInstead(m_Child));
    }

    [Fact]
    public void SelectWithTheMouse()
    {
      IInstrumentationProcessControl policy = Join(new EditModeProcessor());
      Assert.True(policy.IsSelectableByMouseDown(m_Top, false, false, InstrRegionType.TextContext, MouseButtons.Left));
      Assert.True(policy.IsSelectableByMouseClick(m_Top, false, false, InstrRegionType.TextContext, MouseButtons.Left));
      Assert.True(policy.IsParentSelectableByMouseDown(m_Child, false, false, InstrRegionType.FocusAreaTop, MouseButtons.Left));
      Assert.True(policy.IsParentSelectableByMouseClick(m_Element, false, false, InstrRegionType.TextContext, MouseButtons.Left));
      Assert.True(policy.SelectParentAlso(m_Child, false, false));
      // For the group's child the list holds just the group, since that is its only parent and the
      // group is not selected.
      Assert.Equal(new List<object> { m_Group }, policy.SelectParentsInstead(m_Child, false, false));
      Assert.True(policy.SingleSelectInstrument(m_Top, false, false));
    }

    [Fact]
    public void DeselectWithControlAndSpanTheRectangleWithShift()
    {
      IInstrumentationProcessControl policy = Join(new EditModeProcessor());
      // The second flag is the Ctrl key: with Ctrl a click deselects a selected instrument while a
      // mouse down does not, and Shift, not Ctrl, makes the mouse point span the selection
      // rectangle.
      m_Manager.Select(m_Top);
      Assert.True(policy.IsDeselectableByMouseClick(m_Top, false, true, InstrRegionType.FocusAreaTop, MouseButtons.Left));
      Assert.False(policy.IsDeselectableByMouseClick(m_Top, false, false, InstrRegionType.FocusAreaTop, MouseButtons.Left));
      Assert.False(policy.IsDeselectableByMouseDown(m_Top, false, true, InstrRegionType.FocusAreaTop, MouseButtons.Left));
      Assert.True(policy.UseMousePointAsSpanningRect(m_Top, true, false, InstrRegionType.FocusAreaTop, MouseButtons.Left));
      Assert.False(policy.UseMousePointAsSpanningRect(m_Top, false, true, InstrRegionType.FocusAreaTop, MouseButtons.Left));
    }

    [Fact]
    public void SelectANewInstrumentInAShownWindow()
    {
      IInstrumentationProcessControl policy = Join(new EditModeProcessor());
      // The window has to be shown for a new instrument to be selected; the last tests but one
      // list the states that turn this off.
      using (Show(m_Manager.ContainerWindow))
      {
        Assert.True(policy.SelectInstrumentOnCreation());
      }
    }

    [Fact]
    public void RubberbandAndSelectAllTakeTheChildren()
    {
      // Rubberband selection takes an array's elements in mixed mode, and Select All takes a
      // group's children in animation mode; the group and array cases that refuse follow in
      // GroupAndArrayParentsDiffer.
      Assert.True(Join(new MixedModeProcessor()).CheckChildrenForRubberbandSelection(m_Array));
      Assert.True(Join(new AnimationModeProcessor()).SelectChildrenInsteadWhenKeybSelectAll(m_Group));
    }

    [Fact]
    public void MoveResizeAndGrabTheParentInstead()
    {
      IInstrumentationProcessControl policy = Join(new EditModeProcessor());
      // Moving and resizing are refused for a top-level instrument and for null alike, so only the
      // parent-instead answers below let a child be moved or resized.
      Assert.False(policy.IsMovingAllowed(m_Top));
      Assert.False(policy.IsMovingAllowed(null));
      Assert.False(policy.IsResizingAllowed(m_Top));
      Assert.False(policy.IsResizingAllowed(null));
      Assert.True(policy.MoveParentInstead(m_Child));
      Assert.False(policy.MoveParentInstead(m_Top));
      Assert.True(policy.ResizeParentInstead(m_Element));
      Assert.False(policy.ResizeParentInstead(m_Top));
      Assert.True(policy.UseParentGrabber(m_Child));
      Assert.False(policy.UseParentGrabber(m_Top));
    }

    [Fact]
    public void DeleteOnlyFromAutomationOrTheParentInstead()
    {
      IInstrumentationProcessControl policy = Join(new EditModeProcessor());
      // The selection holds the top instrument, yet a plain delete is refused and only a delete
      // flagged as coming from automation is allowed.
      m_Manager.Select(m_Top);
      Assert.False(policy.IsDeleteAllowed(m_Top));
      Assert.True(policy.IsDeleteAllowed(m_Top, true));
      Assert.True(policy.DeleteParentInstead(m_Child));
      Assert.False(policy.IsInstrumentElementDeletingAllowed());
    }

    [Fact]
    public void CreateChildrenButNoInstrumentsInTheDemoVersion()
    {
      IInstrumentationProcessControl policy = Join(new EditModeProcessor());
      // Creating instruments is refused here, while creating children inside a group is allowed
      // both with and without enlarging it.
      Assert.False(policy.IsInstrumentCreatingAllowed());
      Assert.True(policy.IsChildCreationAllowedWithEnlargement(m_Group));
      Assert.True(policy.IsChildCreationAllowedWithoutEnlargement(m_Group));
    }

    [Fact]
    public void CopyTheSelectionButNeitherCutNorPaste()
    {
      IInstrumentationProcessControl policy = Join(new EditModeProcessor());
      // Copy is refused while the selection is empty and allowed once it holds one instrument; cut
      // and paste stay refused either way.
      Assert.False(policy.IsCopyAllowed());
      m_Manager.Select(m_Top);
      Assert.True(policy.IsCopyAllowed());
      Assert.False(policy.IsCutAllowed());
      Assert.False(policy.IsPasteAllowed());
    }

    [Fact]
    public void DragAndDropVariablesOnInstruments()
    {
      IInstrumentationProcessControl policy = Join(new EditModeProcessor());
      // Only the format "Variable" may be dropped, and only on an instrument, not on the container
      // window; both instrument formats are refused.
      DragEventArgs e = Drag("Variable");
      Assert.True(policy.IsDropAllowed(ref e, m_Top));
      Assert.False(policy.IsDropAllowed(ref e, m_Manager.ContainerWindow));
      e = Drag(ClipboardDataFormats.InstrumentSelectorData);
      Assert.False(policy.IsDropAllowed(ref e, m_Top));
      e = Drag(ClipboardDataFormats.InstrumentSelectionData);
      Assert.False(policy.IsDropAllowed(ref e, m_Top));
      Assert.True(policy.IsValidDropTarget(m_Top));
      Assert.True(policy.UseParentAsDropTarget(m_Element));
      Assert.True(policy.IsInstrumentDragAllowed(m_Top));
    }

    [Fact]
    public void ContextMenusOfTheParentAndOfTheInstrument()
    {
      IInstrumentationProcessControl policy = Join(new EditModeProcessor());
      Assert.True(policy.UseParentContextMenu(m_Element));
      Assert.True(policy.IsInstrumentSpecificContextMenuAllowed(m_Top));
    }

    [Fact]
    public void AdjustValuesAndSendCommandMessagesAtRunTime()
    {
      // In animation mode values can be adjusted in general and on an active instrument, and
      // command messages can be sent.
      IInstrumentationProcessControl policy = Join(new AnimationModeProcessor());
      Assert.True(policy.IsAdjustValuesAllowed());
      Assert.True(policy.IsAdjustValuesAllowed(m_Top));
      Assert.True(policy.IsCommandMessageSendingAllowed(m_Top));
    }

    [Fact]
    public void CopyVariablesButNeitherDeleteNorPasteThem()
    {
      IInstrumentationProcessControl policy = Join(new MixedModeProcessor());
      Assert.True(policy.IsVariableCopyAllowed(m_Top));
      Assert.False(policy.IsVariableDeleteAllowed(m_Top));
      Assert.False(policy.IsVariablePasteAllowed(m_Top));
      // Even a null variable info counts as supported.
      Assert.True(policy.IsVariableTypeSupported(null));
    }

    [Fact]
    public void NoSwitchOfTheDataSourceInTheDemoVersion()
    {
      Assert.False(Join(new MixedModeProcessor()).IsSwitchDataSourceAllowed());
    }

    /// <summary>
    /// The answers of the mode-bound calls, y or n each, with the top instrument selected.
    /// </summary>
    string Answers(IClientComponent processor)
    {
      // The same fifteen calls run for every processor, in the order of the expected strings in
      // TheModeDecidesTheAnswers.
      IInstrumentationProcessControl policy = Join(processor);
      // Copy and the automated delete of the top instrument are both allowed in edit mode only
      // while it is selected, so the selection is filled first.
      m_Manager.Select(m_Top);
      DragEventArgs e = Drag("Variable");
      bool[] answers =
      {
        policy.MoveParentInstead(m_Child), policy.ResizeParentInstead(m_Child), policy.DeleteParentInstead(m_Child),
        policy.UseParentGrabber(m_Child), policy.UseParentAsDropTarget(m_Element), policy.UseParentContextMenu(m_Element),
        policy.IsCopyAllowed(), policy.IsDeleteAllowed(m_Top, true), policy.IsAdjustValuesAllowed(),
        policy.CheckChildrenForRubberbandSelection(m_Array), policy.SelectChildrenInsteadWhenKeybSelectAll(m_Group),
        policy.IsChildCreationAllowedWithEnlargement(m_Group), policy.IsDropAllowed(ref e, m_Top),
        policy.SelectParentAlso(m_Child, false, false), policy.IsSelectableByMouseDown(m_Inactive, false, false, InstrRegionType.TextContext, null)
      };
      // A y or n per call, so a failing assertion shows the position of the answer that changed.
      return string.Concat(answers.Select(answer => answer ? "y" : "n"));
    }

    [Fact]
    public void TheModeDecidesTheAnswers()
    {
      // Edit gives y for the eight parent and copy or delete answers, n for adjusting values,
      // rubberband and Select All, and y for the last four.
      Assert.Equal("yyyyyyyynnnyyyy", Answers(new EditModeProcessor()));
      // Mixed differs from edit only in the ninth and tenth places: adjusting values and
      // rubberband selection turn to y.
      Assert.Equal("yyyyyyyyyynyyyy", Answers(new MixedModeProcessor()));
      // Animation refuses the first eight and child creation with enlargement, but allows
      // adjusting values, rubberband, Select All and the drop.
      Assert.Equal("nnnnnnnnyyynyyy", Answers(new AnimationModeProcessor()));
      // Locked allows child creation with enlargement, the parent-also selection and the inactive
      // instrument on mouse down, and refuses the rest, the drop included.
      Assert.Equal("nnnnnnnnnnnynyy", Answers(new LockedModeProcessor()));
      // no processor among the client components
      Assert.Equal("nnnnnnnnnnnyynn", Answers(new InstrumentationProcessControl()));
    }

    [Fact]
    public void GroupAndArrayParentsDiffer()
    {
      IInstrumentationProcessControl policy = Join(new EditModeProcessor());
      // With the text context, the parent is selected for an array element but not for a group
      // child; a focus area does select the group, as the next test shows.
      Assert.False(policy.IsParentSelectableByMouseDown(m_Child, false, false, InstrRegionType.TextContext, null));
      Assert.True(policy.IsParentSelectableByMouseDown(m_Element, false, false, InstrRegionType.TextContext, null));
      Assert.False(policy.IsParentSelectableByMouseClick(m_Child, false, false, InstrRegionType.FocusAreaBottom, null));
      Assert.True(policy.IsParentSelectableByMouseClick(m_Element, false, false, InstrRegionType.FocusAreaBottom, null));
      Assert.False(policy.SelectParentAlso(m_Element, false, false));
      Assert.False(policy.DeleteParentInstead(m_Element));
      // From automation, a group child may not be deleted but an array element may, and the
      // element does not hand the deletion to its array.
      Assert.False(policy.IsDeleteAllowed(m_Child, true));
      Assert.True(policy.IsDeleteAllowed(m_Element, true));
      Assert.True(policy.UseParentGrabber(m_Element));
      Assert.False(policy.UseParentContextMenu(m_Child));
      Assert.False(policy.UseParentAsDropTarget(m_Child));
      Assert.True(policy.IsValidDropTarget(m_Child));
      // Of the shown instruments only the group child is a valid drop target: neither containers
      // nor array elements are.
      Assert.False(policy.IsValidDropTarget(m_Group));
      Assert.False(policy.IsValidDropTarget(m_Array));
      Assert.False(policy.IsValidDropTarget(m_Element));
      policy = Join(new MixedModeProcessor());
      Assert.False(policy.CheckChildrenForRubberbandSelection(m_Group));
      // A new array has no elements and its Childs list stays null, and rubberband selection does
      // not take its children.
      Assert.False(policy.CheckChildrenForRubberbandSelection(new ArrayInstrument()));
      Assert.False(Join(new AnimationModeProcessor()).SelectChildrenInsteadWhenKeybSelectAll(m_Array));
    }

    [Fact]
    public void FocusAreasAgainstGrabberSelectionHandleAndTextContext()
    {
      IInstrumentationProcessControl policy = Join(new EditModeProcessor());
      // On the grabber, the selection handle or the text context a group child is selectable
      // unless Ctrl is held, and its group is never selectable there.
      foreach (InstrRegionType region in new[] { InstrRegionType.InstrGrabber, InstrRegionType.InstrSelectionHandle, InstrRegionType.TextContext })
      {
        Assert.True(policy.IsSelectableByMouseDown(m_Child, false, false, region, null));
        Assert.False(policy.IsSelectableByMouseDown(m_Child, false, true, region, null));
        Assert.False(policy.IsSelectableByMouseDown(m_Group, false, false, region, null));
        Assert.False(policy.IsSelectableByMouseClick(m_Group, false, false, region, null));
        Assert.False(policy.IsDeselectableByMouseClick(m_Top, false, true, region, null));
      }
      foreach (InstrRegionType region in new[] { InstrRegionType.FocusAreaLeft, InstrRegionType.FocusAreaTop, InstrRegionType.FocusAreaRight, InstrRegionType.FocusAreaBottom })
      {
        Assert.False(policy.IsSelectableByMouseDown(m_Child, false, false, region, null));
        Assert.True(policy.IsSelectableByMouseDown(m_Group, false, true, region, null));
        Assert.True(policy.IsSelectableByMouseClick(m_Group, false, false, region, null));
        // On the left, top and right focus areas a mouse down or click selects the child's group,
        // but not on the bottom one.
        Assert.Equal(region != InstrRegionType.FocusAreaBottom, policy.IsParentSelectableByMouseDown(m_Child, false, false, region, null));
        Assert.Equal(region != InstrRegionType.FocusAreaBottom, policy.IsParentSelectableByMouseClick(m_Child, false, false, region, null));
      }
    }

    [Fact]
    public void SelectedAndUnselectedParents()
    {
      IInstrumentationProcessControl policy = Join(new EditModeProcessor());
      GroupInstrumentCore outer = new GroupInstrumentCore();
      // Gives the array a parent, so its element now has a group two levels up.
      outer.AddChild(m_Array);
      Assert.False(policy.IsSelectableByMouseClick(m_Child, false, false, InstrRegionType.FocusAreaBottom, null));
      Assert.False(policy.SingleSelectInstrument(m_Child, false, false));
      Assert.False(policy.SingleSelectInstrument(m_Top, true, false));
      // With nothing selected, the element's parents-instead list skips the array and holds only
      // the outer group; a top-level instrument gets null.
      Assert.Equal(new List<object> { outer }, policy.SelectParentsInstead(m_Element, false, false));
      Assert.Null(policy.SelectParentsInstead(m_Top, false, false));
      m_Manager.Select(m_Group);
      m_Manager.Select(m_Top);
      m_Manager.Select(outer);
      // Once the group, the top instrument and the outer group are selected, these answers flip:
      // the bottom focus area selects the child, and single selection holds for the child and for
      // Shift on the top instrument.
      Assert.True(policy.IsSelectableByMouseClick(m_Child, false, false, InstrRegionType.FocusAreaBottom, null));
      Assert.True(policy.SingleSelectInstrument(m_Child, false, false));
      Assert.True(policy.SingleSelectInstrument(m_Top, true, false));
      // A selected instrument is not selected again, and a selected group is no longer offered as
      // parent or selected along with its child.
      Assert.False(policy.IsSelectableByMouseDown(m_Top, false, false, InstrRegionType.TextContext, null));
      Assert.False(policy.IsSelectableByMouseClick(m_Top, false, false, InstrRegionType.TextContext, null));
      Assert.False(policy.IsParentSelectableByMouseDown(m_Child, false, false, InstrRegionType.FocusAreaTop, null));
      Assert.False(policy.IsParentSelectableByMouseClick(m_Child, false, false, InstrRegionType.FocusAreaTop, null));
      Assert.False(policy.SelectParentAlso(m_Child, false, false));
      // With the outer group selected, the list moves down to the array; once the array is
      // selected as well it is empty, not null.
      Assert.Equal(new List<object> { m_Array }, policy.SelectParentsInstead(m_Element, false, false));
      m_Manager.Select(m_Array);
      Assert.Empty(policy.SelectParentsInstead(m_Element, false, false));
    }

    [Fact]
    public void InactiveInstrumentsRefuse()
    {
      IInstrumentationProcessControl policy = Join(new AnimationModeProcessor());
      DragEventArgs e = Drag("Variable");
      // A refused drop also sets the event's effect from Copy to None, which is why the argument
      // is passed by reference.
      Assert.False(policy.IsDropAllowed(ref e, m_Inactive));
      Assert.Equal(DragDropEffects.None, e.Effect);
      Assert.False(policy.IsAdjustValuesAllowed(m_Inactive));
      Assert.False(policy.IsCommandMessageSendingAllowed(m_Inactive));
      Assert.False(policy.IsInstrumentSpecificContextMenuAllowed(m_Inactive));
      Assert.False(policy.IsVariableCopyAllowed(m_Inactive));
      Assert.False(policy.IsInstrumentDragAllowed(m_Inactive));
    }

    [Fact]
    public void NoSelectionOnCreationWhenHiddenNotInvalidatingOrAutomated()
    {
      // A control that belongs to no manager never selects a new instrument.
      Assert.False(((IInstrumentationProcessControl)new InstrumentationProcessControl()).SelectInstrumentOnCreation());
      IInstrumentationProcessControl policy = Join(new EditModeProcessor());
      ContainerWindow window = m_Manager.ContainerWindow;
      using (Show(window))
      {
        window.Hide();
        Assert.False(policy.SelectInstrumentOnCreation());
        window.Show();
        window.TransparentWindow.AllowInvalidate = false;
        Assert.False(policy.SelectInstrumentOnCreation());
        window.TransparentWindow.AllowInvalidate = true;
        // The flag is static, so the finally block resets it even if the assertion fails, keeping
        // it from leaking into other tests.
        AutomationFlag.IsAutomated = true;
        try
        {
          Assert.False(policy.SelectInstrumentOnCreation());
        }
        finally
        {
          AutomationFlag.IsAutomated = false;
        }
      }
    }

    [Fact]
    public void NullAndObjectsThatAreNoInstrument()
    {
      IInstrumentationProcessControl policy = Join(new MixedModeProcessor());
      // Null and an object that is not an instrument get the same answers: false for each call,
      // except that single selection holds and the parents list is null.
      foreach (object mistake in new object[] { null, "no instrument" })
      {
        Assert.False(policy.IsSelectableByMouseDown(mistake, false, false, InstrRegionType.FocusAreaTop, null));
        Assert.False(policy.IsSelectableByMouseClick(mistake, false, false, InstrRegionType.FocusAreaTop, null));
        Assert.False(policy.IsParentSelectableByMouseDown(mistake, false, false, InstrRegionType.FocusAreaTop, null));
        Assert.False(policy.IsDeselectableByMouseClick(mistake, false, true, InstrRegionType.FocusAreaTop, null));
        Assert.False(policy.UseMousePointAsSpanningRect(mistake, true, false, InstrRegionType.FocusAreaTop, null));
        Assert.True(policy.SingleSelectInstrument(mistake, true, false));
        Assert.Null(policy.SelectParentsInstead(mistake, false, false));
        Assert.False(policy.SelectParentAlso(mistake, false, false));
        Assert.False(policy.MoveParentInstead(mistake));
        Assert.False(policy.UseParentGrabber(mistake));
        Assert.False(policy.CheckChildrenForRubberbandSelection(mistake));
        Assert.False(policy.IsValidDropTarget(mistake));
        Assert.False(policy.IsCommandMessageSendingAllowed(mistake));
        Assert.False(policy.IsVariableCopyAllowed(mistake));
        Assert.False(policy.IsInstrumentDragAllowed(mistake));
      }
      // A delete from automation and a drop are refused as well when there is no instrument.
      Assert.False(policy.IsDeleteAllowed(null, true));
      DragEventArgs e = Drag("Variable");
      Assert.False(policy.IsDropAllowed(ref e, null));
    }
  }
}
