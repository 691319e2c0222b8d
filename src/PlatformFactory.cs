using UnityEngine;

abstract public class PlatformFactory
{
    private static PlatformFactory instance;

    /// <summary>
    /// Makes the factory of the platform that is built on the first call and returns it ever after.
    /// </summary>
    public static PlatformFactory getInstance()
    {
        if (instance == null)
        {
#if UNITY_ANDROID
            instance = new PlatformFactoryAndroid();
#elif UNITY_WEBGL
            instance = new PlatformFactoryWebGL();
#else
            instance = new PlatformFactoryStandalone();
#endif
        }
        return instance;
    }

    abstract public void switchFullscreen();
    abstract public void checkInput();
}
