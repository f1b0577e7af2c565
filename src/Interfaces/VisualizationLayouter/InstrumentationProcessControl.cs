using System;
using System.Collections.Generic;
using torneTec.Visualization.Instruments;
using System.Windows.Forms;
using torneTec.Visualization.Instruments.ArrayInstruments;

namespace torneTec.Visualization.Layouter
{
  /// <summary>
  /// Provides functionality to customize UI behaviour for certain scenarios.
  /// </summary>
  public class InstrumentationProcessControl : IInstrumentationProcessControl, IClientComponent
  {
    /// <summary>
    /// Cached lazily by GetCurrentUIPMode(). While it is null, every method that needs a processor
    /// takes its "no processor" path.
    /// </summary>
    IUserInputProcessor m_UIP; // see GetCurrentUIPMode()
    IInstrumentManager m_InstrumentManager;
    FeatureManager m_FeatureManager;

    #region IInstrumentationProcessControl Member

    /// <summary>
    /// Indicates, that the mouse pointer will specify the corners of the spanning rectangle
    /// in case of multi select instruments.
    /// This means, when multiselect is selected and was started with SHIFT, 
    /// the mouse movement will not result in changing the size of the spanning rectangle 
    /// but will cause moving the corner of the spanning rectangle that is nearest to the mouse
    /// position. The two diametral corners of the spanning rect remain on their position.
    /// </summary>
    /// <param name="instrument"></param>
    /// <param name="bShiftPressed"></param>
    /// <param name="bStrgPressed"></param>
    /// <returns></returns>
    public bool UseMousePointAsSpanningRect(object instrument, bool bShiftPressed, bool bStrgPressed, InstrRegionType region, object button)
    {
      bool bRet = false;
      IUserInputProcessor UIP = GetCurrentUIPMode();

      if (UIP != null)
      {
        InstrumentCore instr = instrument as InstrumentCore;
        if (instr != null)
        {
          // Only SHIFT decides this. CTRL, the region and the button are not looked at, as long as
          // a processor exists and the instrument is an InstrumentCore.
          if (bShiftPressed)
          {
            bRet = true;
          }
        }
        UIP = null;
      }
      return bRet;
    }

    /// <summary>
    /// Indicates, that the instrument under the mouse is deselected on click.
    /// </summary>
    /// <param name="instrument"></param>
    /// <param name="bShiftPressed"></param>
    /// <param name="bStrgPressed"></param>
    /// <param name="region"></param>
    /// <returns></returns>
    public bool IsDeselectableByMouseClick(object instrument, bool bShiftPressed, bool bStrgPressed, InstrRegionType region, object button)
    {
      bool bRet = false;
      IUserInputProcessor UIP = GetCurrentUIPMode();

      if (UIP != null)
      {
        InstrumentCore instr = instrument as InstrumentCore;
        if (instr != null)
        {
          // only if CTRL is pressed
          if (bStrgPressed 
            && (region != InstrRegionType.InstrGrabber)   // no grabber
            && (region != InstrRegionType.InstrSelectionHandle)
            && (region != InstrRegionType.TextContext))
          {
            bRet = true;
          }
        }
      }

      return bRet;
    }

    /// <summary>
    /// Indicates, that an instrument can be deselected on mouse down.
    /// </summary>
    /// <param name="instrument"></param>
    /// <param name="bShiftPressed"></param>
    /// <param name="bStrgPressed"></param>
    /// <param name="region"></param>
    /// <param name="button"></param>
    /// <returns></returns>
    public bool IsDeselectableByMouseDown(object instrument, bool bShiftPressed, bool bStrgPressed, InstrRegionType region, object button)
    {
      // Mouse down never deselects. Deselection happens only through IsDeselectableByMouseClick.
      return false;
    }


    /// <summary>
    /// Indicates, that the parent instrument will be selected and the instrument will be deselected.
    /// </summary>
    /// <param name="instrument"></param>
    /// <param name="bShiftPressed"></param>
    /// <param name="bStrgPressed"></param>
    /// <returns></returns>
    public bool IsParentSelectableByMouseClick(object instrument, bool bShiftPressed, bool bStrgPressed, InstrRegionType region, object button)
    {
      bool bRet = false;
      IUserInputProcessor UIP = GetCurrentUIPMode();

      if (UIP != null)
      {
        InstrumentCore instr = instrument as InstrumentCore;
        if (instr != null)
        {
          // The parent is offered only while it is unselected. Once the parent is selected, clicks
          // stay with the child.
          InstrumentCore instrParent = instr.Parent as InstrumentCore;
          if ((instrParent != null) && (!instrParent.IsSelected()))
          {
            if (instrParent is IGroupInstrumentCore)
            {
              // A group parent is chosen only on its top, right or left focus area.
              // FocusAreaBottom returns false here. A parent that is not a group is chosen from
              // any region.
              if ((region == InstrRegionType.FocusAreaTop) ||
                 (region == InstrRegionType.FocusAreaRight) ||
                 (region == InstrRegionType.FocusAreaLeft))
              {
                bRet = true;
              }
            }
            else
            {
              bRet = true;
            }
          }
        }
      }

      return bRet;
    }

