namespace ChartboostSDK
{
    /// <summary>
    /// Implicit values 0 to 2, so Ignore is the default. Each member is documented below as
    /// unavailable on Android.
    /// </summary>
    public enum CBStatusBarBehavior
    {
        /*
    *  @constant CBStatusBarBehaviorIgnore
    *  Ignore the current status bar and display full-screen ads.
    *
    *  @discussion Unavailable on Android.
    */
        Ignore,

        /*
         *  @constant CBStatusBarBehaviourRespectButtons
         *  Respect the status bar and minimize its chance of obstructing interface controls.
         *
         *  @discussion Unavailable on Android.
        */
        RespectButtons,

        /*
         *  @constant CBStatusBarBehaviourRespect
         *  Respect the status bar at all costs.
         *
         *  @discussion Unavailable on Android.
        */
        Respect
    }
}
