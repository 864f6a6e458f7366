/*
 * Runs a point-and-click basement room: each handler reacts to a verb or an inventory item on a
 * hotspot or prop, moves the player to the right level, plays animations and lines, and changes
 * props, inventory and global flags. The player is always on one of three walkable areas: 0 is the
 * floor, 1 is the walkway at the top of the ladder, and 2 is the top of the fallen anvil. The
 * block coroutines at the middle of the class switch between them, and most handlers call one of
 * them first. Two puzzle chains share state through global flags. One brings the hamster generator
 * to life through the feed pot, the energy bar and the hamster. The other replaces the fuse with
 * the pencil lead, and CheckCircuit finishes the room once both are done.
 */
using UnityEngine;
using PowerTools;
using PowerTools.Quest;
using PowerScript;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Room script for the basement. Handlers are found by the OnInteract/OnLookAt/OnUseInv naming
/// pattern, and the private coroutines below the BLOCKS marker are shared by many of them.
/// </summary>
public class RoomBasement : RoomScript<RoomBasement>
{
  /// <summary>
  /// Cups of each feed type poured into the pot, keyed by the last letter of the cup's inventory
  /// script name. Only these three keys exist, so a cup name ending in any other letter would make
  /// the indexers throw. The counts are reset to zero together when a mix fails.
  /// </summary>
  public Dictionary<string, int> potFeedCount = new Dictionary<string, int>() {{"A", 0}, {"E", 0}, {"L", 0}};
  /// <summary>
  /// Counts failed mixes for this room instance; it is incremented only in the failed-spoon branch
  /// of OnUseInvPropPot.
  /// </summary>
  int m_toxicClouds;

  /// <summary>
  /// Returns true and sets the global "potFull" flag when the counts match the recipe; the flag is
  /// a side effect of calling this method. It is only called from the spoon branch of
  /// OnUseInvPropPot, after the empty-pot case has been ruled out.
  /// </summary>
  public bool RecipeReady()
  {
    // the recipe needs A = 4N, E = N and L = N for some integer N
    int multE = 0;
    
    // The anabolic feed must be a whole multiple of this, and that multiple fixes how many cups of
    // E and L are needed.
    const int MIN_A = 4;

    // All three counts must be non-zero. A must divide evenly by 4, so A=6 fails here even with
    // E=L=1.
    if(potFeedCount["A"] != 0 && potFeedCount["L"] != 0 && potFeedCount["E"] != 0 && potFeedCount["A"] % MIN_A == 0)
    {
      // N is derived from A. For example A=8 gives N=2, and then E and L must both be exactly 2.
      multE = potFeedCount["A"] / MIN_A;

      // With A=8, E=2 and L=2 this passes. A=8, E=2, L=1 fails, and the caller then turns the mix
      // into a toxic cloud.
      if (potFeedCount["L"] == multE && potFeedCount["E"] == multE)
      {
        Globals.Flag("potFull");
        return true;
      }
    }

    return false;
  }

  /// <summary>
  /// Places the player according to the room they came from. Arrivals from any other room keep the
  /// default start position.
  /// </summary>
  void OnEnterRoom()
  {
    // Coming down from the entrance lands the player at the named floor point, facing left.
    if (R.Previous == R.Entrance)
    {
      C.Player.SetPosition(Point("EnterFromEntrance"));
      C.Player.FaceRight(false);
    }
    else if (R.Previous == R.GeneratorPlate)
    {
      C.Player.SetPosition(Prop("GenDoorOpen").WalkToPoint);
      C.Player.FaceRight(false);
    }
  }

  /// <summary>
  /// Leaving upstairs is only possible from the floor, so the player first climbs down from the
  /// walkway or anvil.
  /// </summary>
  IEnumerator OnInteractHotspotUpstairs(IHotspot hotspot)
  {
    if (E.VerbIsWalkTo)
    {
      yield return GetToFloor();
      // Teleporting is enabled just before the walk out; what it changes is handled in Globals.
      Globals.AllowTeleport();
      yield return C.WalkToClicked();
      // Setting the room property performs the room change, and OnExitRoom runs on the way out.
      C.Player.Room = R.Entrance;
    }
    yield return E.Break;
  }

  /// <summary>
  /// Walk-to and Use both run the ladder transition that fits the current area: the floor climbs
  /// up, the walkway climbs down.
  /// </summary>
  IEnumerator OnInteractPropLadder(IProp prop)
  {
    // some hackery for nicer walk-to
    if (E.VerbIsWalkTo || E.VerbIsUse)
    {
      // Forces a real walk rather than any skip or teleport before the ladder animation; the exact
      // effect lives in Globals.
      Globals.ForceWalking();
      
      // init position
      if (R.Basement.ActiveWalkableArea == 0)
        yield return ClimbLadder();
      else if (R.Basement.ActiveWalkableArea == 1)
        yield return DescendLadder();
      // else nothing: should be no way from the anvil
    }
    yield return E.Break;
  }

  /// <summary>
  /// The rope is picked up from the walkway, so the player climbs up first if needed.
  /// </summary>
  IEnumerator OnInteractPropRope(IProp prop)
  {
    if (E.VerbIsPickUp)
    {
      yield return GetToWalkway();
      yield return C.Player.Grab(prop, "Use");
    }
    yield return E.Break;
  }

  /// <summary>
  /// Tying the rope to the unsafe railing board: the rope leaves the inventory and becomes the
  /// dangling prop that OnInteractPropRopeDanglingBoard later climbs.
  /// </summary>
  IEnumerator OnUseInvPropBoardUnsafe(IProp prop, IInventory item)
  {
    // Only the rope does anything here; any other item falls through to E.Break with no response.
    if (I.Rope.Active)
    {
      yield return GetToWalkway();
      yield return C.WalkToClicked();
      yield return C.Player.FaceDown(false);
      yield return C.Player.PlayAnimation("UseLo");
      I.Rope.Remove(1);
      // The dangling rope prop is what the player later interacts with from the floor.
      Prop("RopeDanglingBoard").Enable();
      yield return C.Will.Say("Là!");
    }
    yield return E.Break;
  }

  /// <summary>
  /// The broken board only exists after the board-rope fall scene, and picking it up gives the Wood
  /// item.
  /// </summary>
  IEnumerator OnInteractPropBoardBroken(IProp prop)
  {
    if (E.VerbIsPickUp)
    {
      yield return GetToFloor();
      yield return C.Player.Grab(Prop("BoardBroken"), I.Wood, "UseLo");
    }
    yield return E.Break;
  }

  IEnumerator OnInteractPropTongs(IProp prop)
  {
    if (E.VerbIsPickUp)
    {
      yield return GetToFloor();
      yield return C.Player.Grab(prop, "Use");
    }
    yield return E.Break;
  }

  /// <summary>
  /// Takes the old fuse out of the generator. Once the player holds I.Fuse, the fuse holder accepts
  /// replacements (see OnUseInvHotspotFuseHolder).
  /// </summary>
  IEnumerator OnInteractPropGenFuse(IProp prop)
  {
    if (E.VerbIsPickUp)
    {
      yield return GetToFloor();
      yield return C.Player.Grab(Prop("GenFuse"), I.Fuse, "Use", "ClickSmall");
    }
    yield return E.Break;
  }

  /// <summary>
  /// Opening the generator door swaps the closed-door hotspot for the open-door prop, and reveals
  /// the instructions plate and the flywheel. OnInteractPropGenDoorOpen undoes each of these swaps.
  /// </summary>
  IEnumerator OnInteractHotspotGenDoorClosed(IHotspot hotspot)
  {
    if (E.VerbIsOpen)
    {
      yield return GetToFloor();
      yield return C.WalkToClicked();
      yield return C.FaceClicked();
      yield return C.Player.Use(() => {
        SystemAudio.Play("DoorCloseSmall");
        Hotspot("GenDoorClosed").Disable();
        Hotspot("InstructionsPlate").Enable();
        Prop("GenDoorOpen").Enable();
        Prop("Flywheel").Enable();
      });
      // The hamster prop is restored if the hamster was ever placed, whether idle or running,
      // because closing the door hides it.
      if (Globals.Flagged("hamsterPlacedInactive") || Globals.Flagged("hamsterRunning"))
          Prop("GenHamster").Enable();
      // A running hamster means the electricity effect must move from the closed-door variant to
      // the open-door variant.
      if (Globals.Flagged("hamsterRunning"))
      {
          Prop("GenDoorClosedElectricity").Disable();
          GenDoorOpenElectricityEnable();
      }
      // The first opening gives a one-time hint. Its wording depends on the plant status, and in
      // one case it unlocks the "Hamster" option in the grandma dialog.
      if (E.FirstOccurrence("useGenDoorClosed"))
      {
        if (Globals.m_plantStatus != ePlantStatuses.Empty)
        {
          yield return C.Will.Say("Hey, dov'è il criceto?!");
          D.GrandmaLivingRoom.OptionOn("Hamster");
        }
        else
        {
          yield return C.Will.Say("Vuoto, ovviamente!");
          yield return C.Will.Say("Mettendoci il criceto dovrebbe funzionare.");
        }
      }
    }
    else if (E.VerbIsClose)
    {
      yield return C.FaceClicked();
      yield return C.Will.Say("È già chiusa.");
    }
    yield return E.Break;
  }

