/*
 * Tests region selection. NetworkRegionManager holds the set of enabled cloud regions, parses it
 * from a comma list and reports it in its own fixed order rather than input order.
 * RegionDialogController shows a button only for enabled regions, lays the visible ones out on the
 * grid and highlights the connected region. Switching regions reconnects to the new one.
 * resetPhoton installs a fresh peer and server settings, so each test starts disconnected.
 */
using UnityEngine;
using Xunit;

public class J12_MultiplayerRegions
{
	static void resetPhoton()
	{
		PhotonNetwork.Disconnect();
		PhotonNetwork.networkingPeer = new NetworkingPeer();
		PhotonNetwork.PhotonServerSettings = new ServerSettings();
	}

	// The inspector sets RegionCode before Awake, so the button wakes when activated.
	static RegionButton addButton(UIGrid grid, CloudRegionCode code)
	{
		GameObject go = new GameObject(code.ToString());
		go.SetActive(false);
		go.transform.parent = grid.transform;
		go.AddComponent<UILabel>();
		RegionButton button = go.AddComponent<RegionButton>();
		button.RegionCode = code;
		button.buttonHighLight = go.AddComponent<UISprite>();
		go.SetActive(true);
		return button;
	}

	[Fact]
	public void J12_EnabledRegionsShownAndSwitchReconnects()
	{
		Engine.Reset();
		resetPhoton();
		NetworkRegionManager.SetAvailableRegions("asia,eu");
		// "asia,eu" reads back as "eu,asia": the output follows the manager's region order, not
		// the order given.
		Assert.Equal("eu,asia", NetworkRegionManager.GetAvailableRegions());

		GameObject go = new GameObject("RegionDialog");
		go.AddComponent<PanelAnimationInfo>();
		RegionDialogController dialog = go.AddComponent<RegionDialogController>();
		dialog.RegionBtnGrid = new GameObject("Grid").AddComponent<UIGrid>();
		RegionButton eu = addButton(dialog.RegionBtnGrid, CloudRegionCode.eu);
		RegionButton us = addButton(dialog.RegionBtnGrid, CloudRegionCode.us);
		RegionButton asia = addButton(dialog.RegionBtnGrid, CloudRegionCode.asia);
		// The three buttons are eu, us and asia; only eu and asia are enabled, so us should end up
		// hidden.
		dialog.regionButtons = new RegionButton[] { eu, us, asia };

		NetworkConnector.Instance.Connect();
		dialog.OpenWindow();

		Assert.Equal("asia (Asia)", asia.GetComponent<UILabel>().text);
		Assert.True(eu.gameObject.activeSelf && asia.gameObject.activeSelf);
		Assert.False(us.gameObject.activeSelf);
		// With us hidden, asia takes the second grid slot, one cellWidth from the first.
		Assert.Equal(dialog.RegionBtnGrid.cellWidth, asia.transform.localPosition.x);
		Assert.True(eu.buttonHighLight.enabled);
		Assert.False(asia.buttonHighLight.enabled);

		// The switch reconnects to asia, turns eu's highlight off and logs
		// reportRegionSwitchedClicked as the first analytics event.
		dialog.SwitchRegion(CloudRegionCode.asia);
		Assert.True(PhotonNetwork.connectedAndReady);
		Assert.Equal(CloudRegionCode.asia, PhotonNetwork.networkingPeer.CloudRegion);
		Assert.False(eu.buttonHighLight.enabled);
		Assert.Equal("reportRegionSwitchedClicked", UnityEngine.Cloud.Analytics.UnityAnalytics.events[0].Key);

		// asia's highlight is only checked as on after refreshRegions, not straight after the
		// switch.
		dialog.refreshRegions();
		Assert.True(asia.buttonHighLight.enabled);
	}

	/// <summary>
	/// Cases: "au,jp" is reordered to "jp,au"; "us, eu" keeps only "us", since " eu" with its space
	/// is not accepted; "xx" and empty entries are ignored; an empty list leaves no region enabled.
	/// </summary>
	[Theory]
	[InlineData("au,jp", "jp,au")]
	[InlineData("us, eu", "us")]
	[InlineData("eu,xx,,au", "eu,au")]
	[InlineData("", "")]
	public void J12_RegionListReplacesEnabledSet(string list, string enabled)
	{
		Engine.Reset();
		resetPhoton();
		NetworkRegionManager.SetAvailableRegions(list);

		Assert.Equal(enabled, NetworkRegionManager.GetAvailableRegions());
		// "xx" is never a valid region, whatever list was set.
		Assert.False(NetworkRegionManager.CheckRegion("xx"));
	}

	[Fact]
	public void J12_DisablingRegionDropsStoredBestRegion()
	{
		Engine.Reset();
		resetPhoton();
		NetworkConnector.Instance.Connect();
		// With every region enabled, the first connect chooses eu.
		Assert.Equal(CloudRegionCode.eu, PhotonNetwork.networkingPeer.CloudRegion);

		// Disabling eu also deletes the stored PUNCloudBestRegion key, so the next connect cannot
		// fall back to eu.
		NetworkRegionManager.SetRegion("eu", false);
		Assert.False(PlayerPrefs.HasKey("PUNCloudBestRegion"));
		Assert.Equal("us,asia,jp,au", NetworkRegionManager.GetAvailableRegions());

		NetworkConnector.Instance.Disconnect();
		NetworkConnector.Instance.Connect();
		// The reconnect picks us, the first of the remaining regions in the order shown above.
		Assert.Equal(CloudRegionCode.us, PhotonNetwork.networkingPeer.CloudRegion);
	}
}
