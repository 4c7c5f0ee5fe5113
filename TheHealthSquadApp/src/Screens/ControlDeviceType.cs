namespace TheHealthSquadApp.Screens
{
    /// <summary>
    /// The controls a player may prefer; OptionsMenuScreen cycles through them.
    /// </summary>
    public enum ControlDeviceType
    {
        buttons = 0,
    }
}