  /// <summary>
  /// Closing the generator door mirrors the opening handler. Flywheel, hamster and open-door
  /// electricity are hidden, and the closed-door electricity is shown only while the hamster runs.
  /// </summary>
  IEnumerator OnInteractPropGenDoorOpen(IProp prop)
  {
    if (E.VerbIsClose)
    {
      yield return GetToFloor();
      yield return C.WalkToClicked();
      yield return C.FaceClicked();
      yield return C.Player.Use(() => {
        SystemAudio.Play("DoorCloseSmall");
        Hotspot("GenDoorClosed").Enable();
        Hotspot("InstructionsPlate").Disable();
        Prop("GenDoorOpen").Disable();
        Prop("Flywheel").Disable();
        Prop("GenHamster").Disable();
        GenDoorOpenElectricityDisable();
        if (Globals.Flagged("hamsterRunning"))
         Prop("GenDoorClosedElectricity").Enable();
      });
    }
    else if (E.VerbIsOpen)
    {
      yield return C.FaceClicked();
      yield return C.Will.Say("È già aperta.");
    }
    yield return E.Break; 
  }

  /// <summary>
  /// Closing the fuse door hides the fuse, the lead's electricity and the fuse holder hotspot.
  /// Reopening rebuilds them from the inventory and flag state.
  /// </summary>
  IEnumerator OnInteractPropGenFuseDoorOpen(IProp prop)
  {
    if (E.VerbIsClose)
    {
      yield return GetToFloor();
      yield return C.WalkToClicked();
      yield return C.FaceClicked();
      yield return C.Player.Use(() => {
        SystemAudio.Play("ClickLarge");
        Hotspot("GenFuseDoorClosed").Enable();
        Prop("GenFuseDoorOpen").Disable();
        Prop("GenFuse").Disable();
        GenLeadElectricityDisable();
        Hotspot("FuseHolder").Disable();
      });
    }
    else if (E.VerbIsOpen)
    {
      yield return C.FaceClicked();
      yield return C.Will.Say("È già aperta.");
    }
    yield return E.Break;
  }

  /// <summary>
  /// The torch line depends on the area. From the floor the player walks closer first, and only
  /// from the anvil (area 2) is it within reach.
  /// </summary>
  IEnumerator OnLookAtPropTorch(IProp prop)
  {
    if (R.Basement.ActiveWalkableArea == 0)
      yield return C.WalkToClicked();
    yield return C.FaceClicked();
    yield return C.Will.Say("È accesa.");
    if (R.Basement.ActiveWalkableArea != 2)
    {
      yield return E.WaitSkip(0.5f);
      yield return C.Will.Say("È anche molto fuori portata.");
    }
    else
    {
      yield return C.Will.Say("Penso di riuscire a sporgermi abbastanza da toccarla.");
    }
    yield return E.Break;
  }

  /// <summary>
  /// Opening the fuse door shows the old fuse only while the player does not carry it. The placed
  /// lead is shown either animated or plain, depending on whether the hamster is running.
  /// </summary>
  IEnumerator OnInteractHotspotGenFuseDoorClosed(IHotspot hotspot)
  {
    if (E.VerbIsOpen)
    {
      yield return GetToFloor();
      yield return C.WalkToClicked();
      yield return C.FaceClicked();
      yield return C.Player.Use(() => {
        SystemAudio.Play("ClickLarge");
        Hotspot("GenFuseDoorClosed").Disable();
        Prop("GenFuseDoorOpen").Enable();
        Hotspot("FuseHolder").Enable();
        if (!C.Player.HasInventory(I.Fuse))
          Prop("GenFuse").Enable();
        // "leadInPlace" is set in OnUseInvHotspotFuseHolder when the lead is placed.
        if (Globals.Flagged("leadInPlace"))
        {
          // GenLeadElectricityEnable also enables the lead prop, so both branches leave GenLead
          // visible.
          if (Globals.Flagged("hamsterRunning"))
            GenLeadElectricityEnable();
          else
            Prop("GenLead").Enable();
        }
      });
    }
    else if (E.VerbIsClose)
    {
      yield return C.FaceClicked();
      yield return C.Will.Say("È già chiusa.");
    }
    yield return E.Break;
  }

  /// <summary>
  /// Pushing the anvil is the gate for the rope and anvil scene. It only moves after the olive
  /// liquor has been spread on its base; without it the push fails and sets "anvilPushed".
  /// </summary>
  IEnumerator OnInteractPropAnvil(IProp prop)
  {
    if (E.VerbIsPush)
    {
      // Once "anvilMoved" is set, pushing again falls back to the engine's default response.
      if (!Globals.Flagged("anvilMoved"))
      {
        yield return GetToWalkway();
        yield return C.Player.WalkTo(Point("AnvilLeft"));
        yield return C.Player.FaceRight(false);
        if (Globals.Flagged("usedOliveLiquorOnAnvil"))
        {
          // special animation
          C.Player.PlayAnimationBG("AnvilPush", false);
          // The push animation runs in the background until its "LoopEnd" trigger, then stops so
          // the anvil prop can slide on its own.
          yield return C.Player.WaitForAnimTrigger("LoopEnd");
          C.Player.StopAnimation();
          // Slides the anvil prop to the given position at the given speed and waits for the move
          // to finish before setting the flag.
          yield return Prop("Anvil").MoveTo(new Vector2(51f, 0f), 20f);
          Globals.Flag("anvilMoved");
          yield return C.Will.Say("Whew, ha funzionato!");
        }
        else
        {
          yield return GetToWalkway();
          C.Player.PlayAnimationBG("AnvilPush", false);
          yield return E.WaitSkip(0.5f);
          yield return C.Will.Say("Nnnnngggh!!!");
          yield return E.WaitSkip(0.5f);
          yield return C.Will.Say("Aaaagggh!!!");
          yield return E.WaitSkip(0.5f);
          C.Player.StopAnimation();
          yield return C.Will.Say("Mannaggia, quanto pesa!");
          yield return C.Will.Say("Mi serve qualcosa per farlo scivolare.");
          Globals.Flag("anvilPushed");
        }
      }
      else
        E.Fallback();
    }
    else if (E.VerbIsPickUp)
    {
      yield return C.FaceClicked();
      yield return C.Will.Say("Certo, come no.");
    }
    // Reached by every verb. Verbs other than Push and PickUp get no response here.
    yield return E.Break;
  }

  // make up for the lack of a walk to handling in OnUseInv
  IEnumerator OnUseInvPropAnvil(IProp prop, IInventory item)
  {
    // Spreading the liquor consumes the full cup and returns an empty one, and enables the
    // successful push branch.
    if (I.CupFullLiquor.Active)
    {
      yield return GetToWalkway();
      yield return C.Player.WalkTo(Point("AnvilLeft"));
      yield return C.Player.FaceRight(false);
      yield return C.Player.PlayAnimation("UseLo");
      I.CupFullLiquor.Remove(1);
      I.CupEmpty.Add(1);
      Globals.Flag("usedOliveLiquorOnAnvil");
      yield return C.Will.Say("Ecco, ho spalmato di liquore la base dell'incudine.");
      yield return C.Will.Say("Temo che la nonna mi farà pulire tutto questo impiastro...");
    }
    else if (I.Rope.Active)
    {
      if (Prop("BoardUnsafe").Visible){
        yield return C.Will.Say("Mmmh, dovrà pur esserci qualcosa di meglio a cui legare questa corda...");
      }
      else if (Globals.Flagged("anvilMoved"))
      {
        yield return GetToWalkway();
        yield return C.WalkToClicked();
        yield return C.Player.FaceRight(false);
        yield return C.Will.Say("Penso di poter legare la corda a questa pesantissima incudine.");
        yield return C.Player.PlayAnimation("UseLo");
        I.Rope.Remove(1);
        // The rope prop enabled here is the one OnInteractPropRopeDanglingAnvil climbs.
        Prop("RopeDanglingAnvil").Enable();
        yield return C.Will.Say("Ecco, dovrebbe essere abbastanza sicuro!");
      }
      else
      {
        yield return C.Will.Say("Non vedo ragione di legare l'incudine.");
      }
    }
    else if (I.Hammer.Active)
    {
      yield return C.Will.Say("Non voglio fare il fabbro da grande.");
    }
    yield return E.Break;
  }

  /// <summary>
  /// Climbing the rope tied to the railing board: the board gives way. The board and rope props are
  /// hidden at once, and the fallen rope and broken board appear on named animation triggers.
  /// </summary>
  IEnumerator OnInteractPropRopeDanglingBoard(IProp prop)
  {
    if (E.VerbIsUse || E.VerbIsPull)
    {
      yield return GetToFloor();
      yield return C.WalkToClicked();
      yield return C.FaceClicked();
      C.Player.PlayAnimationBG("RopeClimbBoard", false);
      Prop("BoardUnsafe").Disable();
      Prop("RopeDanglingBoard").Disable();
      // Each WaitForAnimTrigger pauses until the named event in the climb animation, so props and
      // lines stay in sync with the frames.
      yield return C.Player.WaitForAnimTrigger("SayOhOh");
      C.Will.SayBG("Oh oh!");
      yield return C.Player.WaitForAnimTrigger("RopeOn");
      Prop("RopeFloor").Enable();
      yield return C.Player.WaitForAnimTrigger("BoardOn");
      Prop("BoardBroken").Enable();
      yield return C.Player.WaitForAnimTrigger("Moan");
      C.Will.SayBG("Uuuungh...");
      yield return C.Player.WaitForAnimTrigger("SayOuch");
      C.Will.SayBG("Ouch!");
      C.Player.FaceLeft(false);

      // Waits for the background animation to finish before the closing line. Without this, Say
      // could start over a still-playing fall.
      yield return E.WaitWhile(() => C.Player.Animating, false);

      yield return E.WaitSkip(0.5f);
      yield return C.Will.Say("Ha fatto male...");
      Globals.SetAchievementHighlander();
    }
    yield return E.Break;
  }