    /// <summary>
    /// Indicates, that the parent instrument will be selected instead of the instrument (mouse down) and the instrument will be deselected.
    /// </summary>
    /// <param name="instrument"></param>
    /// <param name="bShiftPressed"></param>
    /// <param name="bStrgPressed"></param>
    /// <returns></returns>
    public bool IsParentSelectableByMouseDown(object instrument, bool bShiftPressed, bool bStrgPressed, InstrRegionType region, object button)
    {
      bool bRet = false;
      IUserInputProcessor UIP = GetCurrentUIPMode();

      if (UIP != null)
      {
        InstrumentCore instr = instrument as InstrumentCore;
        if (instr != null)
        {
          InstrumentCore instrParent = instr.Parent as InstrumentCore;
          if ((instrParent != null) && (!instrParent.IsSelected()))
          {
            // Same rule as IsParentSelectableByMouseClick. The two methods have to be changed
            // together to keep click and mouse down consistent.
            if (instrParent is IGroupInstrumentCore)
            {
              if ((region == InstrRegionType.FocusAreaTop) ||
                 (region == InstrRegionType.FocusAreaRight) ||
                 (region == InstrRegionType.FocusAreaLeft))
              {
                bRet = true;
              }
            }
            else
            {
              bRet = true;
            }
          }
        }
      }

      return bRet;
    }


    /// <summary>
    /// Indicates, that an instrument can be selected.
    /// Instruments, that are embedded in group instruments, are only selectable by click
    /// on a focus area when the parent is selected.
    /// </summary>
    /// <param name="instrument"></param>
    /// <param name="bShiftPressed"></param>
    /// <param name="bStrgPressed"></param>
    /// <returns></returns>
    public bool IsSelectableByMouseClick(object instrument, bool bShiftPressed, bool bStrgPressed, InstrRegionType region, object button)
    {
      bool bRet = false;
      IUserInputProcessor UIP = GetCurrentUIPMode();

      if (UIP != null)
      {
        InstrumentCore instr = instrument as InstrumentCore;
        if ((instr != null) && (!instr.IsSelected()))
        {
          // A top-level group instrument fails this test and the parent test below. It is then
          // handled by the group check further down, so it is selectable only on a focus area.
          if ((instr.Parent == null)          // no parent
            && !(instr is IGroupInstrumentCore)) // and no Groupinstrument
          {
            bRet = true;
          }
          else
          {
            if (instr.Parent is IGroupInstrumentCore)   // parent is Groupinstrument
            {
              if ((region == InstrRegionType.FocusAreaLeft) ||
                  (region == InstrRegionType.FocusAreaRight) ||
                  (region == InstrRegionType.FocusAreaTop) ||
                  (region == InstrRegionType.FocusAreaBottom))            // no rubberband at the moment (region == InstrRegionType.InstrSelectionHandle) 
              {
                // The parent must already be selected: a first click selects the group, a later
                // click on a focus area reaches the child. The hard cast requires a group parent
                // to be an InstrumentCore.
                if (((InstrumentCore)instr.Parent).IsSelected())         // and parent select
                {
                  bRet = true;
                }
              }
            }
          }

          // instr could now also be selected if it is a groupinstrument
          if ((instr is IGroupInstrumentCore)
            && !bRet)
          {
            // Runs only when nothing above allowed the selection. A group is then selectable on
            // any of the four focus areas, whatever its parent is.
            if ((region == InstrRegionType.FocusAreaLeft) ||
                (region == InstrRegionType.FocusAreaRight) ||
                (region == InstrRegionType.FocusAreaTop) ||
                (region == InstrRegionType.FocusAreaBottom))
            {
              bRet = true;
            }
          }
        }
      }
      
      return bRet;
    }

    /// <summary>
    /// Indicates, that an instrument can be selected
    /// Instruments, that are embedded in group instruments, are only selectable by mouse down on the grabber,
    /// the selection handle or the text context.
    /// If the strg-key is pressed then only group instruments can be selected.
    /// </summary>
    /// <param name="instrument"></param>
    /// <param name="bShiftPressed"></param>
    /// <param name="bStrgPressed"></param>
    /// <returns></returns>
    public bool IsSelectableByMouseDown(object instrument, bool bShiftPressed, bool bStrgPressed, InstrRegionType region, object button)
    {
      bool bRet = false;
      IUserInputProcessor UIP = GetCurrentUIPMode();

      if (UIP != null)
      {
        IInstrumentCore inst;
        // The check below also casts instrument straight to InstrumentCore. An IInstrumentCore
        // that is not an InstrumentCore therefore throws instead of returning false.
        inst = instrument as IInstrumentCore;

        // not for children of groups (but for grabber)
        if ((inst != null)              // instrument
          && !((InstrumentCore)instrument).IsSelected())  // and it is not selected
        {
          // With CTRL held, only the group branch below can give true. So CTRL limits mouse-down
          // selection to group instruments hit on a focus area.
          if (!bStrgPressed)
          {
            // if there is no parent
            // or "embedded instrument" can only be selected if rubberband or grabber is mouse pressed
            if ((inst.Parent == null)           // no parent
              && !(inst is IGroupInstrumentCore) ) // and no Groupinstrument
            {
              bRet = true;
            }
            else if (inst.Parent is IGroupInstrumentCore)
            {
              // A child of a group is picked on mouse down only through the grabber, the selection
              // handle or the text context. A child of any other kind of parent is never picked
              // here unless it is itself a group.
              if ((region == InstrRegionType.InstrGrabber) ||         // grabber or rubberband
                  (region == InstrRegionType.InstrSelectionHandle) ||
                  (region == InstrRegionType.TextContext)
                  )
              {
                bRet = true;
              }
            }
          }

          // instr could now also be selected if it is a groupinstrument
          if ( !bRet ) 
          {
            if (inst is IGroupInstrumentCore)
            {
              if ( (region == InstrRegionType.FocusAreaLeft) ||
                  (region == InstrRegionType.FocusAreaRight) ||
                  (region == InstrRegionType.FocusAreaTop) ||
                  (region == InstrRegionType.FocusAreaBottom) )
              {
                bRet = true;
              }
            }
          }
        }
        UIP = null;
      }
      return bRet;
    }

