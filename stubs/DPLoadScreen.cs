// Stand-in for DPLoadScreen, a third-party loading-screen asset: logs and keeps the level asked for.
public class DPLoadScreen
{
    public static DPLoadScreen Instance = new();
    public string levelName;

    public void LoadLevel(string levelName, bool flag, string loadScreen)
    {
        this.levelName = levelName;
        UnityEngine.Debug.Log("Loading " + levelName + " behind " + loadScreen);
    }
}