  /// <summary>
  /// Picking the rope off the floor returns it to the inventory, so it can be tied again, for
  /// example to the anvil.
  /// </summary>
  IEnumerator OnInteractPropRopeFloor(IProp prop)
  {
    if (E.VerbIsPickUp)
    {
      yield return GetToFloor();
      yield return C.Player.Grab(Prop("RopeFloor"), I.Rope, "UseLo");
    }
    yield return E.Break;
  }

  /// <summary>
  /// Climbing the rope tied to the anvil pulls the anvil down. The anvil and rope props are swapped
  /// for floor versions on animation triggers. AnvilFloor is the prop the player can later stand
  /// on, giving area 2.
  /// </summary>
  IEnumerator OnInteractPropRopeDanglingAnvil(IProp prop)
  {
    if (E.VerbIsUse || E.VerbIsPull)
    {
      yield return GetToFloor();
      yield return C.WalkToClicked();
      yield return C.FaceClicked();
      C.Player.PlayAnimationBG("RopeClimbAnvil", false);
      Prop("Anvil").Disable();
      Prop("RopeDanglingAnvil").Disable();
      yield return C.Player.WaitForAnimTrigger("SayGlom");
      C.Will.SayBG("*glom*");
      yield return C.Player.WaitForAnimTrigger("RopeOn");
      Prop("RopeFloor").Enable();
      yield return C.Player.WaitForAnimTrigger("AnvilOn");
      Prop("AnvilFloor").Enable();
      yield return C.Player.WaitForAnimTrigger("Moan");
      C.Will.SayBG("Uuuungh...");
      C.Player.FaceRight(false);

      yield return E.WaitWhile(() => C.Player.Animating, false);

      yield return C.Will.Say("Oooouch!");
      yield return C.Will.Say("Che botta!");
      // Unlocks the head-damage achievement every time this scene plays.
      Globals.SetAchievement("A_DMG_HEAD", true);
      Globals.SetAchievementHighlander();
    }
    yield return E.Break;
  }

  /// <summary>
  /// Use on the fallen anvil toggles between standing on it and the floor.
  /// </summary>
  IEnumerator OnInteractPropAnvilFloor(IProp prop)
  {
    if (E.VerbIsUse)
    {
      if (R.Basement.ActiveWalkableArea == 2)
        yield return GetToFloor();
      else
        yield return GetOnTheAnvil();
    }
    yield return E.Break;
  }

  /// <summary>
  /// Items on the torch. Only from the top of the anvil (area 2) can anything reach it: the candle
  /// is lit there, and other items only produce refusals.
  /// </summary>
  IEnumerator OnUseInvPropTorch(IProp prop, IInventory item)
  {
    if (R.Basement.ActiveWalkableArea == 2)
    {
      if (I.Candle.Active)
      {
        yield return C.Player.FaceRight(false);
        yield return C.Player.PlayAnimation("UseHi");
        // Swaps the candle for the lit candle used by BurnPaper.
        I.Candle.Remove(1);
        I.CandleLit.Add(1);
        yield return C.Will.Say("Ahia!");
        yield return C.Will.Say("Mi sono scottato le dita!");
        // The burnt-fingers counter is shared with OnInteractPropTorch. Globals.cFingers is
        // pre-incremented so the stat receives the new total, for example 0 becomes 1 on the first
        // burn.
        E.Occurrence("CounterTorchTouched");
        Globals.SetStat("S_FINGERS", ++Globals.cFingers, true);
        Globals.SetStatDependentAchievement("S_FINGERS", Globals.cFingers);
        Globals.SetAchievementHighlander();
      }
      else if (I.Notebook.Active||I.PaperSheet.Active) {
        yield return C.Will.Say("No, brucerebbe subito.");
      }
      else if (I.CupFullLiquor.Active || I.Wood.Active) {
        yield return C.Will.Say("Questa volta sarebbe un incendio doloso!");
      }
      else if (I.Pencil.Active) {
        yield return C.Will.Say("No, rischierei di bruciarmi le dita!");
      }
      else if (I.PencilNoLead.Active) {
        yield return C.Will.Say("No, potrebbe servirmi.");
      }
      else if (I.Tongs.Active) {
        yield return C.Will.Say("Non posso toglierla dal muro: la presa è troppo debole.");
      }
    }
    else
    {
      // Out of reach, the candle only gets a hint, which differs between the floor and the
      // walkway. Other items get no response.
      if (I.Candle.Active)
      {
        if (R.Basement.ActiveWalkableArea == 0)
        {
          yield return C.WalkToClicked();
          yield return C.FaceClicked();
          yield return C.Will.Say("È una buona idea.");
          yield return C.Will.Say("Peccato che la torcia sia fuori portata.");
          yield return E.WaitSkip(0.5f);
          yield return C.Will.Say("Se solo potessi arrampicarmi lassù!");
        }
        else if (R.Basement.ActiveWalkableArea == 1)
        {
          yield return C.FaceClicked();
          yield return C.Will.Say("Ci arrivo quasi.");
        }
      }
    }
    yield return E.Break;
  }

  /// <summary>
  /// Putting the lead into the fuse slot through the fuse prop requires the old fuse to be out,
  /// which is checked by the player holding I.Fuse.
  /// </summary>
  IEnumerator OnUseInvPropGenFuse(IProp prop, IInventory item)
  {
    if (I.Lead.Active)
    {
      yield return GetToFloor();
      yield return C.WalkToClicked();
      yield return C.FaceClicked();
      if (C.Player.HasInventory(I.Fuse))
      {
       // Only this path places the lead here. It does not set "leadInPlace" or call CheckCircuit,
       // unlike the fuse holder handler.
       yield return C.Player.Place(I.Lead, Prop("GenLead"), "Use");
      }
      else{
        yield return C.Will.Say("Non posso mettere niente nel portafusibili finché c'è ancora qualcosa dentro.");
      }
    }
    yield return E.Break;
  }

  /// <summary>
  /// Opens the generator plate close-up in the background. OnEnterRoom uses that room as the
  /// previous room to place the player back at the open door.
  /// </summary>
  IEnumerator OnLookAtHotspotInstructionsPlate(IHotspot hotspot)
  {
    yield return GetToFloor();
    yield return C.WalkToClicked();
    yield return C.FaceClicked();
    E.ChangeRoomBG(R.GeneratorPlate);
    yield return E.Break;
  }

  // ----------------------
  // BLOCKS ---------------
  // ----------------------
  IEnumerator GetToFloor() {
      if (R.Basement.ActiveWalkableArea == 1)
        yield return DescendLadder();
      else if (R.Basement.ActiveWalkableArea == 2)
        yield return DescendAnvil();
  }

  /// <summary>
  /// Brings the player to the walkway (area 1). From the anvil there is no direct path, so the
  /// player steps down to the floor and then climbs the ladder.
  /// </summary>
  IEnumerator GetToWalkway()
  {
    if (R.Basement.ActiveWalkableArea == 0)
      yield return ClimbLadder();
    else if (R.Basement.ActiveWalkableArea == 2)
    {
      yield return DescendAnvil();
      yield return ClimbLadder();
    }
  }

  /// <summary>
  /// Puts the player on the anvil (area 2), going through the floor when starting on the walkway.
  /// </summary>
  IEnumerator GetOnTheAnvil()
  {
    if (R.Basement.ActiveWalkableArea == 0)
      yield return ClimbAnvil();
    else if (R.Basement.ActiveWalkableArea == 1)
    {
      yield return DescendLadder();
      yield return ClimbAnvil();
    }
  }


  /// <summary>
  /// Climbs from the floor to the walkway as a cutscene. The walk animation is swapped for the
  /// ladder climb, and the ladder's baseline is raised during the climb and restored to -20
  /// afterwards.
  /// </summary>
  IEnumerator ClimbLadder()
  {
    E.StartCutscene();
    yield return C.Player.WalkTo(Prop("Ladder"), false);
    yield return C.Player.FaceUp(false);
    C.Player.AnimWalk = "LadderClimb";
    Prop("Ladder").Baseline = 45;
    // The climb is a normal WalkTo with the climbing walk animation. The walkable area is switched
    // only after arriving at the top point.
    yield return C.Player.WalkTo(Point("WalkwayUp"), true);
    R.Basement.ActiveWalkableArea = 1;
    // Raises the speech text while on the walkway. DescendLadder resets it to zero, so the two
    // must stay paired.
    C.Player.TextPositionOffset = new Vector2(0, -60);
    yield return C.Player.FaceLeft(false);
    C.Player.AnimWalk = "Walk";
    Prop("Ladder").Baseline = -20;
    E.EndCutscene();
    yield return E.Break;
  }