    /// <summary>
    /// Indicates, that selection shall only be one instrument on this location even if more instruments
    /// may be located at this position (in teh layer).
    /// Not SHIFT or CRTL.
    /// </summary>
    /// <param name="instrument"></param>
    /// <param name="bShiftPressed"></param>
    /// <param name="bStrgPressed"></param>
    /// <returns></returns>
    public bool SingleSelectInstrument(object instrument, bool bShiftPressed, bool bStrgPressed)
    {
      bool bRet = true;

      InstrumentCore instr = instrument as InstrumentCore;

      // Returns true for null or non-InstrumentCore input. Returns false when SHIFT or CTRL is
      // held on an unselected instrument, or when the parent is unselected. The parent is
      // hard-cast to InstrumentCore.
      if (instr != null)
      {
        // prevent click on child if it is not selected
        if (((!instr.IsSelected()) && (bShiftPressed || bStrgPressed))
          || ((instr.Parent != null) && !((InstrumentCore)instr.Parent).IsSelected()))
        {
          bRet = false;
        }
      }
      return bRet;
    }

    /// <summary>
    /// Indicates, that the instrument shall be selected after creation.
    /// </summary>
    /// <returns></returns>
    public bool SelectInstrumentOnCreation()
    {
      bool bSelect = false;

      if (m_InstrumentManager != null)
      {
        // add no instruments to selection after creation if last creation event was
        // invoked from AutomationServer
        Control ctrl = m_InstrumentManager.ContainerWindow as Control;
        // Selection after creation needs the container window to be a visible WinForms Control
        // whose transparent window allows invalidation.
        if ((ctrl != null)
            && ctrl.Visible
            && (m_InstrumentManager.ContainerWindow.TransparentWindow.AllowInvalidate))
        {
          // select existing instruments after new instrument creation
          // first clear selection, then select new instrument, so that only new is selected
          bSelect = true;
        }

        // Checked after the visibility test so that automation always overrides it. While
        // automated, a new instrument is never selected.
        if (torneTec.Common.Automation.AutomationFlag.IsAutomated)
        {
          // never select instruments after creation
          // to avoid interferers when doing rubberband selection in automation mode
          bSelect = false;
        }
      }

      return bSelect;
    }

    /// <summary>
    /// Returns a list of parent instruments that needs to be selected instead of instrument argument.
    /// It is allowed to return multiple parents! Or the hierarchy of an instrument!
    /// </summary>
    /// <param name="instrument"></param>
    /// <param name="bShiftPressed"></param>
    /// <param name="bStrgPressed"></param>
    /// <returns></returns>
    public List<object> SelectParentsInstead(object instrument, bool bShiftPressed, bool bStrgPressed)
    {
      // Returns null when there is no processor, no IInstrumentCore or no parent. Returns an empty
      // list when the direct parent is already selected or is not an InstrumentCore. Otherwise the
      // list holds exactly one entry.
      List<object> instrList = null;
      IUserInputProcessor uip = GetCurrentUIPMode();
      if (uip != null)
      {
        IInstrumentCore instr = instrument as IInstrumentCore;
        if ((instr != null) && (instr.Parent != null))
        {
          instrList = new List<object>();
          InstrumentCore instrToAdd = null;
          // Walks up the ancestors while they are InstrumentCore and unselected, and keeps the
          // last one reached. For C inside unselected B inside unselected top-level A, the result
          // is [A]. If A were selected, the result would be [B].
          for (InstrumentCore instrParent = instr.Parent as InstrumentCore; (instrParent != null) && (!instrParent.IsSelected()); instrParent = instrParent.Parent as InstrumentCore)
          {
            instrToAdd = instrParent;
          }
          if (instrToAdd != null)
          {
            instrList.Add(instrToAdd);
          }
        }
      }
      return instrList;
    }

