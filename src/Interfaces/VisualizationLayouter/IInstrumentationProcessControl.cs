using System.Collections.Generic;
using System.Windows.Forms;
using torneTec.Visualization.Instruments;

namespace torneTec.Visualization.Layouter
{
  /// <summary>
  /// The policy that an instrument designer asks before it lets a user act on instruments.
  /// </summary>
  public interface IInstrumentationProcessControl
  {
    /// <summary>
    /// Indicates, that the mouse pointer moves the nearest corner of the multi select spanning rectangle.
    /// </summary>
    bool UseMousePointAsSpanningRect(object instrument, bool bShiftPressed, bool bStrgPressed, InstrRegionType region, object button);

    /// <summary>
    /// Indicates, that the instrument under the mouse is deselected on click.
    /// </summary>
    bool IsDeselectableByMouseClick(object instrument, bool bShiftPressed, bool bStrgPressed, InstrRegionType region, object button);

    /// <summary>
    /// Indicates, that an instrument can be deselected on mouse down.
    /// </summary>
    bool IsDeselectableByMouseDown(object instrument, bool bShiftPressed, bool bStrgPressed, InstrRegionType region, object button);

    /// <summary>
    /// Indicates, that the parent instrument is selected instead of the instrument on click.
    /// </summary>
    bool IsParentSelectableByMouseClick(object instrument, bool bShiftPressed, bool bStrgPressed, InstrRegionType region, object button);

    /// <summary>
    /// Indicates, that the parent instrument is selected instead of the instrument on mouse down.
    /// </summary>
    bool IsParentSelectableByMouseDown(object instrument, bool bShiftPressed, bool bStrgPressed, InstrRegionType region, object button);

    /// <summary>
    /// Indicates, that an instrument can be selected by click.
    /// </summary>
    bool IsSelectableByMouseClick(object instrument, bool bShiftPressed, bool bStrgPressed, InstrRegionType region, object button);

    /// <summary>
    /// Indicates, that an instrument can be selected by mouse down.
    /// </summary>
    bool IsSelectableByMouseDown(object instrument, bool bShiftPressed, bool bStrgPressed, InstrRegionType region, object button);

    /// <summary>
    /// Indicates, that only one instrument is selected at this location.
    /// </summary>
    bool SingleSelectInstrument(object instrument, bool bShiftPressed, bool bStrgPressed);

    /// <summary>
    /// Indicates, that the instrument shall be selected after creation.
    /// </summary>
    bool SelectInstrumentOnCreation();

    /// <summary>
    /// Returns the parent instruments that are selected instead of the instrument.
    /// </summary>
    List<object> SelectParentsInstead(object instrument, bool bShiftPressed, bool bStrgPressed);

    /// <summary>
    /// Indicates, that the parent shall also be selected when the child is selected.
    /// </summary>
    bool SelectParentAlso(object instrument, bool bShiftPressed, bool bStrgPressed);

    /// <summary>
    /// Indicates, that the resizing of an instrument (of all instruments for null) is allowed.
    /// </summary>
    bool IsResizingAllowed(object instrument);

    /// <summary>
    /// Indicates, that the parent instrument shall be resized instead of the instrument.
    /// </summary>
    bool ResizeParentInstead(object instrument);

    /// <summary>
    /// Indicates, that the moving of an instrument is allowed.
    /// </summary>
    bool IsMovingAllowed(object instrument);

    /// <summary>
    /// Indicates, that the parent instrument shall be deleted instead of the instrument.
    /// </summary>
    bool DeleteParentInstead(object instrument);

    /// <summary>
    /// Indicates, that the parent's grabber shall be used instead of the instrument grabber.
    /// </summary>
    bool UseParentGrabber(object instrument);

    /// <summary>
    /// Indicates, that the instrument shall use its parent as drop target.
    /// </summary>
    bool UseParentAsDropTarget(object instrument);

