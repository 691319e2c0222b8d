using UnityEngine;

/// <summary>
/// On this platform, fullscreen toggling and per-frame platform input are both no-ops.
/// </summary>
public class PlatformFactoryAndroid : PlatformFactory 
{
    public override void switchFullscreen()
    { }

    public override void checkInput()
    { }
}
