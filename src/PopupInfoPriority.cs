/// <summary>
/// An info popup waiting in PopupController's queue: lower Priority shows first.
/// </summary>
public class PopupInfoPriority
{
	public int Priority;
	public PopupInfo.infoPopupCloseType CloseType;
	public string Text;
	public PopupInfo.infoPopupPictureType Picture;
	public bool TitleOnly;
	/// <summary>
	/// May be null; PopupInfo.callbackIfExist then runs nothing.
	/// </summary>
	public PopupCallbackManager.popupCallbackMethod Callback;
	public object[] Args;

	/// <summary>
	/// Stores each argument as given. Args keeps the caller's array reference, so changing that
	/// array later changes what the callback receives.
	/// </summary>
	public PopupInfoPriority(int priority, PopupInfo.infoPopupCloseType closeType, string text, PopupInfo.infoPopupPictureType picture,
	                         bool titleOnly, PopupCallbackManager.popupCallbackMethod callback, object[] args)
	{
		Priority = priority;
		CloseType = closeType;
		Text = text;
		Picture = picture;
		TitleOnly = titleOnly;
		Callback = callback;
		Args = args;
	}
}