  /// <summary>
  /// Mirror of ClimbLadder: climbs down to the floor point, sets area 0 and clears the text offset.
  /// </summary>
  IEnumerator DescendLadder()
  {
    E.StartCutscene();
    yield return C.Player.WalkTo(Prop("Ladder"), false);
    yield return C.Player.FaceUp(false);
    C.Player.AnimWalk = "LadderClimb";
    Prop("Ladder").Baseline = 45;
    yield return C.Player.WalkTo(Point("WalkwayDown"), true);
    R.Basement.ActiveWalkableArea = 0;
    C.Player.TextPositionOffset = new Vector2(0, 0);
    yield return C.Player.FaceDown(false);
    C.Player.AnimWalk = "Walk";
    Prop("Ladder").Baseline = -20;
    E.EndCutscene();
    yield return E.Break;
  }

  /// <summary>
  /// Climbs onto the anvil. Unlike the ladder, the player is teleported to the "OnTheAnvil" point
  /// after the climb animation, and the anvil's baseline is raised to 100 while the player stands
  /// on it.
  /// </summary>
  IEnumerator ClimbAnvil()
  {
    // climb onto the anvil
    yield return C.Player.WalkTo(Prop("AnvilFloor").WalkToPoint, false);
    yield return C.Player.Face(Prop("AnvilFloor"), false);
    Prop("AnvilFloor").Baseline = 100;
    yield return C.Player.PlayAnimation("AnvilClimb");
    C.Player.SetPosition(Point("OnTheAnvil"));
    C.Player.FaceRight(false);
    R.Basement.ActiveWalkableArea = 2;
    yield return E.Break;
  }

  /// <summary>
  /// Mirror of ClimbAnvil: the player is moved to the anvil's walk-to point before the descend
  /// animation plays, and the anvil baseline is lowered to -21.
  /// </summary>
  IEnumerator DescendAnvil()
  {
    // climb down from the anvil
    yield return C.Player.WalkTo(Point("OnTheAnvil"), false);
    yield return C.Player.FaceRight(false);
    C.Player.SetPosition(Prop("AnvilFloor").WalkToPoint);
    yield return C.Player.PlayAnimation("AnvilDescend");
    Prop("AnvilFloor").Baseline = -21;
    C.Player.FaceRight(false);
    R.Basement.ActiveWalkableArea = 0;
    yield return E.Break;
  }

  /// <summary>
  /// Called after either half of the circuit is completed. When both the lead and the running
  /// hamster are in place it powers the cable, moves grandma to the kitchen and sets
  /// "GeneratorWorking". Otherwise it names each missing piece.
  /// </summary>
  IEnumerator CheckCircuit()
  {
    // Both flags must hold. When they do, the hint checks further down see them set and say
    // nothing.
    if (Globals.Flagged("leadInPlace") && Globals.Flagged("hamsterRunning"))
    {
      SystemAudio.StopMusic(1f);
      GenLeadElectricityEnable();
      Prop("GenCableElectricity").Enable();
      Prop("GenCableElectricity").Animation = "GenCableElectricity";
      Prop("ShadowGenCable").Animation = "ShadowGenCableElectricity";
      // Calls the grandma character script directly, so the move happens even though she is not in
      // this room.
      CharacterScript<CharacterGrandma>.Script.MoveToKitchen();
      Globals.Flag("GeneratorWorking");
      yield return C.Will.Say("Wow, Ha funzionato!!!");
      SystemAudio.Play("HoldingOutForATShirtIntro");
      // Waits for the length of the intro clip before starting the looping music, so the two play
      // back to back.
      yield return E.WaitSkip(3.424f);
      SystemAudio.PlayMusic("HoldingOutForATShirt");
      yield return C.Will.Say("Ora chiederò alla nonna se può stirarmi la maglietta.");
    }

    // With neither piece done, both hint lines play in order.
    if (!Globals.Flagged("hamsterRunning"))
      yield return C.Will.Say("Il criceto dovrebbe correre per generare corrente.");

    if (!Globals.Flagged("leadInPlace"))
    {
      yield return C.Will.Say("Il fusibile è bruciato, mi serve un rimpiazzo di qualche genere.");
      // Resumes the background music paused by the hamster start scene. In that case the hamster
      // is running but the lead is missing.
      SystemAudio.UnPause("DownInTheDark");
    }
    yield return E.Break;
  }
  /// <summary>
  /// Shows the electricity on the open generator door and switches its shadow to the matching
  /// animation. GenDoorOpenElectricityDisable reverses both.
  /// </summary>
  void GenDoorOpenElectricityEnable()
  {
    Prop("GenDoorOpenElectricity").Enable();
    Prop("GenDoorOpenElectricity").Animation = "GenDoorOpenElectricity";
    Prop("ShadowGenDoor").Animation = "ShadowGenDoorOpenElectricity";
  }

  void GenDoorOpenElectricityDisable()
  {
    Prop("GenDoorOpenElectricity").Disable();
    Prop("ShadowGenDoor").Animation = "ShadowGenDoor";
  }

  /// <summary>
  /// Enables the lead prop in its electrified animation along with its shadow. Disable hides the
  /// lead and resets the shadow to the plain fuse shadow.
  /// </summary>
  void GenLeadElectricityEnable()
  {
    Prop("GenLead").Enable();
    Prop("GenLead").Animation = "GenLeadElectricity";
    Prop("ShadowGenFuse").Animation = "ShadowGenLeadElectricity";
  }

  void GenLeadElectricityDisable()
  {
    Prop("GenLead").Disable();
    Prop("ShadowGenFuse").Animation = "ShadowGenFuse";
  }

  /// <summary>
  /// The sound helpers play only when their prop is visible. The lead also needs the electrified
  /// animation, so a plain lead stays silent.
  /// </summary>
  void GenLeadElectricitySound()
  {
    if (Prop("GenLead").Visible && Prop("GenLead").Animation == "GenLeadElectricity")
      SystemAudio.Play("Electricity");
  }
  void GenDoorOpenElectricitySound()
  {
    if (Prop("GenDoorOpenElectricity").Visible)
      SystemAudio.Play("Electricity");
  }
  void GenDoorClosedElectricitySound()
  {
    if (Prop("GenDoorClosedElectricity").Visible)
      SystemAudio.Play("ElectricityMuffled");
  }
  void GenCableElectricitySound()
  {
    if (Prop("GenCableElectricity").Visible)
      SystemAudio.Play("Electricity");
  }
  /// <summary>
  /// The look lines read the sack labels, which give units per scoop for each feed type.
  /// </summary>
  IEnumerator OnLookAtHotspotAFeedSack(IHotspot hotspot)
  {
    yield return GetToFloor();
    yield return C.WalkToClicked();
    yield return C.FaceClicked();
    yield return C.Will.Say("\"Mangime anabolizzante.\"");
    yield return C.Will.Say("\"3 unità per dosatore.\"");
    yield return E.Break;
  }

  IEnumerator OnLookAtHotspotEFeedSack(IHotspot hotspot)
  {
    yield return GetToFloor();
    yield return C.WalkToClicked();
    yield return C.FaceClicked();
    yield return C.Will.Say("\"Mangime energizzante.\"");
    yield return C.Will.Say("\"24 unità per dosatore.\"");
    yield return E.Break;
  }

  IEnumerator OnLookAtHotspotLFeedSack(IHotspot hotspot)
  {
    yield return GetToFloor();
    yield return C.WalkToClicked();
    yield return C.FaceClicked();
    yield return C.Will.Say("\"Mangime lubrificante.\"");
    yield return C.Will.Say("\"10 unità per dosatore.\"");
    yield return E.Break;
  }

  /// <summary>
  /// The three sack handlers differ only in the feed letter they pass. That letter becomes the
  /// suffix of the full-cup item name.
  /// </summary>
  IEnumerator OnUseInvHotspotAFeedSack(IHotspot hotspot, IInventory item)
  {
    yield return PickFeedFromSack("A");
    yield return E.Break;
  }

  IEnumerator OnUseInvHotspotEFeedSack(IHotspot hotspot, IInventory item)
  {
    yield return PickFeedFromSack("E");
    yield return E.Break;
  }

  IEnumerator OnUseInvHotspotLFeedSack(IHotspot hotspot, IInventory item)
  {
    yield return PickFeedFromSack("L");
    yield return E.Break;
  }

  /// <summary>
  /// Fills an empty cup from a sack, or empties a same-type cup back into it. Filling requires a
  /// pot, held or placed, and stops once the pot is marked full.
  /// </summary>
  IEnumerator PickFeedFromSack(string feedType = null)
  {
    if (feedType == null)
    {
      yield return E.Break;
    }

    yield return GetToFloor();
    yield return C.WalkToClicked();
    yield return C.FaceClicked();

    // An empty cup is filled only when the mix is not done yet and a pot exists, so the feed has
    // somewhere to go.
    if (I.CupEmpty.Active)
    {
      if (Globals.Flagged("potFull"))
      {
        yield return C.Will.Say("Basta così, non vorrei rischiare un avvelenamento da radiazioni.");
      }
      else if (C.Player.HasInventory(I.Pot) || Prop("Pot").Visible)
      {
        yield return C.Player.PlayAnimation("Use");
        I.CupEmpty.Remove(1);
        // Builds the item name from the letter. For example "E" gives "CupFullFeedE", which
        // OnUseInvPropPot later reads back by its last character.
        E.GetInventory("CupFullFeed" + feedType).Add(1);
      }
      else
      {
        yield return C.Will.Say("Forse è meglio che prima trovi un recipiente dove comporre la miscela.");
      }
    }
    else if (I.Active.ScriptName == $"CupFullFeed{feedType}")
    {
      if (E.FirstOccurrence("FeedDrop"))
      {
        yield return C.Will.Say("Ripensandoci...");
      }
      yield return C.Player.PlayAnimation("Use");
      I.Active.Remove(1);
      I.CupEmpty.Add(1);
    }
    else if (I.Active.ScriptName.StartsWith("CupFull"))
    {
      yield return C.Will.Say("La tazza è già piena.");
    }
    else if (I.Spoon.Active || I.Tongs.Active)
    {
      yield return C.Will.Say("Mi servirebbe un sistema di dosaggio più affidabile.");
    }
    else
    {
      yield return E.Fallback();
    }
    yield return E.Break;
  }