    /// <summary>
    /// Indicates, that an instrument shall also be selected when child is selected.
    /// </summary>
    /// <param name="instrument"></param>
    /// <param name="bShiftPressed"></param>
    /// <param name="bStrgPressed"></param>
    /// <returns></returns>
    public bool SelectParentAlso(object instrument, bool bShiftPressed, bool bStrgPressed)
    {
      bool bRet = false;

      IUserInputProcessor UIP = GetCurrentUIPMode();

      if (UIP != null)
      {
        IInstrumentCore inst = instrument as IInstrumentCore;
        if ((inst != null) && (inst.Parent != null))
        {
          InstrumentCore instrParent = inst.Parent as InstrumentCore;
          if ((instrParent != null) && (!instrParent.IsSelected()))
          {
            // Only a group parent is selected together with its child. Array and other parents are
            // not, and an already selected parent is not reported again.
            if (instrParent is IGroupInstrumentCore)
            {
              bRet = true;
            }
          }
        }
      }

      return bRet;
    }


    /// <summary>
    /// Indicates, that the resizing of an instrument is allowed when instrument is null to indicate permission of all instruments
    /// </summary>
    /// <param name="instrument"></param>
    /// <returns></returns>
    public bool IsResizingAllowed(object instrument)
    {
      bool bRet = false;
      // A null instrument asks for general resize permission, and the answer comes from the
      // feature level alone. For a non-null instrument, the block below requires bRet to be true
      // already.
      if (instrument == null)
      {
        bRet = m_FeatureManager.IsFullFeaturedVersion();
      }

      IUserInputProcessor UIP = GetCurrentUIPMode();
      // check if current user mode permits resizing
      if (UIP != null)
      {
        IInstrumentCore instr = instrument as IInstrumentCore;
        if ((bRet == true) && (instr != null))
        {
          bRet = false;
          if (instr.Parent == null)    // not allowed if instrument is a child of a parent
          {
            if ((UIP is IEditMode) || (UIP is IMixedMode))
            {
              bRet = true;
            }
          }
          UIP = null;
        }
      }
      return bRet;
    }

    /// <summary>
    /// Indicates, that the parent instrument shall be resized instead of instrument.
    /// </summary>
    /// <param name="instrument"></param>
    /// <returns></returns>
    public bool ResizeParentInstead(object instrument)
    {
      bool bRet = false;
      IUserInputProcessor UIP = GetCurrentUIPMode();

      if (UIP != null)
      {
        IInstrumentCore instr = instrument as IInstrumentCore;
        if (instr != null)
        {
          // if parent available -> resize must be done with parent
          if (instr.Parent != null)
          {
            if ((UIP is IEditMode) || (UIP is IMixedMode))
            {
              bRet = true;
            }
          }

          UIP = null;
        }
      }
      return bRet;
    }


    /// <summary>
    /// Indicates, that the moving of an instrument is allowed.
    /// </summary>
    /// <param name="instrument"></param>
    /// <returns></returns>
    public bool IsMovingAllowed(object instrument)
    {
      bool bRet = false;

      // A null instrument asks for general move permission. A concrete instrument additionally
      // needs a processor in edit or mixed mode, and it must have no parent.
      if (instrument == null)
      {
        bRet = m_FeatureManager.IsFullFeaturedVersion();
      }
      // DEMO only allow move when full available
      else if (m_FeatureManager.IsFullFeaturedVersion())
      {
        IUserInputProcessor UIP = GetCurrentUIPMode();

        if (UIP != null)
        {
          IInstrumentCore instr = instrument as IInstrumentCore;

          // not allowed if instrument is a child of a parent
          if ((instr != null) && (instr.Parent == null))
          {
            if ((UIP is IEditMode) || (UIP is IMixedMode))
            {
              bRet = true;
            }
          }
          UIP = null;
        }
      }

      return bRet;
    }

    /// <summary>
    /// Indicates, that the parent instrument shall be deleted instead of instrument.
    /// </summary>
    /// <param name="instrument"></param>
    /// <returns></returns>
    public bool DeleteParentInstead(object instrument)
    {
      bool bRet = false;
      IUserInputProcessor UIP = GetCurrentUIPMode();

      if (UIP != null)
      {
        IInstrumentCore instr = instrument as IInstrumentCore;
        if (instr != null)
        {
          // Only a group parent is deleted instead of its child. Array children are not redirected
          // here.
          if ((instr.Parent != null) &&
               (instr.Parent is IGroupInstrumentCore))
          {
            if ((UIP is IEditMode) || (UIP is IMixedMode))
            {
              bRet = true;
            }
          }
          UIP = null;
        }
      }

      return bRet;
    }


    /// <summary>
    /// Indicates, that the parents grabber instrument shall be used instead of the instrument grabber.
    /// </summary>
    /// <param name="instrument"></param>
    /// <returns></returns>
    public bool UseParentGrabber(object instrument)
    {
      bool bRet = false;
      IUserInputProcessor UIP = GetCurrentUIPMode();
      InstrumentCore instr = instrument as InstrumentCore;

      if ((UIP != null) && (instr != null) && (instr.Parent != null))
      {
        if ((UIP is IEditMode) || (UIP is IMixedMode))
        {
          InstrumentCore instrParent = instr.Parent as InstrumentCore;
          // Both array and group parents lend their grabber. Only array parents take over the drop
          // target and the context menu.
          if ((instrParent is IArrayInstrument) || (instrParent is IGroupInstrumentCore))
          {
            bRet = true;
          }
        }
      }
      return bRet;
    }

