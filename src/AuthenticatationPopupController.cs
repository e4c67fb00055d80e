/*
 * Start subscribes the popup's six handlers to BrainCloudConnect's events and records this in the
 * connect object's ListenersAdded flag. removeListenersFromBCConnect unsubscribes the same
 * handlers and clears the flag. A successful email sign-in hides the panel; each failure event
 * writes its localized message into statusLabel.
 */
using UnityEngine;

/// <summary>
/// The main menu's sign-in popup. It listens to BrainCloudConnect, which outlives the scene, so the
/// listeners are removed before the menu is left.
/// </summary>
public class AuthenticatationPopupController : MonoBehaviour
{
	public GameObject panel;
	public UILabel statusLabel;

	void Start()
	{
		BrainCloudConnect connect = BrainCloudConnect.Instance;
		// While the flag is set, a new popup subscribes nothing. removeListenersFromBCConnect must
		// therefore run before this popup goes away, or the next popup gets no events.
		if(connect.ListenersAdded)
		{
			return;
		}
		connect.OnEmailAuthenticatedStateEvent += emailAuthenticated;
		connect.InvalidEmailEvent += invalidEmail;
		connect.PasswordTooShortEvent += passwordTooShort;
		connect.OnEmailAlreadyTakenEvent += emailAlreadyTaken;
		connect.WrongPasswordEvent += wrongPassword;
		connect.EmailNotRegisteredEvent += emailNotRegistered;
		connect.ListenersAdded = true;
	}

	/// <summary>
	/// Removes exactly the handlers Start added, so the popup's delegates do not stay attached to
	/// the object that outlives the scene.
	/// </summary>
	public void removeListenersFromBCConnect()
	{
		BrainCloudConnect connect = BrainCloudConnect.Instance;
		connect.OnEmailAuthenticatedStateEvent -= emailAuthenticated;
		connect.InvalidEmailEvent -= invalidEmail;
		connect.PasswordTooShortEvent -= passwordTooShort;
		connect.OnEmailAlreadyTakenEvent -= emailAlreadyTaken;
		connect.WrongPasswordEvent -= wrongPassword;
		connect.EmailNotRegisteredEvent -= emailNotRegistered;
		connect.ListenersAdded = false;
	}

	private void emailAuthenticated()
	{
		panel.SetActive(false);
	}

	private void invalidEmail()
	{
		showStatus("invalid email");
	}

	private void passwordTooShort()
	{
		showStatus("password too short");
	}

	private void emailAlreadyTaken()
	{
		showStatus("email already taken");
	}

	private void wrongPassword()
	{
		showStatus("wrong password");
	}

	private void emailNotRegistered()
	{
		showStatus("email not registered");
	}

	/// <summary>
	/// key is a localization key; the label shows the text Localization.Get returns for it.
	/// </summary>
	private void showStatus(string key)
	{
		statusLabel.text = Localization.Get(key);
	}
}
