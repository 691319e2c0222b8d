using UnityEngine;

/// <summary>
/// Toggles fullscreen from the last listed resolution, using full size when entering fullscreen and
/// half size when leaving. If that entry is 1920x1080, windowed mode becomes fullscreen 1920x1080,
/// and fullscreen becomes a 960x540 window. Releasing Escape quits.
/// </summary>
public class PlatformFactoryStandalone : PlatformFactory
{
    public override void switchFullscreen()
    {
        float multipleResolution = 1;
        if(Screen.fullScreen)
        {
            multipleResolution = 0.5f;
        }
        Screen.SetResolution((int)(Screen.resolutions[Screen.resolutions.Length - 1].width * multipleResolution), (int)(Screen.resolutions[Screen.resolutions.Length - 1].height * multipleResolution), !Screen.fullScreen);
    }

    public override void checkInput()
    {
        if (Input.GetKeyUp(KeyCode.Escape))
        {
            Application.Quit();
        }
    }
}
