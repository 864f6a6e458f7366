using PowerTools.Quest;

// Character script for Will. Here you can add extra function for this
// character, which you can access from the game script or from other
// character scripts, by calling e.g.  C.Will.MyFunction()
public class CharacterWill : CharacterScript<CharacterWill>
{
	
}
