/*
 * Keeps one persistent brainCloud connection for the game. On startup it configures the client and
 * logs in with a stored email and password, or anonymously if none is stored. From the connector
 * scene it moves to the main menu on the first of three triggers: no internet, an authentication
 * error, or eight seconds passing. A background coroutine re-authenticates whenever the client or
 * the local flags show no session, and resuming the app does the same. Upgrade, merge, reset and
 * logout check their input and send the request; credentials are written to storage only in the
 * success callbacks, and outcomes reach other code through the events, each raised only when it
 * has subscribers.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using BrainCloud;
using System.Text.RegularExpressions;

public class BrainCloudConnect : MonoBehaviour
{
    /// <summary>
    /// Status text that TryAuthenticate and the success callbacks overwrite, and that AppendLog
    /// grows by prepending error responses.
    /// </summary>
    private string m_authStatus = "Welcome to brainCloud";
    /// <summary>
    /// Real time when StartConnection ran; checkIfTimeoutReached measures its eight-second limit
    /// from here.
    /// </summary>
    private float timeAuthenticateStarted;
    /// <summary>
    /// Real time of the last retry check; retryAuthenticate waits RETRY_AUTHENTICATE_TIMEOUT
    /// seconds past it before checking again.
    /// </summary>
    private float lastAuthenticateAttemptTime;
    /// <summary>
    /// Set once the main menu has been loaded from the connector. After that, every later
    /// loadNextSceneAfterConnector call returns without loading, and StartConnection does not start
    /// the timeout.
    /// </summary>
    private bool didLeftBackendConnector;
    /// <summary>
    /// Credentials from the latest upgrade or merge attempt, kept so the success callbacks can
    /// persist them; an email login reloads them from storage.
    /// </summary>
    private string m_email;
    private string m_password;

	/// <summary>
	/// Created anew on each upgrade or merge attempt.
	/// </summary>
	private BrainCloud.BrainCloudIdentity identity;

    /// <summary>
    /// Local view of the session kind: TryAuthenticate clears both flags, and each success callback
    /// sets exactly one of them.
    /// </summary>
    private bool isEmailAuthenticated;
    private bool isAnonymousAuthenticated;

    /// <summary>
    /// True between a successful merge and the email login it starts; while true, that login skips
    /// OnLoginNextTimeCompletedEvent, because the merge already raised
    /// OnLoginFirstTimeCompletedEvent.
    /// </summary>
    private bool isLoginFirstTime;

    public delegate void LoginDelegate();
    public event LoginDelegate OnLoginFirstTimeCompletedEvent;
    public event LoginDelegate OnLoginNextTimeCompletedEvent;
    public event LoginDelegate OnEmailAuthenticatedStateEvent;


    public delegate void RegistrationDelegate();
    public event RegistrationDelegate OnRegistrationCompletedEvent;
    public event RegistrationDelegate OnEmailAlreadyTakenEvent;


    public delegate void LogoutDelegate();
    public event LogoutDelegate LogoutEvent;


    public delegate void MergeErrorDelegate();
    public event MergeErrorDelegate WrongPasswordEvent;
    public event MergeErrorDelegate EmailNotRegisteredEvent;

    public delegate void ResetPasswordDelegate();
    public event ResetPasswordDelegate PasswordResetSuccessEvent;
    public event ResetPasswordDelegate UserDoesNotExistEvent;


    public delegate void InvalidCredentialsDelegate();
    public event InvalidCredentialsDelegate InvalidEmailEvent;
    public event InvalidCredentialsDelegate PasswordTooShortEvent;



    public delegate void GeneralErrorDelegate ();
    public event GeneralErrorDelegate LoggedOutByOtherLogin;
    public event GeneralErrorDelegate SessionExpired;
    public event GeneralErrorDelegate InternetConnectionError;
    public event GeneralErrorDelegate MissingIdentityLogin;
    public event GeneralErrorDelegate MissingIdentityRegister;
    public event GeneralErrorDelegate SessionNotFound;
    public event GeneralErrorDelegate UniversalError;


    private static BrainCloudConnect instance;

    /// <summary>
    /// Lazy singleton: reuses a component already in the scene or creates one on a new GameObject,
    /// and marks it to survive scene loads so its coroutines and callbacks keep running.
    /// </summary>
    public static BrainCloudConnect Instance {
        get
        {
            if (instance == null)
            {
                instance = FindObjectOfType<BrainCloudConnect>();
                if (instance == null) {
                    instance = new GameObject("BrainCloudConnect").AddComponent<BrainCloudConnect>();
                }
                DontDestroyOnLoad(instance.gameObject);
            }
            return instance;
        }
    }
    
    /// <summary>
    /// StartConnection is called through Instance, so it runs on whichever component Instance
    /// holds, which need not be this one if an earlier instance already exists.
    /// </summary>
    void Awake () {
        DontDestroyOnLoad (gameObject);
        // Setup our static member var

        Instance.StartConnection();

		
    }
    
    
    private void StartConnection() {
        Application.runInBackground = true;
        timeAuthenticateStarted = Time.realtimeSinceStartup;
        BrainCloudWrapper.Initialize();
        // Timeouts are in seconds: 12 for authentication requests, and for other packets one entry
        // per send attempt, here 8 for the first and 10 for each of two retries.
        BrainCloudWrapper.GetBC().SetAuthenticationPacketTimeout(12);
        List<int> newTimeouts = new List<int>();
        newTimeouts.Add(8);
        newTimeouts.Add(10);
        newTimeouts.Add(10);
        BrainCloudWrapper.GetBC().SetPacketTimeouts(newTimeouts);
        // Counts as an attempt, so the first retry check comes a full RETRY_AUTHENTICATE_TIMEOUT
        // after startup.
        lastAuthenticateAttemptTime = Time.realtimeSinceStartup;
        StartCoroutine ("retryAuthenticate");

        if(PushNotificationsController.Instance.registerTokenOnStart){
                PushNotificationsController.Instance.registerDeviceAndroid();
        }


        // When offline at startup no login is tried here and the menu loads at once;
        // retryAuthenticate tries again once a connection appears.
        if(!ConnectionChecker.isConnectedToInternet()){
            Debug.Log("NO INTERNET CONNECTION, SKIPPING BACKEND");
            loadNextSceneAfterConnector();
        } else {
            TryAuthenticate();
            // The timeout is only needed while still in the connector scene; it makes sure the
            // menu loads even if no callback ever comes back.
            if(Application.loadedLevelName == SceneManager.backendConnector && !didLeftBackendConnector){
                // Started by name so actualLoadNextSceneAfterConnector can stop it by the same
                // name.
                StartCoroutine ("checkIfTimeoutReached");
            }
        }

    }
    
    /// <summary>
    /// Polls each frame against unscaled real time, so a timeScale of zero does not stall it. After
    /// eight seconds it leaves the connector, which does nothing if an auth error already did.
    /// </summary>
    public IEnumerator checkIfTimeoutReached(){
        while (Time.realtimeSinceStartup < (timeAuthenticateStarted+8f)) {
            yield return null;
        }
        loadNextSceneAfterConnector();
    }

    /// <summary>
    /// Runs for the object's whole life: every RETRY_AUTHENTICATE_TIMEOUT seconds it
    /// re-authenticates if either the client or the local flags show no session and the device is
    /// online.
    /// </summary>
    public IEnumerator retryAuthenticate() {
        while (true)
        {
            while (Time.realtimeSinceStartup < (lastAuthenticateAttemptTime+VerifiedPurchaseConfigData.RETRY_AUTHENTICATE_TIMEOUT)) {
                yield return null;
            }

            if ((!BrainCloudWrapper.GetBC().IsAuthenticated() || !IsAuthenticated()) && ConnectionChecker.isConnectedToInternet())
                TryAuthenticate();

            // Reset even when no attempt was made, so checks stay one interval apart.
            lastAuthenticateAttemptTime = Time.realtimeSinceStartup;
        }
    }
    
    /// <summary>
    /// Chooses the path from stored data: a saved user_email means an email login with the stored
    /// password, otherwise an anonymous login. The flags are cleared first, so IsAuthenticated
    /// reads false until a success callback runs.
    /// </summary>
    public void TryAuthenticate() {
        UnityEngine.Debug.Log("Try authenticate");

        isEmailAuthenticated = false;
        isAnonymousAuthenticated = false;

         UnityEngine.Debug.Log("Profile Id: " +BrainCloudWrapper.GetInstance().GetStoredProfileId());
         UnityEngine.Debug.Log("Anonymous Id: " +BrainCloudWrapper.GetInstance().GetStoredAnonymousId());



        m_authStatus = "Attempting to authenticate";

        if (PlayerPrefs.HasKey("user_email"))
        {
            // The third argument is brainCloud's forceCreate flag, set to true.
            BrainCloudWrapper.GetInstance().AuthenticateEmailPassword(PlayerPrefs.GetString("user_email"), storedPassword(), true, OnSuccess_Authenticate_Email, OnError_Authenticate_Email);
            BrainCloudAnalytics.reportAuthenticateEmailTry();
        }
        else
        {
            BrainCloudWrapper.GetInstance().AuthenticateAnonymous(OnSuccess_Authenticate, OnError_Authenticate);
            BrainCloudAnalytics.reportAuthenticateTry();
        }

    }
    
    

    /// <summary>
    /// Attaches an email identity to the current profile. If validation fails, the matching event
    /// is raised and no request is sent. The email and password stay in fields and are written to
    /// storage only by OnSuccess_Upgrade.
    /// </summary>
    public void TryUpgradeAccount(string emailAddress, string password) {

		StaticHelpers.Log ("Try upgrade");
		identity = new BrainCloud.BrainCloudIdentity (BrainCloud.BrainCloudClient.Get ());
        m_email = emailAddress;
        m_password = password;

        if(ValidateCredentials(emailAddress, password)){
            BrainCloudAnalytics.reportUpgradeAccountTry();
			identity.AttachEmailIdentity (m_email, m_password, OnSuccess_Upgrade, OnError_Upgrade);
        }



    }
    /// <summary>
    /// Requests a merge with the account holding this email identity. Validation and storage work
    /// as in TryUpgradeAccount, and OnSuccess_Merge logs in again by email afterwards.
    /// </summary>
    public void TryMergeAccount(string emailAddress, string password) {

		StaticHelpers.Log ("Try merge");
		identity = new BrainCloud.BrainCloudIdentity (BrainCloud.BrainCloudClient.Get ());
        m_email = emailAddress;
        m_password = password;
		StaticHelpers.Log("TryMergeAccount email:"+m_email+"|cnt:"+emailAddress.Length+"||: password cnt:"+m_password.Length);


        StaticHelpers.Log("Profile Id: " +BrainCloudWrapper.GetInstance().GetStoredProfileId());
        StaticHelpers.Log("Anonymous Id: " +BrainCloudWrapper.GetInstance().GetStoredAnonymousId());


        if(ValidateCredentials(emailAddress, password)){
            BrainCloudAnalytics.reportMergeAccountTry();
			identity.MergeEmailIdentity (m_email, m_password, OnSuccess_Merge, OnError_Merge);
        }
    }

    private bool ValidateCredentials(string email, string password){
        Regex email_regex = new Regex ("^[\\w._-]+@[\\w._-]+\\.[a-z0-9]+$", RegexOptions.IgnoreCase);
        Regex password_regex = new Regex ("^[!-~]+$");
        if (!email_regex.Match(email).Success){
            StaticHelpers.Log("<color='red'>Invalid email</color>");
            if (InvalidEmailEvent != null) InvalidEmailEvent();
            
            return false;
        }

        // Length is checked before format, so a five-character password containing a space raises
        // PasswordTooShortEvent.
        if (password.Length < 6){
            StaticHelpers.Log("<color='red'>Password too short</color>");
            if (PasswordTooShortEvent != null) PasswordTooShortEvent();
            
            return false;
        }
        if (!password_regex.Match(password).Success){
            StaticHelpers.Log("<color='red'>Invalid password format</color>");
            return false;
        }
        return true;
    }

    
    /// <summary>
    /// Ends the server session, then removes every stored credential (including the legacy plain
    /// password) and the wrapper's saved ids. The next TryAuthenticate therefore takes the
    /// anonymous path without them. Finishes by loading the logout handler scene.
    /// </summary>
    public void Logout() {
        m_authStatus = "Logging out";

        BrainCloudWrapper.GetBC().PlayerStateService.Logout(null, null, null);
        BrainCloudWrapper.GetBC().AuthenticationService.ClearSavedProfileID();
        isEmailAuthenticated = false;

        PhotonNetwork.player.name = "anonymous";

        PlayerPrefs.DeleteKey("user_email");
        PlayerPrefs.DeleteKey("user_password");
        PlayerPrefs.DeleteKey("user_password_crypt");

        BrainCloudWrapper.GetInstance().ResetStoredAuthenticationType();
        
        BrainCloudWrapper.GetInstance().ResetStoredAnonymousId();
        BrainCloudWrapper.GetInstance().ResetStoredProfileId();
        
        BrainCloudAnalytics.reportLogoutTry();

        Application.LoadLevel (SceneManager.logoutHandler);
    }


    /// <summary>
    /// Uses the same email pattern as ValidateCredentials: an invalid address raises
    /// InvalidEmailEvent and sends nothing, while a valid one requests the reset email.
    /// </summary>
    public void  ResetPassword(string emailAddress) {
        Regex email_regex = new Regex ("^[\\w._-]+@[\\w._-]+\\.[a-z0-9]+$", RegexOptions.IgnoreCase);
        if (!email_regex.Match(emailAddress).Success) {
            StaticHelpers.Log("<color='red'>Invalid email</color>");
            if (InvalidEmailEvent != null) InvalidEmailEvent(); 
        } else {
            BrainCloudWrapper.GetBC().AuthenticationService.ResetEmailPassword(emailAddress, OnSuccess_Reset, OnError_Reset, null);
        }
    }

    
    // UTILITY FUNCTIONS

    // The password is kept over SimpleCrypt; a plain one saved by an earlier version is still read.
    private string storedPassword() {
        return SimpleCrypt.GetString("user_password_crypt", PlayerPrefs.GetString("user_password"));
    }

    /// <summary>
    /// Prepends the entry wrapped in newlines, so m_authStatus reads newest first; error chooses
    /// Debug.LogError over StaticHelpers.Log.
    /// </summary>
    private void AppendLog(string log, bool error = false) {
        m_authStatus = "\n"+log+"\n"+  m_authStatus;
        
        if(error) {
            UnityEngine.Debug.LogError(log);
        }
        else {
            StaticHelpers.Log(log);
        }
    }
    
    /// <summary>
    /// Anonymous login done: marks the session anonymous and starts loading files and global
    /// properties. Unlike the email path, it raises no login event and loads no scene.
    /// </summary>
    public void OnSuccess_Authenticate(string responseData, object cbObject) {
        BrainCloudAnalytics.reportAuthenticateSuccess();
        UnityEngine.Debug.Log("OnSuccess_Authenticate");
        Application.runInBackground = true;
        m_authStatus = "Authenticate successful!";
        StaticHelpers.Log (m_authStatus);
        
        isEmailAuthenticated = false;
        isAnonymousAuthenticated = true;
        
        StaticHelpers.Log("name : " +PhotonNetwork.player.name);

        BrainCloudFiles.Instance.getAllFiles();
        BrainCloudStats.Instance.ReadGlobalProperties();
    }
    
    
    
    /// <summary>
    /// Email login done: the credentials are reloaded from storage, since after a restart the
    /// fields are empty, and the email becomes both the Photon and the brainCloud player name.
    /// </summary>
    public void OnSuccess_Authenticate_Email(string responseData, object cbObject) {
        BrainCloudAnalytics.reportAuthenticateEmailSuccess();
        UnityEngine.Debug.Log("OnSuccess_AuthenticateEmail");
        Application.runInBackground = true;
        m_authStatus = "Authenticate with email successful!";
        StaticHelpers.Log (m_authStatus);

        isEmailAuthenticated = true;
        isAnonymousAuthenticated = false;

        m_email = PlayerPrefs.GetString("user_email");
        m_password = storedPassword();

        PhotonNetwork.player.name = m_email;
        BrainCloudWrapper.GetBC().PlayerStateService.UpdatePlayerName(m_email, null, null, null);

        // Skipped right after a merge, whose callback already raised the first-time event; the
        // flag is then cleared so later logins raise the next-time event.
        if (OnLoginNextTimeCompletedEvent != null && !isLoginFirstTime)
            OnLoginNextTimeCompletedEvent();

        isLoginFirstTime = false;

        // Raised on every email login, first or not.
        if(OnEmailAuthenticatedStateEvent != null)
                OnEmailAuthenticatedStateEvent();


        StaticHelpers.Log("name : " +PhotonNetwork.player.name);
        BrainCloudFiles.Instance.getAllFiles();
        BrainCloudStats.Instance.ReadGlobalProperties();

        // do not advance - stay in current scene
    }
    
    
    /// <summary>
    /// Attach succeeded: the email and encrypted password are saved and the plain key is removed,
    /// so the next TryAuthenticate logs in by email. Raises OnRegistrationCompletedEvent, then
    /// OnEmailAuthenticatedStateEvent.
    /// </summary>
    public void OnSuccess_Upgrade(string responseData, object cbObject) {
        BrainCloudAnalytics.reportUpgradeAccountSuccess();
        StaticHelpers.Log("OnSuccess_Upgrade");
        Application.runInBackground = true;
        m_authStatus = "Upgrade successful!";
        StaticHelpers.Log (m_authStatus);

        PlayerPrefs.SetString("user_email", m_email);
        SimpleCrypt.SetString("user_password_crypt", m_password);
        PlayerPrefs.DeleteKey("user_password");

        BrainCloudWrapper.GetBC().PlayerStateService.UpdatePlayerName(m_email, null, null, null);
        PhotonNetwork.player.name = m_email;


        isEmailAuthenticated = true;
        isAnonymousAuthenticated = false;

        BrainCloudStats.Instance.ReadGlobalProperties();
        if (OnRegistrationCompletedEvent != null) OnRegistrationCompletedEvent();

        if(OnEmailAuthenticatedStateEvent != null)
            OnEmailAuthenticatedStateEvent();
        
    }
    
    /// <summary>
    /// Merge succeeded: stores the credentials as OnSuccess_Upgrade does and raises
    /// OnLoginFirstTimeCompletedEvent. It then calls TryAuthenticate, which now finds user_email
    /// and logs in by email.
    /// </summary>
    public void OnSuccess_Merge(string responseData, object cbObject) {
		BrainCloudAnalytics.reportMergeAccountSuccess();
        StaticHelpers.Log("Merge succesful!");

        PlayerPrefs.SetString("user_email", m_email);
        SimpleCrypt.SetString("user_password_crypt", m_password);
        PlayerPrefs.DeleteKey("user_password");

        BrainCloudWrapper.GetBC().PlayerStateService.UpdatePlayerName(m_email, null, null, null);
        PhotonNetwork.player.name = m_email;

        isEmailAuthenticated = true;
        isAnonymousAuthenticated = false;
        isLoginFirstTime = true;
        
        if (OnLoginFirstTimeCompletedEvent != null) OnLoginFirstTimeCompletedEvent();

        BrainCloudFiles.Instance.getAllFiles();

        BrainCloudStats.Instance.ReadGlobalProperties();
        TryAuthenticate();
    }

    public void OnSuccess_Reset(string responseData, object cbObject) {
        StaticHelpers.Log("Password reset successful!");
        if (PasswordResetSuccessEvent != null) PasswordResetSuccessEvent();
    }
    
    // ERROR FUNCTIONS
    
    public void OnError_Authenticate(int statusCode, int reasonCode, string responseData, object cbObject) {
        BrainCloudAnalytics.reportAuthenticateError(statusCode, reasonCode);
		AppendLog (responseData);
        StaticHelpers.Log (m_authStatus);
        StaticHelpers.Log("<color='red'>Error authenticating ANonymous: " +statusCode+"</color> reason: "+ reasonCode);


        // On status 202 the saved anonymous and profile ids are dropped, so the next attempt does
        // not reuse them.
        if (statusCode == 202)
        {
            BrainCloudWrapper.GetInstance().ResetStoredAnonymousId();
            BrainCloudWrapper.GetInstance().ResetStoredProfileId();
        }

        // An error during startup still moves on to the main menu; in other scenes the retry
        // coroutine handles later attempts.
        if(Application.loadedLevelName == SceneManager.backendConnector){
            loadNextSceneAfterConnector();

        }
    }
    
    
    public void OnError_Authenticate_Email(int statusCode, int reasonCode, string responseData, object cbObject) {
        BrainCloudAnalytics.reportAuthenticateEmailError(statusCode, reasonCode);
		AppendLog (responseData);
        StaticHelpers.Log (m_authStatus);
        StaticHelpers.Log("<color='red'>Error authenticating EMAIL : " +statusCode+"</color> reason: " +reasonCode);
        
        // Handled the same way as the anonymous login error.
        if (statusCode == 202)
        {
            BrainCloudWrapper.GetInstance().ResetStoredAnonymousId();
            BrainCloudWrapper.GetInstance().ResetStoredProfileId();
        }

        if(Application.loadedLevelName == SceneManager.backendConnector){
            loadNextSceneAfterConnector();
            
        }
        
    }
    
    /// <summary>
    /// Reason 40212 or 40307 raises OnEmailAlreadyTakenEvent; any other reason goes through
    /// processUniversalError.
    /// </summary>
    public void OnError_Upgrade(int statusCode, int reasonCode, string responseData, object cbObject) {
        BrainCloudAnalytics.reportUpgradeAccountError(statusCode, reasonCode);
		AppendLog (responseData);
        StaticHelpers.Log (m_authStatus);
        StaticHelpers.Log("<color='red'>Error upgrading account : " +statusCode+"</color> reason : "+ reasonCode);
        StaticHelpers.Log("<color='red'>This e-mail address is already taken!</color>");

        if(reasonCode == 40212 || reasonCode == 40307) { //40212 - credential already in use
            if(OnEmailAlreadyTakenEvent != null){
                OnEmailAlreadyTakenEvent();
            }
		}
				else {
					processUniversalError(reasonCode);
				}
    }
    
    
    /// <summary>
    /// Nothing is written to storage on failure, so the previously stored login stays in place.
    /// </summary>
    public void OnError_Merge(int statusCode, int reasonCode, string responseData, object cbObject) {
        BrainCloudAnalytics.reportMergeAccountError(statusCode, reasonCode);
        StaticHelpers.Log("<color='red'>Error merging : " + statusCode + " (reason code: " + reasonCode + ")</color>");
		AppendLog (responseData);
		StaticHelpers.Log(responseData);
        if(reasonCode == 40307) { //40307 - wrong password
            StaticHelpers.Log("<color='red'>Wrong password!</color>");
            if (WrongPasswordEvent != null) WrongPasswordEvent();
		}
		else if(reasonCode == 40206) { //40206 - email address not found
			if (EmailNotRegisteredEvent != null) EmailNotRegisteredEvent();
		}
		else {
			processUniversalError (reasonCode);
		}
    }

    /// <summary>
    /// Only reason 40209 has its own event; every other reason is handled as a general error.
    /// </summary>
    public void OnError_Reset(int statusCode, int reasonCode, string responseData, object cbObject) {
        StaticHelpers.Log("<color='red'>Error resetting password</color>");
        if (reasonCode == 40209)
        { //40209 -> user does not exist
            if (UserDoesNotExistEvent != null)
                UserDoesNotExistEvent();
        }
        else
        {
            processUniversalError(reasonCode);
        }
    }
    
    /// <summary>
    /// Idempotent: the first call sets the flag, stops the pending timeout and loads the main menu,
    /// and every later call returns at once.
    /// </summary>
    public void actualLoadNextSceneAfterConnector(){
        if(didLeftBackendConnector){
           return;
        }
        didLeftBackendConnector = true;
        StopCoroutine("checkIfTimeoutReached");
        UnityEngine.Application.LoadLevel (SceneManager.mainMenu);

    }
    /// <summary>
    /// Called by StartConnection, the timeout coroutine and both auth error callbacks.
    /// </summary>
    public void loadNextSceneAfterConnector(){
        actualLoadNextSceneAfterConnector();
    }

    
    /// <summary>
    /// On resume (pause false) it reinitializes the client if needed and re-authenticates when the
    /// client has no session; only the client's state is checked here, not the local flags.
    /// </summary>
    private void OnApplicationPause(bool pause) {
        if(!pause){
            if(!BrainCloudWrapper.GetBC().IsInitialized()) {
                BrainCloudWrapper.Initialize();
            }
            if(!BrainCloudWrapper.GetBC().IsAuthenticated()) {
                TryAuthenticate();
            }
        }

    }
    /// <summary>
    /// Maps session and connection reason codes to their events; any other code raises
    /// UniversalError.
    /// </summary>
    private void processUniversalError(int code){

		if(code == 40356) { //40356 - user has logged in with other devices with this profile, this one was in the middle of doing something, we are redirecting him to login screen
			if(LoggedOutByOtherLogin != null)
				LoggedOutByOtherLogin ();
		}
		else if(code == 40303) { //40303 - session expired
			if (SessionExpired != null) SessionExpired ();
		}
		else if (code == 90001) { //90001 - no internet connection
			if (InternetConnectionError != null) InternetConnectionError ();
		} 
		else if(code == 40304) { //40304 -> session not found, LOGIN
			if (SessionNotFound != null) SessionNotFound ();
		}
		else {
			if (UniversalError != null) UniversalError ();
		}
    }

    public bool IsEmailAuthenticated(){
        return isEmailAuthenticated;
    }

    /// <summary>
    /// Reads the local flags only: false from TryAuthenticate until a success callback, even if the
    /// client still holds a session.
    /// </summary>
    public bool IsAuthenticated()
    {
        return (isEmailAuthenticated || isAnonymousAuthenticated);
    }

    /// <summary>
    /// Plain flag for other code to record its listener setup; this class never reads it.
    /// </summary>
    private bool listenersAdded;
    public bool ListenersAdded  { get { return listenersAdded; } set {listenersAdded = value;} }
}
