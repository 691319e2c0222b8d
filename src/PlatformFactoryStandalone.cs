using UnityEngine;

public class PlatformFactoryStandalone : PlatformFactory
{
    public override void switchFullscreen()
    {
        int multipleResolution = 1;
        if(Screen.fullScreen)
        {
            multipleResolution = 0;
        }
        Screen.SetResolution(Screen.resolutions[Screen.resolutions.Length - 1].width * multipleResolution, Screen.resolutions[Screen.resolutions.Length - 1].height * multipleResolution, !Screen.fullScreen);
    }

    public override void checkInput()
    {
        if (Input.GetKeyUp(KeyCode.Escape))
        {
            Application.Quit();
        }
    }
}
