/*
 * Builds several small per-frame behaviours in one scene and checks them after one simulated
 * second. It covers rotation, looking at a target or at the main camera, texture scrolling, a
 * viewport camera fitted to two corner markers, and a joystick alpha fade. Time moves in 0.1 s
 * steps, so a per-second rate shows its full amount after Engine.Run(1f).
 */
using UnityEngine;
using Xunit;

public class J22_SmallBehaviours
{
	[Fact]
	public void J22_TransformsMaterialCameraAndJoystickChangeOverFrames()
	{
		Engine.Reset();
		Transform spinner = new GameObject("spinner").AddComponent<RotateBehaviour>().transform;
		spinner.GetComponent<RotateBehaviour>().RotationAmount = new Vector3(0f, 90f, 0f);
		Transform target = new GameObject("target").transform;
		target.position = new Vector3(10f, 0f, 0f);
		Transform looker = new GameObject("looker").AddComponent<LookAtBehaviour>().transform;
		looker.GetComponent<LookAtBehaviour>().Target = target;
		Camera cam = new GameObject("camera").AddComponent<Camera>();
		// Tagged so the billboard's behaviour can find it as the main camera; the test then
		// expects the billboard's forward to point along -z.
		cam.tag = "MainCamera";
		cam.transform.position = new Vector3(0f, 5f, -10f);
		Transform billboard = new GameObject("billboard").AddComponent<LookAtCameraBehaviour>().transform;
		Renderer water = new GameObject("water").AddComponent<Renderer>();
		water.sharedMaterials = new Material[] { new Material("water") };
		water.gameObject.AddComponent<ScrollBehaviour>();
		Camera viewCam = new GameObject("viewport").AddComponent<Camera>();
		UIViewport viewport = viewCam.gameObject.AddComponent<UIViewport>();
		viewport.sourceCamera = cam;
		viewport.topLeft = new GameObject("topLeft").transform;
		// The two corners sit at half the width and half the height of a 1280 by 720 view around
		// the camera, 10 units ahead. From them the viewport camera is expected to cover the
		// middle of the screen: x and y 0.25, width 0.5, orthographic size 0.5.
		viewport.topLeft.position = cam.transform.position + new Vector3(-5f * 1280f / 720f / 2f, 2.5f, 10f);
		viewport.bottomRight = new GameObject("bottomRight").transform;
		viewport.bottomRight.position = cam.transform.position + new Vector3(5f * 1280f / 720f / 2f, -2.5f, 10f);
		EasyJoystick joystick = new GameObject("joystick").AddComponent<EasyJoystick>();
		JoyStickAlphaTween fader = joystick.gameObject.AddComponent<JoyStickAlphaTween>();
		fader.fade(false);
		Engine.Run(1f, 0.1f);

		Assert.Equal(90f, spinner.eulerAngles.y, 1);
		Assert.Equal(1f, looker.forward.x, 3);
		Assert.Equal(-1f, billboard.forward.z, 3);
		Assert.Equal(1f, water.materials[0].GetTextureOffset("_MainTex").x, 3);
		Assert.Equal(0.25f, viewCam.rect.x, 3);
		Assert.Equal(0.25f, viewCam.rect.y, 3);
		Assert.Equal(0.5f, viewCam.rect.width, 3);
		Assert.Equal(0.5f, viewCam.orthographicSize, 3);
		// One more step after fade(false) leaves the joystick enabled, with full touch alpha.
		Engine.Step(0.1f);
		Assert.True(joystick.enabled);
		Assert.Equal(1f, joystick.touchColor.a, 3);

		fader.fade(true);
		// Fading out takes about a second. Halfway through, the area alpha is between 0.3 and 0.7;
		// after 1.1 s the joystick is disabled and nearly transparent.
		Engine.Run(0.5f, 0.1f);
		Assert.True(joystick.areaColor.a > 0.3f && joystick.areaColor.a < 0.7f);
		Engine.Run(0.6f, 0.1f);
		Assert.False(joystick.enabled);
		Assert.True(joystick.areaColor.a < 0.2f);
	}
}
