namespace ChartboostSDK
{
    /// <summary>
    /// Defines the status bar behavior when showing an impression
    /// </summary>
    public enum CBStatusBarBehavior
    {
        /// <summary>
        /// No changes will be made to the status bar.
        /// </summary>
        Ignore,
        /// <summary>
        /// Status bar's back button will be respected, but the navigation will not.
        /// </summary>
        RespectButtons,
        /// <summary>
        /// Both the navigation and the status bars will be respected.
        /// </summary>
        Respect,


    }
}