    /// <summary>
    /// Indicates, that the instrument shall use its parent as dropTarget for drag 'n' drop operation
    /// (in edit mode, only).
    /// </summary>
    /// <param name="instrument"></param>
    /// <returns></returns>
    public bool UseParentAsDropTarget(object instrument)
    {
      bool bRet = false;
      IUserInputProcessor UIP = GetCurrentUIPMode();
      InstrumentCore instr = instrument as InstrumentCore;

      if ((UIP != null) && (instr != null) && (instr.Parent != null))
      {
        if ((UIP is IEditMode) || (UIP is IMixedMode))
        {
          InstrumentCore instrParent = instr.Parent as InstrumentCore;
          // Only children of arrays forward drops to their parent, which matches the array-child
          // refusal in IsValidDropTarget.
          if (instrParent is IArrayInstrument)
          {
            bRet = true;
          }
        }
      }
      return bRet;
    }

    /// <summary>
    /// Indicates, that the instrument is a valid drop target for drag 'n' drop operation.
    /// </summary>
    /// <param name="instrument"></param>
    /// <returns></returns>
    public bool IsValidDropTarget(object instrument)
    {
      bool bRet = false;
      InstrumentCore instr = instrument as InstrumentCore;

      if (instr != null)
      {
        // Only plain instruments accept drops. Groups, arrays and children of arrays refuse them,
        // while children of groups are still valid targets.
        bRet = true;
        if (instr is IGroupInstrumentCore)
        {
          bRet = false;
        }
        if (instr is IArrayInstrument)
        {
          bRet = false;
        }
        if (instr.Parent is IArrayInstrument)
        {
          bRet = false;
        }
      }
      return bRet;
    }

    /// <summary>
    /// Indicates, that the parent instrument shall be moved instead of instrument.
    /// </summary>
    /// <param name="instrument"></param>
    /// <returns></returns>
    public bool MoveParentInstead(object instrument)
    {
      bool bRet = false;
      IUserInputProcessor UIP = GetCurrentUIPMode();

      if (UIP != null)
      {
        IInstrumentCore instr = instrument as IInstrumentCore;
        if (instr != null)
        {
          if (instr.Parent != null)
          {
            if ((UIP is IEditMode) || (UIP is IMixedMode))
            {
              bRet = true;
            }
          }
          UIP = null;
        }
      }
      return bRet;
    }


    /// <summary>
    /// Indicates, that the instrument can be deleted. Also used from automation.
    /// </summary>
    /// <param name="instrument"></param>
    /// <returns></returns>
    public bool IsDeleteAllowed(object instrument, bool fromAutomation)
    {
      // instrument is allowed to be deleted when IUserInpretProcessor allow means 
      // the current mode supports edit mode or mixed mode

      // allow deleting if automation
      bool bRet = m_FeatureManager.IsFullFeaturedVersion() ? true : fromAutomation;

      if (bRet)
      {
        // A null instrument is never deletable, even when called from automation.
        bRet = (instrument != null);

        // Without a processor, deletion is refused even in the full version.
        // IsInstrumentCreatingAllowed, by contrast, allows creation when no processor is found.
        IUserInputProcessor UIP = GetCurrentUIPMode();
        if (UIP != null)
        {
          if ((UIP is IAnimationMode) || (UIP is ILockedMode))
          {
            bRet = false;
          }
          else
          {
            InstrumentCore instr = instrument as InstrumentCore;
            // Children of a group are not deletable themselves. DeleteParentInstead returns true
            // for the same children in edit or mixed mode.
            if ( (instr != null)
                  && (instr.Parent != null) 
                  && (instr.Parent is IGroupInstrumentCore) )
            {
              bRet = false;
            }
          }
        }
        else
        {
          bRet = false;
        }
      }

      return bRet;
    }

    /// <summary>
    /// Indicates, that the instrument can be deleted.
    /// </summary>
    /// <param name="instrument"></param>
    /// <returns></returns>
    public bool IsDeleteAllowed(object instrument)
    {
      return IsDeleteAllowed(instrument, false);
    }


    /// <summary>
    /// Indicates, that the parent instrument children shall also be selected instead of instrument when rubberband or rubberframe 
    /// selection is done.
    /// </summary>
    /// <param name="instrument"></param>
    /// <returns></returns>
    public bool CheckChildrenForRubberbandSelection(object instrument)
    {
      bool bRet = false;
      IUserInputProcessor UIP = GetCurrentUIPMode();

      if (UIP != null)
      {
        IInstrumentCore instr = instrument as IInstrumentCore;
        if (instr != null)
        {
          // Limited to array instruments with a non-null Childs collection. Edit mode is not
          // included, only mixed and animation mode.
          if ((instr.Childs != null) && (instrument is IArrayInstrument))
          {
            // Edit mode returns false, so rubberband selection in edit mode does not look into
            // array children.
            if ((UIP is IMixedMode) || (UIP is IAnimationMode))
            {
              bRet = true;
            }
          }
          UIP = null;
        }
      }
      return bRet;
    }