  /// <summary>
  /// Pot interactions in two phases, split by the "potFull" flag. Before it is set, single-feed
  /// cups are poured and counted and the spoon tests the recipe. After it, empty cups are filled
  /// with the mixed feed.
  /// </summary>
  IEnumerator OnUseInvPropPot(IProp prop, IInventory item)
  {

    // if potFull has not been flagged
    if (Globals.Flagged("potFull") == false)
    {
      // pour a cup of feed into the pot
      if (I.CupFullFeed.Active == false && I.Active.ScriptName.StartsWith("CupFullFeed"))
      {
        yield return GetToFloor();
        yield return C.WalkToClicked();
        yield return C.FaceClicked();
        yield return C.Player.PlayAnimation("Use");
        // Takes the last character of the item name as the key. For example "CupFullFeedA" adds
        // one to potFeedCount["A"].
        potFeedCount[I.Active.ScriptName.Substring(I.Active.ScriptName.Length-1)] += 1;
        I.Active.Remove(1);
        I.CupEmpty.Add(1);
      }

      if (I.CupEmpty.Active)
      {
        yield return C.FaceClicked();
        if (potFeedCount["A"] == 0 && potFeedCount["E"] == 0 && potFeedCount["L"] == 0)
        {
          yield return C.Will.Say("Non c'è niente che mi interessi prendere nella pentola.");
        }
        else
        {
          yield return C.Will.Say("Prima bisogna mescolare la miscela.");
        }
      }
    }
    else if (I.CupFullFeedA.Active || I.CupFullFeedE.Active || I.CupFullFeedL.Active)
    {
      yield return C.FaceClicked();
      yield return C.Will.Say("Ho già mescolato il mangime nelle proporzioni corrette.");
      yield return C.Will.Say("O almeno così spero!");
    }

    // This check runs after the first block. RecipeReady can only set the flag in the spoon branch
    // below, so a mix completed now is used on a later click.
    if (Globals.Flagged("potFull") == true)
    {
      if (I.CupEmpty.Active)
      {
        yield return GetToFloor();
        yield return C.WalkToClicked();
        yield return C.FaceClicked();
        yield return C.Player.PlayAnimation("Use");
        I.CupEmpty.Remove(1);
        // Fills an empty cup with the mixed feed. The pot is not drained, so cups can be refilled
        // repeatedly.
        I.CupFullFeed.Add(1);
      }
      else if (I.CupFullFeed.Active)
      {
        yield return GetToFloor();
        yield return C.WalkToClicked();
        yield return C.FaceClicked();
        yield return C.Player.PlayAnimation("Use");
        I.CupFullFeed.Remove(1);
        I.CupEmpty.Add(1);
      }
      else if (I.CupFullLiquor.Active)
      {
        yield return C.FaceClicked();
        yield return C.Will.Say("Prima devo capire come fare buon uso di questo oleoso composto.");
      }
      else if (I.Spoon.Active)
      {
        yield return C.FaceClicked();
        yield return C.Will.Say("L'ho mescolato a sufficienza.");
      }
    }
    else if (I.Spoon.Active)
    {
      if (potFeedCount["A"] == 0 && potFeedCount["E"] == 0 && potFeedCount["L"] == 0)
      {
        yield return C.FaceClicked();
        yield return C.Will.Say("Non c'è nulla da mescolare nella pentola.");
      }
      else if (RecipeReady())
      {
        yield return GetToFloor();
        yield return C.WalkToClicked();
        yield return C.FaceClicked();
        yield return C.Player.PlayAnimation("MixFeed");
        yield return E.WaitSkip(0.5f);
        yield return Prop("Pot").PlayAnimation("PotSparkles");
        yield return C.Will.Say("Pare che abbia funzionato.");
      }
      else
      {
        yield return GetToFloor();
        yield return C.WalkToClicked();
        yield return C.FaceClicked();
        // The failure sequence runs as a cutscene. It ends with all counts at zero, so the pot is
        // empty again and can be carried.
        E.StartCutscene();
        yield return C.Player.PlayAnimation("MixFeed");
        m_toxicClouds++;
        yield return E.WaitSkip(0.5f);
        yield return Prop("Pot").PlayAnimation("PotToxicCloud");
        yield return C.Will.Say("Yikes! Inquietante!");
        yield return E.WaitSkip(0.5f);
        yield return C.Will.Say("Non penso che abbia funzionato.");
        yield return C.Will.Say("Il contenuto è evaporato completamente...");

        potFeedCount["A"] = potFeedCount["L"] = potFeedCount["E"] = 0;

        // The failed-mix stat is taken from the occurrence counter after it is incremented, so the
        // first failure reports 1.
        E.Occurrence("CounterFeedsFailed");
        Globals.SetStat("S_TOXIC", E.GetOccurrenceCount("CounterFeedsFailed"), true);
        Globals.SetStatDependentAchievement("S_TOXIC", E.GetOccurrenceCount("CounterFeedsFailed"));
        Globals.SetAchievementHighlander();
      }
    }

    yield return E.Break;
  }

  /// <summary>
  /// Describes the pot: full, empty, or one line per feed type with a non-zero count, using the
  /// plural unit when the count is above one.
  /// </summary>
  IEnumerator OnLookAtPropPot(IProp prop)
  {
    yield return GetToFloor();
    yield return C.WalkToClicked();
    yield return C.FaceClicked();
    if (Globals.Flagged("potFull"))
    {
      yield return C.Will.Say("È piena di mangime per criceti.");
    }
    else if((potFeedCount["A"]+potFeedCount["E"]+potFeedCount["L"])>0)
    {
      string measureUnit = "";
      string feedName = "";
      yield return C.Will.Say("Ho messo alcuni componenti del mangime nella pentola:");
      foreach (string key in potFeedCount.Keys)
      {
        if(potFeedCount[key] > 0)
        {
          // The localized unit and feed-name strings are looked up by the numeric IDs passed with
          // them. For example A=2 gives the plural unit and the anabolic feed name.
          measureUnit = potFeedCount[key] > 1 ? SystemText.Localize("tazze di", 59) : SystemText.Localize("tazza di", 60);
          switch(key)
          {
            case "A":
              feedName = SystemText.Localize("mangime anabolizzante", 61);
              break;
            case "E":
              feedName = SystemText.Localize("mangime energizzante", 62);
              break;
            case "L":
              feedName = SystemText.Localize("mangime lubrificante", 63);
              break;
          }
          yield return C.Will.Say($"{potFeedCount[key]} {measureUnit} {feedName}.");
        }
      }
    }
    else
    {
      yield return C.Will.Say("È vuota.");
    }
    yield return E.Break;
  }

