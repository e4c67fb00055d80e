/*
 * Runs two sample components through engine frames and checks what they produce.
 * UnityAnalyticsTest's events are read back through Reports. SocialExample's post, made after a
 * touch, is seen through the receiver's callbacks and the URL the application opened.
 */
using UnityEngine;
using Xunit;

public class J35_Samples
{
	/// <summary>
	/// Appends each callback's name plus ";" to calls, so one string comparison checks both which
	/// callbacks ran and how often.
	/// </summary>
	class PostCounter : SocialControllerInterface
	{
		public string calls = "";
		public void authorizationFailed() { calls += "authorizationFailed;"; }
		public void postSuccess() { calls += "postSuccess;"; }
		public void postCanceled() { calls += "postCanceled;"; }
		public void postFailed() { calls += "postFailed;"; }
	}

	[Fact]
	public void J35_SampleEventsReachAnalytics()
	{
		Engine.Reset();
		new GameObject("Sample").AddComponent<UnityAnalyticsTest>();
		// A single 0.1 second step is enough for every sample event to be recorded before the
		// checks.
		Engine.Step(0.1f);

		var gameOver = Assert.Single(Reports.Of("gameOver"));
		Assert.Equal(100, gameOver["coins"]);
		Assert.Equal(5, gameOver["potions"]);
		Assert.Equal("Weapon_102", gameOver["activeWeapon"]);
		// The expected value is a boxed decimal, so a stored float or double 0.99 would not
		// compare equal.
		Assert.Equal(0.99M, Assert.Single(Reports.Of("Transaction"))["amount"]);
		Assert.Single(Reports.Of("SetUserGender"));
		Assert.Single(Reports.Of("SetUserBirthYear"));
	}

	[Theory]
	[InlineData(false, "postSuccess;")]
	[InlineData(true, "postFailed;")]
	public void J35_FirstTouchPostsOnceAndFailsOffline(bool offline, string calls)
	{
		Engine.Reset();
		// Reachability is set before the sample exists and before any frame runs.
		if (offline) Application.internetReachability = NetworkReachability.NotReachable;
		PostCounter receiver = new PostCounter();
		SocialControllerPro.Instance.setReceiver(receiver);
		new GameObject("Sample").AddComponent<SocialExample>();
		Engine.Run(0.5f, 0.1f);
		// With no touch, five frames of 0.1 seconds produce no callback at all.
		Assert.Equal("", receiver.calls);

		Input.SetTouchCount(1);
		// The touch stays down for five frames, yet each expected string holds one call, so the
		// post happens once and not once per frame.
		Engine.Run(0.5f, 0.1f);

		Assert.Equal(calls, receiver.calls);
		// Offline, no URL is opened at all, so lastOpenedURL stays null.
		Assert.Equal(offline ? null : "https://twitter.com/intent/tweet?text=Game%20Name%20The%20best%20fun%20available%20on%20mobile&url=www.itunes.com", Application.lastOpenedURL);
	}
}