    /// <summary>
    /// Indicates, that the parent with children shall also be selected instead of instrument when keybShortcut KeyId.SelectAll
    /// is used.
    /// </summary>
    /// <param name="instrument"></param>
    /// <returns></returns>
    public bool SelectChildrenInsteadWhenKeybSelectAll(object instrument)
    {
      bool bRet = false;
      IUserInputProcessor UIP = GetCurrentUIPMode();

      if (UIP != null)
      {
        // Only group instruments in animation mode switch select-all to their children. Every
        // other mode keeps the instrument itself.
        if ((UIP is IAnimationMode) && (instrument is IGroupInstrumentCore))
        {
          bRet = true;
        }
        UIP = null;
      }
      return bRet;
    }


    /// <summary>
    /// Indicates, that children may be enlarged in direction of the child in case its location lies outside
    /// the parent instruments spanning rectangle.
    /// </summary>
    /// <param name="instrument"></param>
    /// <returns></returns>
    public bool IsChildCreationAllowedWithEnlargement(object instrument)
    {
      bool bRet = true;

      IUserInputProcessor UIP = GetCurrentUIPMode();
      if (UIP != null)
      {
        // prevent enlargement in animation mode
        if (UIP is IAnimationMode)
        {
          // Enlargement is refused only in animation mode. With no processor found, it is allowed.
          return false;
        }
        UIP = null;
      }
      return bRet;
    }


    /// <summary>
    /// Indicates, that children creation is allowed without enlarging its parent.
    /// </summary>
    /// <param name="instrument"></param>
    /// <returns></returns>
    public bool IsChildCreationAllowedWithoutEnlargement(object instrument)
    {
      bool bRet = true;
      return bRet;
    }


    /// <summary>
    /// Indicates, that creation of instruments is allowed.
    /// Not allowed for the demo version.
    /// </summary>
    /// <returns></returns>
    public bool IsInstrumentCreatingAllowed()
    {
      bool bRet = m_FeatureManager.IsFullFeaturedVersion();
      if (bRet)
      {
        IUserInputProcessor UIP = GetCurrentUIPMode();
        if (UIP != null)
        {
          // Creation needs the full feature level, and then is refused only in animation or locked
          // mode. A missing processor does not block it.
          if ((UIP is IAnimationMode) ||
            (UIP is ILockedMode))
          {
            bRet = false;
          }
        }
      }
      return bRet;
    }


    /// <summary>
    /// Indicates, that the current processor mode allows to adjust instrument values.
    /// </summary>
    /// <returns></returns>
    public bool IsAdjustValuesAllowed()
    {
      bool bRet = false;
      IUserInputProcessor UIP = GetCurrentUIPMode();
      if (UIP != null)
      {
        // Values are adjustable only in animation or mixed mode. Edit mode returns false.
        if ((UIP is IAnimationMode) || (UIP is IMixedMode))
        {
          bRet = true;
        }
      }
      return bRet;
    }

    /// <summary>
    /// Indicates, that the current processor mode allows to adjust instrument values.
    /// </summary>
    /// <returns></returns>
    public bool IsAdjustValuesAllowed(object instrument)
    {
      bool bRet = IsAdjustValuesAllowed();
      if (bRet)
      {
        InstrumentCore instr = instrument as InstrumentCore;
        // Input that is not an InstrumentCore is judged by the mode alone. An inactive instrument
        // is always refused.
        if (instr != null)
        {
          if (!instr.IsActive)
          {
            bRet = false;
          }
        }
      }

      return bRet;
    }

    /// <summary>
    /// Indicates, that the designer control is allowed to copy selected instruments into internal copy buffer,
    /// when the current user mode permits that.
    /// </summary>
    /// <returns></returns>
    public bool IsCopyAllowed()
    {
      bool bRet = false;
      IUserInputProcessor UIP = GetCurrentUIPMode();
      // m_UIP is only ever found through m_InstrumentManager, so a non-null processor is taken to
      // mean Selection can be read.
      if ((UIP != null) && (m_InstrumentManager.Selection.Count > 0))
      {
        // check if instrument editing is allowed
        if ((UIP is IEditMode) || (UIP is IMixedMode))
        {
          bRet = true;
        }
      }
      return bRet;
    }


    /// <summary>
    /// Indicates, that the designer control is allowed to cut selected instruments into internal copy buffer,
    /// when the current user mode permits that.
    /// </summary>
    /// <returns></returns>
    public bool IsCutAllowed()
    {
      bool bRet = false;

      // IsCopyAllowed already refuses an empty selection and any mode other than edit or mixed.
      if (IsCopyAllowed())  // copy is possible
      {
        bRet = true;
        // Each selected item is cast to InstrumentCore by the foreach. A selection entry of
        // another type throws InvalidCastException. Cut needs every selected instrument to pass
        // the single-argument delete check, which is the non-automation check.
        foreach (InstrumentCore iC in m_InstrumentManager.Selection)
        {
          if (!IsDeleteAllowed(iC))
          {
            bRet = false;
            break;
          }
        }
      }
      return bRet;
    }