  /// <summary>
  /// Items on the hamster drive its state through global flags: "hamsterPlacedInactive" or
  /// "hamsterSick", then "hamsterHungry", then "hamsterRunning". Only the mixed feed given while
  /// hungry starts the generator.
  /// </summary>
  IEnumerator OnUseInvPropGenHamster(IProp prop, IInventory item)
  {
    if (I.CupFullFeed.Active)
    {
      yield return GetToFloor();
      yield return C.WalkToClicked();
      yield return C.FaceClicked();
      // The hungry state is only reached through the energy bar branch below, so a first feeding
      // always fails and sets "hamsterSick".
      if (Globals.Flagged("hamsterHungry"))
      {
        C.Player.PlayAnimationBG("UseLo", false);
        yield return C.Player.WaitForAnimTrigger("Action");
        C.Player.PauseAnimation();
        SystemAudio.Play("HamsterCrunch");
        yield return E.WaitSkip(1f);
        C.Player.ResumeAnimation();
        // The mixed-feed cup is spent and an empty cup returned, before the flags switch the
        // hamster to running.
        I.CupEmpty.Add(1);
        I.CupFullFeed.Remove(1);
        yield return E.WaitSkip(0.5f);
        Globals.Unflag("hamsterPlacedInactive");
        Globals.Unflag("hamsterHungry");
        Globals.Flag("hamsterRunning");
        // Each start animation plays to its end before the prop switches to its looping animation,
        // so the start-up frames are never skipped.
        yield return Prop("GenHamster").PlayAnimation("GenHamsterStartRunning");
        Prop("GenHamster").Animation = "GenHamsterRunning";
        yield return Prop("Flywheel").PlayAnimation("FlywheelStartSpinning");
        Prop("Flywheel").Animation = "FlywheelSpinning";
        Prop("GenHamster").Description = "&442 criceto in funzione";
        // Pauses rather than stops the background music so CheckCircuit or the fedora scene can
        // resume it later.
        SystemAudio.Pause("DownInTheDark");
        SystemAudio.Play("BTTFTheme");
        yield return E.WaitSkip(5);
        yield return C.Will.Say("Ehi, è partito!");
        yield return E.WaitSkip(0.5f);
        GenDoorOpenElectricityEnable();
        // Powers the open-door effect, then checks whether the lead is already in place to finish
        // the circuit.
        yield return CheckCircuit();
      }
      else if (Globals.Flagged("hamsterRunning"))
      {
        yield return C.Will.Say("Fossi matto! Potrebbe superare le 88 miglia all'ora.");
      }
      else
      {
        C.Player.PlayAnimationBG("UseLo", false);
        yield return C.Player.WaitForAnimTrigger("Action");
        C.Player.PauseAnimation();
        yield return E.WaitSkip(1f);
        C.Player.ResumeAnimation();
        yield return C.Will.Say("Non lo mangia.");
        yield return C.Will.Say("Penso che non abbia tanta fame e il mangime non è certamente appetitoso.");
        Globals.Flag("hamsterSick");
      }
    }
    else if (I.EnergyBar.Active)
    {
      yield return GetToFloor();
      yield return C.WalkToClicked();
      yield return C.FaceClicked();
      // The energy bar only works on a sick hamster, that is, after the mixed feed was refused
      // once, and moves it to hungry.
      if (Globals.Flagged("hamsterSick"))
      {
        yield return C.Will.Say("Magari un morso di questa gli stuzzicherà l'appetito?");
        C.Player.PlayAnimationBG("UseLo", false);
        yield return C.Player.WaitForAnimTrigger("Action");
        C.Player.PauseAnimation();
        SystemAudio.Play("HamsterCrunch");
        yield return E.WaitSkip(1f);
        C.Player.ResumeAnimation();
        I.EnergyBar.Remove(1);
        Globals.Unflag("hamsterSick");
        Globals.Flag("hamsterHungry");
        Prop("GenHamster").Description = "&64 criceto affamato";
        yield return E.WaitSkip(0.5f);
        yield return C.Will.Say("Altro che morso, se l'è pappata tutta!");
        yield return E.WaitSkip(0.25f);
        yield return C.Will.Say("Sembra affamato adesso.");
      }
      else
      {
        yield return C.Will.Say("Mmmh... non saprei, questa roba è ghiotta ma mette una fame pazzesca.");
        yield return C.Will.Say("Credo che per farlo correre serva dargli il suo mangime.");
      }
    }
    else if (I.Cheese.Active || I.Bread.Active || I.Salami.Active || I.Beans.Active || I.CupFullLiquor.Active || I.CupFullFeedA.Active || I.CupFullFeedE.Active || I.CupFullFeedL.Active || I.Mothballs.Active || I.Flies.Active)
    {
      yield return GetToFloor();
      yield return C.WalkToClicked();
      yield return C.FaceClicked();
      yield return C.Will.Say("Mmh... Pare non gradire.");
    }
    yield return E.Break;
  }

  /// <summary>
  /// The pot can only be picked up while its counts are all zero. A successful mix does not reset
  /// them, so a mixed pot stays in place.
  /// </summary>
  IEnumerator OnInteractPropPot(IProp prop)
  {
    if (E.VerbIsPickUp)
    {
      if (potFeedCount["A"] + potFeedCount["E"] + potFeedCount["L"] > 0)
      {
        yield return C.Will.Say("Non voglio portarmi appresso questo potenziale disastro ambientale!");
      }
      else
      {
        yield return GetToFloor();
        yield return C.Player.Grab(prop, "Use");
      }
    }
    yield return E.Break;
  }

  /// <summary>
  /// Rat handling is shared through Globals; this room only makes sure the player is on the floor
  /// first.
  /// </summary>
  IEnumerator OnInteractPropRat(IProp prop)
  {
    yield return GetToFloor();
    yield return Globals.InteractWithRat();
    yield return E.Break;
  }

  IEnumerator OnUseInvPropRat(IProp prop, IInventory item)
  {
    yield return GetToFloor();
    yield return Globals.InvOnRat();
    yield return E.Break;
  }

  
  IEnumerator OnInteractPropHockeyStick(IProp prop)
  {
    if (E.VerbIsPickUp)
    {
      yield return GetToFloor();
      yield return C.Player.Grab(Prop("HockeyStick"), "Use");
    }
    yield return E.Break;
  }

  IEnumerator OnInteractPropHammer(IProp prop)
  {
    if (E.VerbIsPickUp)
    {
      yield return GetToFloor();
      yield return C.Player.Grab(Prop("Hammer"), "Use");
    }
    yield return E.Break;
  }

  IEnumerator OnInteractPropFile(IProp prop)
  {
    if (E.VerbIsPickUp)
    {
      yield return GetToFloor();
      yield return C.Player.Grab(prop, "Use");
    }
    yield return E.Break;
  }

  IEnumerator OnInteractPropPipe(IProp prop)
  {
    if (E.VerbIsPickUp)
    {
      yield return GetToFloor();
      yield return C.Player.Grab(prop, "Use");
    }
    yield return E.Break;
  }

  IEnumerator OnInteractPropRubberBand(IProp prop)
  {
        if (E.VerbIsPickUp)
    {
      yield return GetToFloor();
      yield return C.Player.Grab(Prop("RubberBand"), "Use");
      yield return C.Will.Say("Un elastico decisamente potente!");
    }
    yield return E.Break;
  }

  /// <summary>
  /// The look line depends on state. Once the pants are mounted they take priority, then a longer
  /// first-look story, then a short repeat line.
  /// </summary>
  IEnumerator OnLookAtPropSwift(IProp prop)
  {
    yield return C.FaceClicked();
    
    if (Prop("Pants").Visible)
    {
       yield return C.Will.Say("L'arcolaio è stato caricato con le mie mutande scucite.");
    }else if (Prop("Swift").FirstLook)
    {
      yield return C.FaceClicked();
      yield return C.Will.Say("Ecco dov'era finito!");
      yield return C.WalkToClicked();
      yield return C.FaceClicked();
      yield return C.Will.Say("Questo pregiato arcolaio una volta era su in salotto.");
      yield return C.Will.Say("Ricordo che quando ero piccolo la nonna mi raccontava le favole davanti al camino mentre filava la lana.");
      yield return C.Will.Say("Poi un giorno ho allungato le mani e mi sono punto con il fuso...");
      yield return C.Player.FourthWallDown();
      yield return C.Will.Say("Dicono che da allora non sono più tanto sveglio!");
      yield return C.Player.FourthWallUp();
      yield return C.Will.Say("Evidentemente dopo quell'episodio il nonno lo ha portato qui in cantina.");
    }
    else
    {
      yield return C.FaceClicked();
      yield return C.Will.Say("La nonna usava questo arcolaio per filare.");
      yield return C.Will.Say("Ricordo le matasse di lana arrotolate sulla ruota.");
    }
    yield return E.Break;
  }

  /// <summary>
  /// Mounting the pants on the swift places the Pants item as the "Pants" prop, which
  /// OnInteractPropSwift checks.
  /// </summary>
  IEnumerator OnUseInvPropSwift(IProp prop, IInventory item)
  {
      if (I.Pants.Active)
      {
        yield return GetToFloor();
        yield return C.WalkToClicked();
        yield return C.FaceClicked();
        yield return C.Player.Place("Pants", "Use");
      }
      yield return E.Break;
  }

  /// <summary>
  /// Spinning the swift with the pants mounted destroys them and reveals the rubber band prop.
  /// Without the pants only a line is said.
  /// </summary>
  IEnumerator OnInteractPropSwift(IProp prop)
    {
      if (E.VerbIsUse || E.VerbIsPull || E.VerbIsPush)
      {
        if (Prop("Pants").Visible)
        {
          yield return GetToFloor();
          yield return C.WalkToClicked();
          yield return C.FaceClicked();
          yield return C.Will.Say("Scucite per scucite...");
          yield return C.Player.PlayAnimation("Use");
          Prop("Pants").Disable();
          yield return Prop("Swift").PlayAnimation("SwiftSpinning");
          Prop("RubberBand").Enable();
          yield return C.Will.Say("Ha disintegrato le mutande.");
          yield return C.Will.Say("Ne è rimasto solo l'elastico.");
        } 
        else 
        {
          yield return C.Will.Say("Non c'è niente da dipanare.");
        }
      }
      yield return E.Break;
  }

  /// <summary>
  /// Items on the barbecue: the pot is placed there, one paper sheet is loaded once, and the lit
  /// candle starts BurnPaper.
  /// </summary>
  IEnumerator OnUseInvHotspotBarbecue(IHotspot hotspot, IInventory item)
  {
    if (I.Pot.Active)
    {
      yield return GetToFloor();
      yield return C.WalkToClicked();
      yield return C.FaceClicked();
      yield return C.Player.Place(I.Pot, "Use");
    }
    else if (I.Wood.Active)
    {
      yield return C.Will.Say("La legna è troppo ingombrante per poterla mettere nel barbecue.");
    }
    else if (I.PaperSheet.Active)
    {
      // At most one sheet is in the barbecue at a time, because BurnPaper clears this flag when
      // the sheet burns out.
      if (Globals.Flagged("paperInBarbecue"))
      {
        yield return C.Will.Say("C'è già della carta nel barbecue.");
      }
      else
      {
        yield return GetToFloor();
        yield return C.WalkToClicked();
        yield return C.FaceClicked();
        yield return C.Player.PlayAnimation("Use");
        I.PaperSheet.Remove(1);
        Globals.Flag("paperInBarbecue");
      }
    }
    else if (I.Notebook.Active)
    {
      yield return C.Will.Say("Non serve che lo usi tutto.");
    }
    else if (I.CandleLit.Active)
    {
      yield return BurnPaper();
    }
    yield return E.Break;
  }

