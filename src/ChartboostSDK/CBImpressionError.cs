namespace ChartboostSDK
{
	/// <summary>
	/// <para>Error values returned, if any, after an impression has a finished click action.</para>
	/// </summary>
	public enum CBImpressionError
	{
		/// <summary>
		/// <para>Error value returned, when there is any Internal error during rendering impression.</para>
		/// </summary>
		Internal = 0,
		/// <summary>
		/// <para>Error value returned, when internet is unavailable</para>
		/// </summary>
		InternetUnavailable = 1,
		/// <summary>
		/// <para>Error value returned, when we have too many connection while rendring impression view.</para>
		/// </summary>
		TooManyConnections = 2,
		/// <summary>
		/// <para>Error value returned, when there is change in orientation while rendring impression view.</para>
		/// </summary>
		WrongOrientation = 3,
		/// <summary>
		/// <para>Error value returned, when a first loaded video is clicked.</para>
		/// </summary>
		FirstSessionInterstitialsDisabled = 4,
		/// <summary>
		/// <para>Error value returned, when server is returning error.</para>
		/// </summary>
		NetworkFailure = 5,
		/// <summary>
		/// <para>Error value returned, when there is no ad found1</para>
		/// </summary>
		NoAdFound = 6,
		/// <summary>
		/// <para>Error value returned, when there is already an impression is in visible state.</para>
		/// </summary>
		ImpressionAlreadyVisible = 8,
		/// <summary>
		/// <para>Error value returned, when there is no host activity.</para>
		/// </summary>
		NoHostActivity = 9,
		/// <summary>
		/// <para>Error value returned, when the impression is closed by the user.</para>
		/// </summary>
		UserCancellation = 10,
		/// <summary>
		/// <para>Error value returned, when there is wrong locatioin specified.</para>
		/// </summary>
		InvalidLocation = 11,
		/// <summary>
		/// <para>Error value returned, when the video is not availabe to show</para>
		/// </summary>
		VideoUnAvailable = 12, // video is not available
		/// <summary>
		/// <para>Error value returned, when there is some background error occured while Caching the video</para>
		/// </summary>
		VideoIdMissing = 13, // this happens when cache video fails in chartboost PLUGIN
		/// <summary>
		/// <para>Error value returned, when there is some background error occured while Video Playing.</para>
		/// </summary>
		ErrorPlayingVideo = 14,
		/// <summary>
		/// <para>Error value returned, when invalid response is returning from server</para>
		/// </summary>
		InvalidResponse = 15,
		/// <summary>
		/// <para>Error value returned, when there is any error while assetes downloading during normal impression rendering.</para>
		/// </summary>
		AssetsDownloadFailure = 16,
		/// <summary>
		/// <para>Error value returned, when there is some background failuer while screenshot creating.</para>
		/// </summary>
		ErrorCreatingView = 17,
		/// <summary>
		/// <para>Error value returned, when there is some error diplaying view.</para>
		/// </summary>
		ErrorDisplayingView = 18,
	}
}
