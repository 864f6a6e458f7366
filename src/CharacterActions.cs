using System.Collections;
using System.Collections.Generic;
using PowerTools;
using PowerTools.Quest;
using UnityEngine;

/// <summary>
/// The character actions that the scripts yield on ICharacter. Each one runs as a coroutine, so
/// the caller waits for it to finish.
/// </summary>
public static class CharacterActions
{
	// The facing each character had before FourthWallDown, restored by FourthWallUp.
	private static Dictionary<ICharacter, eFace> m_facingBeforeFourthWall = new Dictionary<ICharacter, eFace>();

	private static PowerQuest E { get { return PowerQuest.Get; } }

	/// Picks up the clicked prop: the item has the prop's name.
	public static Coroutine Grab(this ICharacter character, string anim)
	{
		return character.Grab(anim, null);
	}

	/// Picks up the clicked prop with a sound: the item has the prop's name.
	public static Coroutine Grab(this ICharacter character, string anim, string sound)
	{
		IProp prop = E.GetLastClickable() as IProp;
		return character.Grab(prop, E.GetInventory(prop.ScriptName), anim, sound);
	}

	/// Picks up the prop: the item has the prop's name.
	public static Coroutine Grab(this ICharacter character, IProp prop, string anim)
	{
		return character.Grab(prop, E.GetInventory(prop.ScriptName), anim);
	}

	/// Walks to the prop and faces it, plays the animation, and at its action point plays the
	/// sound if one is named, hides the prop and adds the item.
	public static Coroutine Grab(this ICharacter character, IProp prop, IInventory item, string anim, string sound = null)
	{
		return E.StartCoroutine(CoGrab(character, prop, item, anim, sound));
	}

	private static IEnumerator CoGrab(ICharacter character, IProp prop, IInventory item, string anim, string sound)
	{
		yield return character.WalkTo(prop);
		yield return character.Face(prop);
		yield return CoAtActionPoint(character, anim, sound, () => {
			prop.Disable();
			item.Add();
		});
		GlobalScript.Script.SetAchievementCollector();
	}

	/// Puts the item back as the prop of the same name.
	public static Coroutine Place(this ICharacter character, IInventory item, string anim)
	{
		return character.Place(item, E.GetCurrentRoom().GetProp(item.ScriptName), anim);
	}

	/// Puts the named item back as the prop of the same name.
	public static Coroutine Place(this ICharacter character, string name, string anim)
	{
		return character.Place(E.GetInventory(name), anim);
	}

	/// Plays the animation, and at its action point plays the sound if one is named, removes the
	/// item and shows the prop.
	public static Coroutine Place(this ICharacter character, IInventory item, IProp prop, string anim, string sound = null)
	{
		return E.StartCoroutine(CoAtActionPoint(character, anim, sound, () => {
			item.Remove();
			prop.Enable();
		}));
	}

	/// Plays "Use" and runs the action at its action point.
	public static Coroutine Use(this ICharacter character, System.Action action)
	{
		return E.StartCoroutine(CoAtActionPoint(character, "Use", null, action));
	}

	/// Plays the animation; at its action point plays the sound if one is named and runs the
	/// action, then waits for the animation's end.
	private static IEnumerator CoAtActionPoint(ICharacter character, string anim, string sound, System.Action action)
	{
		character.PlayAnimationBG(anim);
		yield return character.WaitForAnimTrigger("Action");
		if (sound != null)
			SystemAudio.Play(sound);
		action();
		yield return E.WaitWhile(() => character.Animating);
	}

	/// Turns the character to the viewer and remembers its facing.
	public static Coroutine FourthWallDown(this ICharacter character)
	{
		m_facingBeforeFourthWall[character] = character.Facing;
		return character.FaceDown();
	}

	/// Turns the character back to the facing it had before FourthWallDown.
	public static Coroutine FourthWallUp(this ICharacter character)
	{
		eFace facing;
		if (!m_facingBeforeFourthWall.TryGetValue(character, out facing))
			facing = character.Facing;
		m_facingBeforeFourthWall.Remove(character);
		return character.Face(facing);
	}

	/// Turns the character toward the thing that was last clicked.
	public static Coroutine FaceClicked(this ICharacter character)
	{
		return character.Face(E.GetLastClickable());
	}
}