  IEnumerator OnLookAtPropGenFuse(IProp prop)
  {
    yield return C.Will.Say("È il fusibile del generatore.");
    yield return C.Will.Say("Accidenti, è questo il pezzo che si è rotto! Devo trovare il modo di sostituirlo.");
    Globals.Flag("knowsFuseIsBroken");
    yield return E.Break;
  }

  IEnumerator OnLookAtPropRat(IProp prop)
  {
    yield return Globals.LookAtRat();
    yield return E.Break;
  }

  /// <summary>
  /// Tries to light the barbecue paper with the magnifier or the lit candle. It needs paper loaded
  /// and the pot out of the way. The paper is always used up and the fire goes out, with an
  /// achievement on the first time.
  /// </summary>
  IEnumerator BurnPaper()
  {
    if (I.Magnifier.Active || I.CandleLit.Active)
    {
      if (!Globals.Flagged("paperInBarbecue"))
      {
        yield return C.Will.Say("Forse dovrei avere qualcosa da bruciare prima.");
      }
      else if (Prop("Pot").Visible)
      {
        yield return C.WalkToClicked();
        yield return C.Player.FaceRight(false);
        yield return C.Will.Say("Con la pentola di mezzo non ci riesco!");
      }
      else
      {
        yield return C.WalkToClicked();
        yield return C.Player.FaceRight(false);
        // the unique animation for the magnifying lens makes the player have it on their hand equipped for just this scene
        if (I.Magnifier.Active)
          C.Player.PlayAnimationBG("LightPaperBbq", false);
        else
          C.Player.PlayAnimationBG("Use", false);
        yield return C.Player.WaitForAnimTrigger("Smoke");
        Prop("Smoke").Enable();
        yield return Prop("Smoke").PlayAnimation("Smoke");
        Prop("Smoke").Disable();
        Globals.Unflag("paperInBarbecue");
        yield return C.Will.Say("Accidenti! Si è spento!");
        yield return C.Will.Say("Questa carta brucia troppo in fretta.");
        // The occurrence counter is checked before it is incremented, so the achievement and its
        // helper run only on the first burn.
        if (E.GetOccurrenceCount("CounterRHPaper") <= 0)
        {
          E.Occurrence("CounterRHPaper");
          Globals.SetAchievement("A_RH_PAPER", true);
          Globals.SetAchievementFishmaster();
        }
      }
    }
    else
    {
      yield return E.Fallback();
    }
    yield return E.Break;
  }
  
  /// <summary>
  /// The window handler reuses BurnPaper, so the magnifier or candle gets the same checks here as
  /// at the barbecue.
  /// </summary>
  IEnumerator OnUseInvHotspotWindow(IHotspot hotspot, IInventory item)
  {   
      yield return BurnPaper();
      yield return E.Break;
  }
  
  IEnumerator OnLookAtHotspotBarbecue(IHotspot hotspot)
  {
    yield return C.FaceClicked();
    if (Globals.Flagged("paperInBarbecue"))
    {
      yield return C.Will.Say("C'è un foglio di carta nel barbecue.");
    }
    else
    {
      yield return C.Will.Say("Marca \"Santo Grill\", la migliore.");
    }
    yield return E.Break;
  }
  IEnumerator OnLookAtPropAnvil(IProp prop)
  {
    yield return C.FaceClicked();
    yield return C.Will.Say("Massiccio...");
    yield return E.Break;
  }

  IEnumerator OnLookAtPropGenerator(IProp prop)
  {
    yield return C.FaceClicked();
    yield return C.Will.Say("Modello \"ElectroRodent 2000.\"");
    yield return C.Will.Say("Eroga 1.21 GW di potenza.");
    yield return E.Break;
  }

  IEnumerator OnLookAtPropGenHamster(IProp prop)
  {
    yield return C.FaceClicked();
    if (Globals.Flagged("hamsterHungry"))
    { 
      yield return C.Will.Say("Sbava dalla fame.");
    }
    else if (Globals.Flagged("hamsterRunning"))
    { 
      yield return C.Will.Say("Va a tutta birra!");
    }
    else
    {
      yield return C.Will.Say("Langue, poltrisce, vegeta...");
      yield return C.Player.FourthWallDown();
      yield return C.Will.Say("Mi ci rivedo!");
      yield return C.Player.FourthWallUp();
      yield return C.Will.Say("Credo che la brutta avventura dentro la vecchia Betsy gli abbia tolto l'appetito...");
    }
    yield return E.Break;
  }

  IEnumerator OnLookAtPropLadder(IProp prop)
  {
    yield return C.FaceClicked();
    yield return C.Will.Say("Una scala a pioli.");
    yield return E.Break;
  }

  IEnumerator OnLookAtPropRope(IProp prop)
  {
    yield return C.FaceClicked();
    yield return C.Will.Say("Una grossa corda.");
    yield return E.Break;
  }

  IEnumerator OnLookAtPropRopeDanglingBoard(IProp prop)
  {
    yield return C.FaceClicked();
    yield return C.Will.Say("La corda è saldamente assicurata al paletto della balaustra.");
    yield return E.Break;
  }

  IEnumerator OnLookAtPropRopeDanglingAnvil(IProp prop)
  {
    yield return C.FaceClicked();
    yield return C.Will.Say("La corda è saldamente assicurata all'incudine che ho sopra la testa.");
    yield return E.Break;
  }

  IEnumerator OnLookAtPropTongs(IProp prop)
  {
    yield return C.FaceClicked();
    yield return C.Will.Say("Molle da barbecue, ideali per evitare di scottarsi le dita.");
    yield return E.Break;
  }

  IEnumerator OnLookAtHotspotWindow(IHotspot hotspot)
  {
    yield return C.FaceClicked();
    yield return C.Will.Say("Il panorama non è granché.");
    yield return E.Break;
  }

  IEnumerator OnLookAtHotspotStrangeLiquids(IHotspot hotspot)
  {
    yield return C.FaceClicked();
    yield return C.Will.Say("Intrugli non meglio identificati.");
    yield return E.Break;
  }

  IEnumerator OnLookAtPropBoardUnsafe(IProp prop)
  {
    yield return C.FaceClicked();
    yield return C.Will.Say("Le assi del parapetto sono solidissime.");
    yield return E.Break;
  }

  IEnumerator OnLookAtPropBoardBroken(IProp prop)
  {
    yield return C.FaceClicked();
    yield return C.Will.Say("Le assi non erano poi così solide...");
    yield return E.Break;
  }

  IEnumerator OnLookAtPropAnvilFloor(IProp prop)
  {
    yield return C.FaceClicked();
    yield return C.Will.Say("Adesso che è a terra mi sento più tranquillo.");
    yield return E.Break;
  }

  IEnumerator OnLookAtPropHockeyStick(IProp prop)
  {
    yield return C.FaceClicked();
    yield return C.Will.Say("La mazza con cui il nonno ha vinto la finale di coppa interdimensionale "
                            + "di hockey su sci contro i troll.");
    yield return C.Will.Say("Ci sono ancora dei pezzi di denti conficcati...");
    yield return E.Break;
  }

  IEnumerator OnInteractPropHandbook(IProp prop)
  {
    if (E.VerbIsPickUp)
    {
      yield return GetToFloor();
      yield return C.Player.Grab(Prop("Handbook"), I.Manual, "UseLo");
    }
    yield return E.Break;
  }

  IEnumerator OnLookAtPropHandbook(IProp prop)
  {
    yield return C.FaceClicked();
    yield return C.Will.Say("Sembra una sorta di libricino impolverato.");
    yield return E.Break;
  }

  /// <summary>
  /// Before the old fuse is removed, the holder is described as holding the broken fuse;
  /// afterwards, the need for a conductor is given.
  /// </summary>
  IEnumerator OnLookAtHotspotFuseHolder(IHotspot hotspot)
  {
    if (C.Player.HasInventory(I.Fuse))
    {
      yield return C.FaceClicked();
      yield return C.Will.Say("Devo trovare qualcosa che conduca corrente con cui chiudere il circuito.");
    }
    else
    {
      yield return GetToFloor();
      yield return C.WalkToClicked();
      yield return C.FaceClicked();
      yield return C.Will.Say("Ecco il fusibile rotto! Devo sostituirlo in qualche modo.");
    }
    yield return E.Break;
  }

  /// <summary>
  /// Puts a replacement into the fuse holder. Nothing is accepted until the old fuse is out, which
  /// is checked by the player holding I.Fuse.
  /// </summary>
  IEnumerator OnUseInvHotspotFuseHolder(IHotspot hotspot, IInventory item)
  {
    
    if (!C.Player.HasInventory(I.Fuse))
    {
        yield return GetToFloor();
        yield return C.WalkToClicked();
        yield return C.FaceClicked();
        yield return C.Will.Say("Non posso mettere niente nel portafusibili finché è ancora occupato.");
        yield return E.Break;
        // Ends the coroutine here so the item checks below never run while the holder is occupied.
        yield break;
    }

    if (I.Nail.Active)
    {
      yield return GetToFloor();
      yield return C.WalkToClicked();
      yield return C.FaceClicked();
      yield return C.Will.Say("Questo chiodo è troppo lungo per il portafusibili.");
    }
    else if (I.NailShort.Active)
    {
      yield return GetToFloor();
      yield return C.WalkToClicked();
      yield return C.FaceClicked();
      yield return C.Will.Say("Ops! Ora il chiodo è troppo corto...");
      // The counter gates this achievement to the first short-nail attempt.
      if (E.GetOccurrenceCount("CounterRHNail") <= 0)
      {
        E.Occurrence("CounterRHNail");
        Globals.SetAchievement("A_RH_NAIL", true);
        Globals.SetAchievementFishmaster();
      }
    }
    else if (I.Lead.Active)
    {
      yield return GetToFloor();
      yield return C.WalkToClicked();
      yield return C.FaceClicked();
      yield return C.Player.Place(I.Lead, Prop("GenLead"), "Use", "ClickSmall");
      // Sets "leadInPlace" after placing the lead, then checks whether the running hamster
      // completes the circuit.
      Globals.Flag("leadInPlace");
      yield return CheckCircuit();
    }

    yield return E.Break;
  }

