/*
 * Names three target colours, blue, green and red, numbered 0 to 2.
 */
using UnityEngine;

namespace TextFxDemoScripts
{
    public enum TARGET_COLOUR
    {
        BLUE = 0,
        GREEN = 1,
        RED = 2
    }
}