    /// <summary>
    /// Indicates, that the designer control is allowed to paste instruments from internal copy buffer
    /// (copy or cut), when the current user mode permits that.
    /// </summary>
    /// <returns></returns>
    public bool IsPasteAllowed()
    {
      bool bRet = false;

      if (m_FeatureManager.IsFullFeaturedVersion())
      {
        IUserInputProcessor UIP = GetCurrentUIPMode();
        // The WinForms Clipboard needs an STA thread. Called from any other thread, ContainsData
        // throws ThreadStateException.
        if (UIP != null)
        {
          // check if instrument editing is allowed
          if ((UIP is IMixedMode) || (UIP is IEditMode))
          {
            // paste only if there is something in the clipboard
            if (Clipboard.ContainsData(ClipboardDataFormats.InstrumentSelectionData))
            {
              bRet = true;
            }
          }
        }
      }
      return bRet;
    }


    /// <summary>
    /// Indicates, that the instruments context menu can be used instead of the children instruments context menu.
    /// </summary>
    /// <param name="instrument"></param>
    /// <returns></returns>
    public bool UseParentContextMenu(object instrument)
    {
      bool bRet = false;
      IUserInputProcessor UIP = GetCurrentUIPMode();
      InstrumentCore instr = instrument as InstrumentCore;

      if ((UIP != null) && (instr != null) && (instr.Parent != null))
      {
        if ((UIP is IEditMode) || (UIP is IMixedMode))
        {
          InstrumentCore instrParent = instr.Parent as InstrumentCore;
          // Children of groups keep their own context menu. Only array children use the parent's.
          if (instrParent is IArrayInstrument)
          {
            bRet = true;
          }
        }
      }
      return bRet;
    }


    /// <summary>
    /// Indicates, that instrument element deleting is allowed.
    /// </summary>
    /// <returns></returns>
    public bool IsInstrumentElementDeletingAllowed()
    {
      bool bRet = false;
      if (m_FeatureManager.IsFullFeaturedVersion())
      {
        IUserInputProcessor UIP = GetCurrentUIPMode();
        if (UIP != null)
        {
          // Element deletion needs exactly one selected instrument. Zero or several selected
          // instruments give false.
          bRet = m_InstrumentManager.Selection.Count == 1;
        }
      }
      return bRet;
    }

    /// <summary>
    /// Indicates if command message sending is allowed.
    /// </summary>
    /// <returns></returns>
    public bool IsCommandMessageSendingAllowed(object instrument)
    {
      bool bRet = false;
      InstrumentCore instr = instrument as InstrumentCore;

      // Null or non-InstrumentCore input gives false. Otherwise the only condition is IsActive,
      // and the mode is not checked.
      if (instr != null)
      {
        bRet = true;

        if (!instr.IsActive)
        {
          bRet = false;
        }
      }
      return bRet;
    }


    /// <summary>
    /// Indicates, that context menu items specific for an instrument are allowed to be available (for download, execute, etc.)
    /// </summary>
    /// <returns></returns>
    public bool IsInstrumentSpecificContextMenuAllowed(object instrument)
    {
      bool bRet = false;
      InstrumentCore instr = instrument as InstrumentCore;

      if (instr != null)
      {
        bRet = true;

        if (!instr.IsActive)
        {
          bRet = false;
        }
      }
      return bRet;
    }

    /// <summary>
    /// Indicates, that dropping an object is allowed.
    /// </summary>
    /// <param name="e"></param>
    /// <param name="dropTarget"></param>
    /// <returns></returns>
    public bool IsDropAllowed(ref DragEventArgs e, IDropTarget dropTarget)
    {
      bool bRet = true;

      // at first prevent dropping variables and instruments
      if (bRet)
      {
        // drop instruments to a instrument is not allowed
        InstrumentCore instr = dropTarget as InstrumentCore;
        if (instr != null)
        {
          // Instrument or selector data may not be dropped onto an instrument in any mode. Only
          // variable-like data continues to the mode and active checks.
          if (e.Data.GetDataPresent(ClipboardDataFormats.InstrumentSelectionData)
            || e.Data.GetDataPresent(ClipboardDataFormats.InstrumentSelectorData))
          {
            bRet = false;
          }
          else
          {
            // drop of variables is forbidden in sampling/locked mode (user cannot change instrumentation in this mode)
            IUserInputProcessor UIP = GetCurrentUIPMode();
            // A missing processor fails the `is` test, so it does not block the drop.
            if (UIP is ILockedMode)
            {
              bRet = false;
            }
            // target instrument has to be active for variable dnd (otherwise quite wrong source/task instrument combinations may occur)
            else if (!instr.IsActive)
            {
              // Only this refusal clears e.Effect, which is why e is passed by ref. The other
              // refusals return false and leave the effect the caller set.
              e.Effect = DragDropEffects.None;
              bRet = false;
            }
          }
        }
        // drop to window
        else
        {
          // A target that is not an InstrumentCore, including null, counts as a drop on the
          // window. Such a drop depends only on the feature level.
          bRet = m_FeatureManager.IsFullFeaturedVersion();
        }
      }


      return bRet;
    }