    /// <summary>
    /// Indicates, that the instrument is a valid drop target.
    /// </summary>
    bool IsValidDropTarget(object instrument);

    /// <summary>
    /// Indicates, that the parent instrument shall be moved instead of the instrument.
    /// </summary>
    bool MoveParentInstead(object instrument);

    /// <summary>
    /// Indicates, that the instrument can be deleted. Also used from automation.
    /// </summary>
    bool IsDeleteAllowed(object instrument, bool fromAutomation);

    /// <summary>
    /// Indicates, that the instrument can be deleted.
    /// </summary>
    bool IsDeleteAllowed(object instrument);

    /// <summary>
    /// Indicates, that the children are selected instead of the instrument by rubberband selection.
    /// </summary>
    bool CheckChildrenForRubberbandSelection(object instrument);

    /// <summary>
    /// Indicates, that the children are selected instead of the instrument by Select All.
    /// </summary>
    bool SelectChildrenInsteadWhenKeybSelectAll(object instrument);

    /// <summary>
    /// Indicates, that a child may be created with enlarging its parent.
    /// </summary>
    bool IsChildCreationAllowedWithEnlargement(object instrument);

    /// <summary>
    /// Indicates, that a child may be created without enlarging its parent.
    /// </summary>
    bool IsChildCreationAllowedWithoutEnlargement(object instrument);

    /// <summary>
    /// Indicates, that creation of instruments is allowed.
    /// </summary>
    bool IsInstrumentCreatingAllowed();

    /// <summary>
    /// Indicates, that the current processor mode allows to adjust instrument values.
    /// </summary>
    bool IsAdjustValuesAllowed();

    /// <summary>
    /// Indicates, that the values of the instrument may be adjusted.
    /// </summary>
    bool IsAdjustValuesAllowed(object instrument);

    /// <summary>
    /// Indicates, that the selected instruments may be copied.
    /// </summary>
    bool IsCopyAllowed();

    /// <summary>
    /// Indicates, that the selected instruments may be cut.
    /// </summary>
    bool IsCutAllowed();

    /// <summary>
    /// Indicates, that instruments may be pasted.
    /// </summary>
    bool IsPasteAllowed();

    /// <summary>
    /// Indicates, that the parent's context menu is used instead of the instrument's.
    /// </summary>
    bool UseParentContextMenu(object instrument);

    /// <summary>
    /// Indicates, that instrument element deleting is allowed.
    /// </summary>
    bool IsInstrumentElementDeletingAllowed();

    /// <summary>
    /// Indicates if command message sending is allowed.
    /// </summary>
    bool IsCommandMessageSendingAllowed(object instrument);

    /// <summary>
    /// Indicates, that context menu items specific for an instrument are available.
    /// </summary>
    bool IsInstrumentSpecificContextMenuAllowed(object instrument);

    /// <summary>
    /// Indicates, that dropping an object on the drop target is allowed.
    /// </summary>
    bool IsDropAllowed(ref DragEventArgs e, IDropTarget dropTarget);

    /// <summary>
    /// Indicates, that a variable can be copied into a variable editor.
    /// </summary>
    bool IsVariableCopyAllowed(object instrument);

    /// <summary>
    /// Indicates, that a variable can be deleted from a variable editor.
    /// </summary>
    bool IsVariableDeleteAllowed(object instrument);

    /// <summary>
    /// Indicates, that a variable can be pasted into a variable editor.
    /// </summary>
    bool IsVariablePasteAllowed(object instrument);

    /// <summary>
    /// Indicates, that an instrument can be dragged.
    /// </summary>
    bool IsInstrumentDragAllowed(object instrument);

    /// <summary>
    /// Indicates, that a variable type is supported.
    /// </summary>
    bool IsVariableTypeSupported(torneTec.Common.VariableAccessLib.IVaVariableInfo varInfo);

    /// <summary>
    /// Indicates, that switching between simulation and target hardware is allowed.
    /// </summary>
    bool IsSwitchDataSourceAllowed();
  }
}
