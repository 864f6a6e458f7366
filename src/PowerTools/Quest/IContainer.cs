/*
 * A GUI control interface that also exposes a GridContainer through a read-only Grid property.
 */
using PowerTools;
using PowerTools.Quest;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;


namespace PowerTools.Quest
{
    public interface IContainer : IGuiControl
    {
        GridContainer Grid
        {
            get;
        }
    }
}