  IEnumerator OnLookAtPropGenLead(IProp prop)
  {
    yield return C.FaceClicked();
    yield return C.Will.Say("La mina sostituisce egregiamente il fusibile.");
    yield return E.Break;
  }

  IEnumerator OnLookAtHotspotUpstairs(IHotspot hotspot)
  {
    yield return C.FaceClicked();
    yield return C.Will.Say("Me ne vorrei proprio tornare nella mia accogliente cameretta...");
    yield return E.Break;
  }

  /// <summary>
  /// Touching the torch from the anvil burns the fingers. It uses the same occurrence and cFingers
  /// counter as lighting the candle, so both count toward the S_FINGERS stat.
  /// </summary>
  IEnumerator OnInteractPropTorch(IProp prop)
  {
    if (E.VerbIsPickUp && R.Basement.ActiveWalkableArea == 2)
    {
      E.Occurrence("CounterTorchTouched");
      Globals.SetStat("S_FINGERS", ++Globals.cFingers, true);
      Globals.SetStatDependentAchievement("S_FINGERS", Globals.cFingers);
      Globals.SetAchievementHighlander();
      yield return C.FaceClicked();
      yield return C.Player.PlayAnimation("UseHi");
      yield return C.Will.Say("Ahio! Scotta!");
    }
    yield return E.Break;
  }

  IEnumerator OnInteractHotspotAFeedSack(IHotspot hotspot)
  {
    if (E.VerbIsPickUp)
    {
      yield return C.FaceClicked();
      yield return C.Will.Say("È pericoloso maneggiare quella roba a mani nude.");
    }
    yield return E.Break;
  }

  IEnumerator OnLookAtHotspotFedora(IHotspot hotspot)
  {
    yield return C.FaceClicked();
    yield return C.Will.Say("Non so perché, ma quel cappello mi sembra familiare...");
    yield return E.Break;
  }

  /// <summary>
  /// The fedora scene pauses the background music for its own theme and resumes it at the end. The
  /// relic is granted only once, guarded by an occurrence counter.
  /// </summary>
  IEnumerator OnInteractHotspotFedora(IHotspot hotspot)
  {
    if (E.VerbIsPickUp || E.VerbIsUse)
    {
      yield return GetToFloor();
      yield return C.WalkToClicked();
      yield return C.FaceClicked();
      C.Player.PlayAnimationBG("Use", false);
      yield return C.Player.WaitForAnimTrigger("Action");
      C.Player.StopAnimation();
      SystemAudio.Pause("DownInTheDark");
      SystemAudio.Play("IndyTheme");
      yield return E.WaitSkip(2);
      yield return C.Player.FaceAway(false);
      yield return E.WaitSkip(0.5f);
      yield return E.WaitSkip(0.5f);
      yield return C.FaceClicked();
      yield return E.WaitSkip(0.5f);
      yield return C.Player.FaceDown(false);
      yield return C.Will.Say("Che diavolo è stato?");
      if (E.GetOccurrenceCount("CounterQuoteFedora") <= 0)
      {
        E.Occurrence("CounterQuoteFedora");
        // Adds relic 1 and saves the relic data before reporting the count. Progress is shown out
        // of three, with the beard and rubber chicken handlers adding relics 2 and 3.
        Globals.LGD.Relics.Add(1);
        Globals.LGD.Write();
        Globals.SetStat("S_RELICS", Globals.LGD.Relics.Count, true);
        Globals.SetStatDependentAchievement("S_RELICS", Globals.LGD.Relics.Count);
        Globals.DisplayAchievementProgress("S_RELICS", (uint)Globals.LGD.Relics.Count, 3);
      }
      SystemAudio.UnPause("DownInTheDark");
    }
    yield return E.Break;
  }

  IEnumerator OnInteractHotspotEFeedSack(IHotspot hotspot)
  {
    if (E.VerbIsPickUp)
    {
      yield return C.FaceClicked();
      yield return C.Will.Say("È pericoloso maneggiare quella roba a mani nude.");
    }
    yield return E.Break;
  }

  IEnumerator OnInteractHotspotLFeedSack(IHotspot hotspot)
  {
    if (E.VerbIsPickUp)
    {
      yield return C.FaceClicked();
      yield return C.Will.Say("È pericoloso maneggiare quella roba a mani nude.");
    }
    yield return E.Break;
  }

  IEnumerator OnInteractPropPants(IProp prop)
  {
    if (E.VerbIsPickUp)
    {
      yield return GetToFloor();
      yield return C.Player.Grab(prop, "Use");
    }
    yield return E.Break;
  }

  IEnumerator OnLookAtPropPants(IProp prop)
  {
    yield return C.FaceClicked();
    yield return C.Will.Say("Le mutande sono innestate sull'arcolaio.");
    yield return E.Break;
  }

  IEnumerator OnLookAtPropRubberBand(IProp prop)
  {
    yield return C.FaceClicked();
    yield return C.Will.Say("Le mutande sono state completamente dipanate, ne è rimasto solo l'elastico.");
    yield return E.Break;
  }
  IEnumerator OnLookAtHotspotBeard(IHotspot hotspot)
  {
    yield return C.FaceClicked();
    yield return C.Will.Say("Barba finta...");
    yield return C.Player.FaceDown(false);
    yield return C.Will.Say("La terrò presente, dovessi farmi passare per un nano.");
    // Unlike the fedora, the beard and chicken relics are guarded by the hotspot's FirstLook, so
    // the grant runs only on the first look.
    if (Hotspot("Beard").FirstLook)
    {
      E.Occurrence("CounterQuoteBeard");
      Globals.LGD.Relics.Add(2);
      Globals.LGD.Write();
      Globals.SetStat("S_RELICS", Globals.LGD.Relics.Count, true);
      Globals.SetStatDependentAchievement("S_RELICS", Globals.LGD.Relics.Count);
      Globals.DisplayAchievementProgress("S_RELICS", (uint)Globals.LGD.Relics.Count, 3);
    }
    yield return E.Break;
  }
  IEnumerator OnLookAtHotspotRubberChicken(IHotspot hotspot)
  {
    yield return C.FaceClicked();
    yield return C.Will.Say("Non riesco a capire il nesso tra volatili e carrucole");
    yield return C.Will.Say("ma devo dire che ha un suo fascino misterioso...");
    if (Hotspot("RubberChicken").FirstLook)
    {
      E.Occurrence("CounterQuoteChicken");
      Globals.LGD.Relics.Add(3);
      Globals.LGD.Write();
      Globals.SetStat("S_RELICS", Globals.LGD.Relics.Count, true);
      Globals.SetStatDependentAchievement("S_RELICS", Globals.LGD.Relics.Count);
      Globals.DisplayAchievementProgress("S_RELICS", (uint)Globals.LGD.Relics.Count, 3);
    }
    yield return E.Break;
  }
  /// <summary>
  /// Placing the hamster on the flywheel starts the hamster chain with "hamsterPlacedInactive",
  /// which also makes the generator door show it.
  /// </summary>
  IEnumerator OnUseInvPropFlywheel(IProp prop, IInventory item)
  {
    if (I.Hamster.Active)
    {
      yield return GetToFloor();
      yield return C.WalkToClicked();
      yield return C.FaceClicked();
      yield return C.Player.Place(I.Hamster, Prop("GenHamster"), "UseLo");
      Globals.Flag("hamsterPlacedInactive");
    }
    yield return E.Break;
  }

  IEnumerator OnInteractPropGenLead(IProp prop)
  {
    if (E.VerbIsPickUp)
    {
      yield return C.Will.Say("Mi sembra che vada benissimo, lasciamola lì e proviamo!");
    }
    yield return E.Break;
  }

  /// <summary>
  /// Starts the looping room sounds after the fade. The dark music plays only until the generator
  /// works, and the running-hamster loop plays only while it runs.
  /// </summary>
  IEnumerator OnEnterRoomAfterFade()
  {
    if (!Globals.Flagged("GeneratorWorking"))
      SystemAudio.PlayMusic("DownInTheDark");
    SystemAudio.Play("TorchFire");
    if (Globals.Flagged("hamsterRunning"))
      SystemAudio.Play("HamsterRun");
    yield return E.Break;
  }

  /// <summary>
  /// Stops the two looping sounds started on entry so they do not carry over into the next room.
  /// </summary>
  IEnumerator OnExitRoom(IRoom oldRoom, IRoom newRoom)
  {
    SystemAudio.Stop("HamsterRun");
    SystemAudio.Stop("TorchFire");
    yield return E.Break;
  }
}