    /// <summary>
    /// Indicates, that a variable can be copied into a variable editor.
    /// </summary>
    /// <returns></returns>
    public bool IsVariableCopyAllowed(object instrument)
    {
      bool bRet = false;
      InstrumentCore instr = instrument as InstrumentCore;

      if (instr != null)
      {
        bRet = true;

        if (!instr.IsActive)
        {
          bRet = false;
        }
      }
      return bRet;
    }


    /// <summary>
    /// Indicates, that a variable can be deleted from a variable editor.
    /// </summary>
    /// <returns></returns>
    public bool IsVariableDeleteAllowed(object instrument)
    {
      bool bRet = false;

      if (m_FeatureManager.IsFullFeaturedVersion())
      {
        InstrumentCore instr = instrument as InstrumentCore;
        if (instr != null)
        {
          IUserInputProcessor UIP = GetCurrentUIPMode();
          // `is` is false for null, so a missing processor allows the delete. Only locked mode and
          // an inactive instrument block it.
          if (!(UIP is ILockedMode))
          {

            bRet = true;

            if (!instr.IsActive)
            {
              bRet = false;
            }
          }
        }
      }
      return bRet;
    }

    /// <summary>
    /// Indicates, that a variable can be pasted into a variable editor.
    /// </summary>
    /// <returns></returns>
    public bool IsVariablePasteAllowed(object instrument)
    {
      bool bRet = false;

      if (m_FeatureManager.IsFullFeaturedVersion())
      {
        InstrumentCore instr = instrument as InstrumentCore;
        if (instr != null)
        {
          IUserInputProcessor UIP = GetCurrentUIPMode();
          if (!(UIP is ILockedMode))
          {

            bRet = true;
            if (!instr.IsActive)
            {
              bRet = false;
            }
          }
        }
      }
      return bRet;
    }


    /// <summary>
    /// Indicates, that a instrument can be dragged.
    /// </summary>
    /// <returns></returns>
    public bool IsInstrumentDragAllowed(object instrument)
    {
      bool bRet = false;
      InstrumentCore instr = instrument as InstrumentCore;

      if (instr != null)
      {
        bRet = true;
        if (!instr.IsActive)
        {
          bRet = false;
        }
      }
      return bRet;
    }


    /// <summary>
    /// Indicates, that a variable type is supported.
    /// </summary>
    /// <param name="varInfo"></param>
    /// <returns></returns>
    public bool IsVariableTypeSupported(torneTec.Common.VariableAccessLib.IVaVariableInfo varInfo)
    {
      bool bRet = true;
      return bRet;
    }

    /// <summary>
    /// Indicates, that switching between Simulation Mode and target hardware access
    /// is allowed.
    /// </summary>
    /// <returns></returns>
    public bool IsSwitchDataSourceAllowed()
    {
      IUserInputProcessor UIP = GetCurrentUIPMode();
      // `is` is false for null, so no processor means no switching.
      return (UIP is IMixedMode) && m_FeatureManager.IsFullFeaturedVersion();
    }

    #endregion

    /// <summary>
    /// Creates the process control with its feature manager.
    /// </summary>
    public InstrumentationProcessControl()
    {
      // Created once and never replaced, so the methods call it without a null check.
      m_FeatureManager = new FeatureManager();
    }

    #region IClientComponent Member

    /// <summary>
    /// Gets or sets an object reference to an opaque instance that handles instruments.
    /// </summary>
    public object InstrumentManager
    {
      get
      {
        return m_InstrumentManager;
      }
      set
      {
        // An object that is not an IInstrumentManager is stored as null. m_UIP is not cleared
        // here, so a processor cached through an earlier manager stays in use.
        m_InstrumentManager = value as IInstrumentManager;
      }
    }

    #endregion

/// <summary>
    /// Tries to retrieve the current IUserInputProcessor from the m_InstrumentManager.
    /// </summary>
    /// <returns></returns>
    private IUserInputProcessor GetCurrentUIPMode()
    {
      // The first client component that implements IUserInputProcessor is cached in m_UIP and is
      // never looked up again. Every mode check in this class tests the type of that one object,
      // so a change of mode only shows here if the same processor object implements the new mode
      // interface.
      if ((m_UIP == null) && (m_InstrumentManager != null))
      {
        // m_InstrumentManager must be the concrete torneTec.Visualization.InstrumentManager here.
        // Any other IInstrumentManager implementation makes this cast throw InvalidCastException.
        IClientComponentCollection clCol = ((torneTec.Visualization.InstrumentManager)m_InstrumentManager).Client;
        if (clCol != null)
        {
          // The loop stops at the first match. If several components implement
          // IUserInputProcessor, the one with the lowest index wins.
          for (int i = 0; (i < clCol.Count) && (m_UIP == null); ++i)
          {
            m_UIP = clCol.Component(i) as IUserInputProcessor;
          }
        }
      }
      return m_UIP;
    }
  }
}
