/*
 * Declares a GUI script class that adds no members to its base.
 */
using UnityEngine;
using UnityEngine.UI;
using PowerTools.Quest;

public class GuiDialogTree : GuiScript<GuiDialogTree> {

}
