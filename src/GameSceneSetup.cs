/*
 * Picks one preset of lighting, fog, lightmap, lens flare and skybox settings when a race scene
 * starts, and applies it. A static table, filled once by the static constructor, holds three
 * preset variants for each of five scenes, indexed as [sceneIndex][displayIndex]. Start reads both
 * indices from GlobalManager, looks up one GameSceneSettingData and passes it to the Setup
 * methods. On small-screen devices it skips the lens flare, the extra scenery and the two lights,
 * and it leaves fog off. Lightmapping runs after the extra scenery has been parented under this
 * object, so that scenery's renderers are also pointed at the new lightmap.
 */
using UnityEngine;

public class GameSceneSetup : MonoBehaviour
{
	private const float ColorBase = 255f;
	/// <summary>
	/// Jagged table whose first index is the Unity scene index (0 to 4) and whose second is the
	/// display variant (0 to 2). The static constructor fills every slot, so any other index pair
	/// throws IndexOutOfRangeException in Start.
	/// </summary>
	private static readonly GameSceneSettingData[][] allGameSceneSettingData;
	
	/// <summary>
	/// Runs once, before the class is first used, so the table is complete by the time any Start
	/// reads it.
	/// </summary>
	static GameSceneSetup()
	{
		// Only the outer array is sized here, and each InitScene method allocates its own row. The
		// call order below does not matter, because each method writes a fixed and different slot:
		// Desert 0, Race8Shape 1, Circular 2, StoreHouse 3, Hill 4.
		allGameSceneSettingData = new GameSceneSettingData[5][];
		InitSceneDesert();
		InitSceneHill();
		InitSceneRace8Shape();
		InitSceneRaceStoreHouse();
		InitSceneCircular();
	}
	
	private static void InitSceneDesert()
	{
		// Scene slot for this method's row; it must agree with the index
		// GlobalManager.getUnitySceneIndex reports for the same Unity scene.
		int sceneIndex = 0;
		allGameSceneSettingData[sceneIndex] = new GameSceneSettingData[3];
		// The first two stores post-increment this, so the three variants land at 0, 1 and 2. The
		// last store uses the plain value, so a fourth variant would also need the row size raised
		// from 3.
		int displayIndex = 0;
		GameSceneSettingData data = new GameSceneSettingData();
		// In every entry of all five scenes this equals the entry's display slot, so variant n
		// loads lightmap n of its scene in SetupLightmapping.
		data.lightmappingindex = 0;
		data.light1Rotation = new Vector3(17.024f,279.9936f,355.4268f);
		data.light1Intensity = 0.8f;
		data.light1Color = new Color(1.0f, 0.5647059f, 0.22352941f, 1.0f);
		data.light2Spot = false;
		data.light2Rotation = new Vector3(54,109.88f,4.27f);
		data.light2Intensity = 0.2f;
		data.light2Color = new Color(0.8f, 0.8f, 1.0f, 1.0f);
		data.sunflare = true;
		data.sunflarePosition = new Vector3(284.0806f,34.70642f,-64.93665f);
		// The flare color's alpha is 0 here and in every other entry that has a flare; only its
		// RGB and the separate brightness value vary.
		data.sunflareColor = new Color(0.9254902f, 0.50980395f, 0.23529412f, 0f);
		data.sunflarebrightness = 1.1f;
		data.fog = true;
		data.fogColor = new Color(0.89411765f, 0.6627451f, 0.44705883f, 1f);
		data.fogDensity = 0.0015f;
		data.skyboxIndex = 1;
		data.skyboxPosition = new Vector3(112f,-13f,-23f);
		data.skyboxRotation = new Vector3(0f, 46f, 0f);
		data.skyboxScale = new Vector3(1f, 1f, 1f);
		// A new GameSceneSettingData is created before each variant, so the stored entries never
		// share one object.
		allGameSceneSettingData[sceneIndex][displayIndex++] = data;
		data = new GameSceneSettingData();
		data.lightmappingindex = 1;
		data.light1Rotation = new Vector3(17.024f,279.9936f,355.4268f);
		data.light1Intensity = 0.8f;
		data.light1Color = new Color(0.76862746f, 0.88235295f, 1.0f, 1.0f);
		data.light2Spot = false;
		data.light2Rotation = new Vector3(54,109.88f,4.27f);
		data.light2Intensity = 0.1f;
		data.light2Color = new Color(1.0f, 0.85882354f, 0.7254902f, 1.0f);
		data.sunflare = true;
		data.sunflarePosition = new Vector3(284.0806f,34.70642f,-64.93665f);
		data.sunflareColor = new Color(0.9254902f, 0.50980395f, 0.23529412f, 0f);
		data.sunflarebrightness = 1.1f;
		data.fog = true;
		data.fogColor = new Color(0.9137255f, 0.7921569f, 1.0f, 1f);
		data.fogDensity = 0.001f;
		data.skyboxIndex = 2;
		data.skyboxPosition = new Vector3(112f,-13f,-23f);
		data.skyboxRotation = new Vector3(0f, 46f, 0f);
		data.skyboxScale = new Vector3(1f, 1f, 1f);
		allGameSceneSettingData[sceneIndex][displayIndex++] = data;
		data = new GameSceneSettingData();
		data.lightmappingindex = 2;
		data.light1Rotation = new Vector3(18.87f,185.8857f,356.9412f);
		data.light1Intensity = 0.8f;
		data.light1Color = new Color(1.0f, 0.5019608f, 0.27450982f, 1.0f);
		data.light2Spot = false;
		data.light2Rotation = new Vector3(54.07055f,340.4162f,4.27f);
		data.light2Intensity = 0.1f;
		data.light2Color = new Color(0.4392157f, 0.73333335f, 0.9843137f, 1.0f);
		// With sunflare false, the flare position, color and brightness stay at their defaults.
		// SetupSunflare does not read them in that case.
		data.sunflare = false;
		data.fog = true;
		data.fogColor = new Color(0.2509804f, 0.45490196f, 0.7019608f, 1f);
		data.fogDensity = 0.001f;
		data.skyboxIndex = 3;
		data.skyboxPosition = new Vector3(112f,-13f,-23f);
		data.skyboxRotation = new Vector3(0f, 295f, 0f);
		data.skyboxScale = new Vector3(1f, 1f, 1f);
		allGameSceneSettingData[sceneIndex][displayIndex] = data;
	}
	
	private static void InitSceneHill()
	{
		// Hill fills the last slot, 4, even though it is the second method called from the static
		// constructor.
		int sceneIndex = 4;
		allGameSceneSettingData[sceneIndex] = new GameSceneSettingData[3];
		int displayIndex = 0;
		GameSceneSettingData data = new GameSceneSettingData();
		data.lightmappingindex = 0;
		data.light1Rotation = new Vector3(26.67865f,328.1617f,358.9757f);
		data.light1Intensity = 0.8f;
		data.light1Color = new Color(1.0f, 0.91764706f, 0.7607843f, 1.0f);
		data.light2Spot = false;
		data.light2Rotation = new Vector3(26.67867f,123.6578f,358.9757f);
		data.light2Intensity = 0.26f;
		data.light2Color = new Color(0.8f, 0.78039217f, 0.8862745f, 1.0f);
		data.sunflare = true;
		data.sunflarePosition = new Vector3(84.36453f,32.75439f,-245.3035f);
		data.sunflareColor = new Color(1f, 1f, 1f, 0f);
		data.sunflarebrightness = 0.65f;
		data.fog = true;
		data.fogColor = new Color(1f, 0.827451f, 0.7294118f, 1f);
		data.fogDensity = 0.0015f;
		data.skyboxIndex = 4;
		data.skyboxPosition = new Vector3(0f,-13f,0f);
		data.skyboxRotation = new Vector3(0f,100f,0f);
		data.skyboxScale = new Vector3(1f,1f,1f);
		allGameSceneSettingData[sceneIndex][displayIndex++] = data;
		data = new GameSceneSettingData();
		data.lightmappingindex = 1;
		data.light1Rotation = new Vector3(11.74345f,81.7138f,0.5178493f);
		data.light1Intensity = 0.8f;
		data.light1Color = new Color(1.0f, 0.8235294f, 0.41960785f, 1.0f);
		data.light2Spot = false;
		data.light2Rotation = new Vector3(26.67867f,240.767f,358.9757f);
		data.light2Intensity = 0.26f;
		data.light2Color = new Color(0.6f, 0.6666667f, 0.93333334f, 1.0f);
		data.sunflare = true;
		data.sunflarePosition = new Vector3(-221.8679f,35.08468f,-23.62452f);
		data.sunflareColor = new Color(1f, 1f, 1f, 0f);
		data.sunflarebrightness = 0.61f;
		data.fog = true;
		data.fogColor = new Color(1f, 0.7294118f, 0.7294118f, 1f);
		data.fogDensity = 0.0015f;
		data.skyboxIndex = 1;
		data.skyboxPosition = new Vector3(0f,-13f,0f);
		data.skyboxRotation = new Vector3(0f,210f,0f);
		data.skyboxScale = new Vector3(1f,1f,1f);
		allGameSceneSettingData[sceneIndex][displayIndex++] = data;
		data = new GameSceneSettingData();
		data.lightmappingindex = 2;
		data.light1Rotation = new Vector3(11.74344f,216.862f,0.5178467f);
		data.light1Intensity = 0.8f;
		data.light1Color = new Color(1.0f, 0.654902f, 0.41960785f, 1.0f);
		data.light2Spot = false;
		data.light2Rotation = new Vector3(26.67867f,15.91517f,358.9757f);
		data.light2Intensity = 0.26f;
		data.light2Color = new Color(0.6f, 0.7372549f, 0.93333334f, 1.0f);
		data.sunflare = false;
		data.fog = true;
		data.fogColor = new Color(1f, 0.7294118f, 0.7294118f, 1f);
		data.fogDensity = 0.0015f;
		data.skyboxIndex = 3;
		data.skyboxPosition = new Vector3(0f,-13f,0f);
		data.skyboxRotation = new Vector3(0f,338f,0f);
		data.skyboxScale = new Vector3(1f,1f,1f);
		allGameSceneSettingData[sceneIndex][displayIndex] = data;
	}
	
	private static void InitSceneRace8Shape()
	{
		// Race8Shape owns slot 1, although it is the third method called.
		int sceneIndex = 1;
		allGameSceneSettingData[sceneIndex] = new GameSceneSettingData[3];
		int displayIndex = 0;
		GameSceneSettingData data = new GameSceneSettingData();
		data.lightmappingindex = 0;
		data.light1Rotation = new Vector3(12.11083f,239.9182f,2.264011f);
		data.light1Intensity = 0.9f;
		data.light1Color = new Color(0.6627451f, 0.3764706f, 0f, 1.0f);
		data.light2Spot = false;
		data.light2Rotation = new Vector3(12.11083f,57.68144f,2.264009f);
		data.light2Intensity = 0.3f;
		data.light2Color = new Color(0.40392157f, 0.5058824f, 0.6509804f, 1.0f);
		data.sunflare = true;
		data.sunflarePosition = new Vector3(233.3815f,12.22173f,124.9314f);
		data.sunflareColor = new Color(1f, 1f, 1f, 0f);
		data.sunflarebrightness = 0.5f;
		data.fog = true;
		data.fogColor = new Color(0.9098039f, 0.54901963f, 0.26666668f, 1f);
		data.fogDensity = 0.001f;
		data.skyboxIndex = 5;
		data.skyboxPosition = new Vector3(20f,-62f,-20f);
		data.skyboxRotation = new Vector3(0f,0f,0f);
		data.skyboxScale = new Vector3(1f,1f,1f);
		allGameSceneSettingData[sceneIndex][displayIndex++] = data;
		data = new GameSceneSettingData();
		data.lightmappingindex = 1;
		data.light1Rotation = new Vector3(27.99426f,129.8098f,0.1832814f);
		data.light1Intensity = 1f;
		data.light1Color = new Color(0.6627451f, 0.7529412f, 0.9843137f, 1.0f);
		data.light2Spot = false;
		data.light2Rotation = new Vector3(12.11084f,309.2786f,2.264012f);
		data.light2Intensity = 0.3f;
		data.light2Color = new Color(0.8f, 0.72156864f, 0.4509804f, 1.0f);
		data.sunflare = true;
		data.sunflarePosition = new Vector3(-150.8177f,48.94148f,196.8544f);
		data.sunflareColor = new Color(1f, 1f, 1f, 0f);
		data.sunflarebrightness = 0.25f;
		data.fog = true;
		data.fogColor = new Color(0.63529414f, 0.64705884f, 0.95686275f, 1f);
		data.fogDensity = 0.0015f;
		data.skyboxIndex = 2;
		data.skyboxPosition = new Vector3(20f,-62f,-20f);
		data.skyboxRotation = new Vector3(0f,260f,0f);
		data.skyboxScale = new Vector3(1f,1f,1f);
		allGameSceneSettingData[sceneIndex][displayIndex++] = data;
		data = new GameSceneSettingData();
		data.lightmappingindex = 2;
		data.light1Rotation = new Vector3(15.97281f,235.6908f,359.0844f);
		data.light1Intensity = 1f;
		data.light1Color = new Color(1f, 0.67058825f, 0.45490196f, 1.0f);
		data.light2Spot = false;
		data.light2Rotation = new Vector3(12.11084f,52.83858f,2.264009f);
		data.light2Intensity = 0.3f;
		data.light2Color = new Color(0.70980394f, 0.5764706f, 0.8862745f, 1.0f);
		data.sunflare = true;
		data.sunflarePosition = new Vector3(210.1645f,26.62112f,130.4315f);
		data.sunflareColor = new Color(1f, 1f, 1f, 0f);
		data.sunflarebrightness = 0.25f;
		data.fog = true;
		data.fogColor = new Color(0.63529414f, 0.64705884f, 0.95686275f, 1f);
		data.fogDensity = 0.0015f;
		data.skyboxIndex = 1;
		data.skyboxPosition = new Vector3(20f,-62f,-20f);
		data.skyboxRotation = new Vector3(0f,0f,0f);
		data.skyboxScale = new Vector3(1f,1f,1f);
		allGameSceneSettingData[sceneIndex][displayIndex] = data;
	}
	
	private static void InitSceneRaceStoreHouse()
	{
		// StoreHouse owns slot 3.
		int sceneIndex = 3;
		allGameSceneSettingData[sceneIndex] = new GameSceneSettingData[3];
		int displayIndex = 0;
		GameSceneSettingData data = new GameSceneSettingData();
		data.lightmappingindex = 0;
		data.light1Rotation = new Vector3(45.7015f,232.9276f,0.0f);
		data.light1Intensity = 0.9f;
		data.light1Color = new Color(0.7019608f, 0.8509804f, 1.0f, 1.0f);
		data.light2Spot = false;
		data.light2Rotation = new Vector3(45.7015f,71.1265f,0.0f);
		data.light2Intensity = 0.1f;
		data.light2Color = new Color(0.7411765f, 0.60784316f, 0.80784315f, 1.0f);
		data.sunflare = true;
		data.sunflarePosition = new Vector3(168.7024f,74.58052f,86.83183f);
		data.sunflareColor = new Color(1f, 1f, 1f, 0f);
		data.sunflarebrightness = 0.42f;
		data.fog = true;
		data.fogColor = new Color(0.7921569f, 0.92156863f, 1f, 1f);
		data.fogDensity = 0.002f;
		data.skyboxIndex = 2;
		data.skyboxPosition = new Vector3(0f,0f,0f);
		data.skyboxRotation = new Vector3(0f,0f,0f);
		data.skyboxScale = new Vector3(1f,1f,1f);
		allGameSceneSettingData[sceneIndex][displayIndex++] = data;
		data = new GameSceneSettingData();
		data.lightmappingindex = 1;
		data.light1Rotation = new Vector3(20.72447f,143.028f,0.5083034f);
		data.light1Intensity = 0.9f;
		data.light1Color = new Color(1.0f, 0.8156863f, 0.39607844f, 1.0f);
		data.light2Spot = false;
		data.light2Rotation = new Vector3(45.70153f,338.7968f,0.0f);
		data.light2Intensity = 0.1f;
		data.light2Color = new Color(0.54509807f, 0.40784314f, 0.6117647f, 1.0f);
		data.sunflare = false;
		data.fog = true;
		data.fogColor = new Color(0.4392157f, 0.078431375f, 0.4862745f, 1f);
		data.fogDensity = 0.001f;
		data.skyboxIndex = 3;
		data.skyboxPosition = new Vector3(0f,0f,0f);
		data.skyboxRotation = new Vector3(0f,270f,0f);
		data.skyboxScale = new Vector3(1f,1f,1f);
		allGameSceneSettingData[sceneIndex][displayIndex++] = data;
		data = new GameSceneSettingData();
		data.lightmappingindex = 2;
		data.light1Rotation = new Vector3(13.74823f,40.72714f,0.5924473f);
		data.light1Intensity = 0.9f;
		data.light1Color = new Color(0.9411765f, 0.49803922f, 0.20392157f, 1.0f);
		data.light2Spot = false;
		data.light2Rotation = new Vector3(45.70152f,237.2674f,0.0f);
		data.light2Intensity = 0.1f;
		data.light2Color = new Color(0.54509807f, 0.40784314f, 0.6117647f, 1.0f);
		data.sunflare = false;
		data.fog = true;
		data.fogColor = new Color(0.53333336f,0.13333334f,0.5803922f,1f);
		data.fogDensity = 0.001f;
		data.skyboxIndex = 5;
		data.skyboxPosition = new Vector3(0f,0f,0f);
		data.skyboxRotation = new Vector3(0f,150f,0f);
		data.skyboxScale = new Vector3(1f,1f,1f);
		allGameSceneSettingData[sceneIndex][displayIndex] = data;
	}
	
	private static void InitSceneCircular()
	{
		// Circular owns slot 2. Start excludes this scene when instantiating extra scenery.
		int sceneIndex = 2;
		allGameSceneSettingData[sceneIndex] = new GameSceneSettingData[3];
		int displayIndex = 0;
		GameSceneSettingData data = new GameSceneSettingData();
		data.lightmappingindex = 0;
		data.light1Rotation = new Vector3(23.75266f,224.6687f,357.8514f);
		data.light1Intensity = 0.7f;
		data.light1Color = new Color(1f, 0.95686275f, 0.7529412f, 1.0f);
		data.light2Spot = false;
		data.light2Rotation = new Vector3(23.75266f,41.31479f,357.8514f);
		data.light2Intensity = 0.1f;
		data.light2Color = new Color(0.6039216f, 0.78431374f, 1.0f, 1.0f);
		data.sunflare = true;
		data.sunflarePosition = new Vector3(94.17974f,17.77261f,94.45633f);
		data.sunflareColor = new Color(1f, 1f, 1f, 0f);
		data.sunflarebrightness = 0.5f;
		data.fog = true;
		data.fogColor = new Color(1f, 0.7058824f, 0.32156864f, 1f);
		data.fogDensity = 0.001f;
		data.skyboxIndex = 4;
		data.skyboxPosition = new Vector3(0f,0f,0f);
		data.skyboxRotation = new Vector3(0f,0f,0f);
		// All three Circular variants shrink the skybox to 0.6 on each axis, which SetupSkybox
		// writes to localScale. The other scenes keep a scale of 1.
		data.skyboxScale = new Vector3(0.6f,0.6f,0.6f);
		allGameSceneSettingData[sceneIndex][displayIndex++] = data;
		data = new GameSceneSettingData();
		data.lightmappingindex = 1;
		data.light1Rotation = new Vector3(23.75266f,224.6687f,357.8514f);
		data.light1Intensity = 0.85f;
		data.light1Color = new Color(0.7529412f, 0.95686275f, 1.0f, 1.0f);
		data.light2Spot = false;
		data.light2Rotation = new Vector3(23.75266f,41.31479f,357.8514f);
		data.light2Intensity = 0.1f;
		data.light2Color = new Color(1f, 0.89411765f, 0.6039216f, 1.0f);
		data.sunflare = true;
		data.sunflarePosition = new Vector3(98.77509f,28.61536f,87.23241f);
		data.sunflareColor = new Color(0.2901961f, 0.58431375f, 1f, 0f);
		data.sunflarebrightness = 0.5f;
		data.fog = true;
		data.fogColor = new Color(0.87058824f, 0.69803923f, 0.99215686f, 1f);
		data.fogDensity = 0.001f;
		data.skyboxIndex = 2;
		data.skyboxPosition = new Vector3(0f,0f,0f);
		data.skyboxRotation = new Vector3(0f,0f,0f);
		data.skyboxScale = new Vector3(0.6f,0.6f,0.6f);
		allGameSceneSettingData[sceneIndex][displayIndex++] = data;
		data = new GameSceneSettingData();
		data.lightmappingindex = 2;
		data.light1Rotation = new Vector3(23.75265f,97.4874f,357.8514f);
		data.light1Intensity = 0.3f;
		data.light1Color = new Color(0.91764706f, 0.6f, 0.39215687f, 1.0f);
		// This is the only entry in the table with a spot light. It is therefore the only one that
		// sets light2Range and light2SpotAngle; elsewhere they stay 0, which SetupLights never
		// reads.
		data.light2Spot = true;
		data.light2Rotation = new Vector3(28.11269f,53.34107f,26.62829f);
		data.light2Intensity = 2f;
		data.light2Color = new Color(0.95686275f, 0.7254902f, 0.37254903f, 1.0f);
		data.light2SpotAngle = 110.394f;
		data.light2Range = 106.2398f;
		data.sunflare = true;
		data.sunflarePosition = new Vector3(-166.3525f,13.14818f,25.14093f);
		data.sunflareColor = new Color(1f, 1f, 1f, 0f);
		data.sunflarebrightness = 0.37f;
		data.fog = true;
		data.fogColor = new Color(1f, 0.7058824f, 0.32156864f, 1f);
		data.fogDensity = 0.001f;
		data.skyboxIndex = 3;
		data.skyboxPosition = new Vector3(0f,0f,0f);
		data.skyboxRotation = new Vector3(0f,225f,0f);
		data.skyboxScale = new Vector3(0.6f,0.6f,0.6f);
		allGameSceneSettingData[sceneIndex][displayIndex] = data;
	}
	
	/// <summary>
	/// Instances created by SetupLights and SetupSunflare. They stay null on small-screen devices,
	/// and the flare also stays null when the chosen entry has sunflare false.
	/// </summary>
	private GameObject light1;
	private GameObject light2;
	private GameObject sunflare;
	/// <summary>
	/// Must be assigned in the Inspector. SetupSkybox uses it without a null check and expects it
	/// to carry a MeshRenderer.
	/// </summary>
	public GameObject skybox;
	
	// Use this for initialization
	void Start ()
	{
		// Worked case: scene 2 with display 2 selects the Circular entry with the spot light, a
		// light2 range of 106.2398 and a skybox rotated 225 degrees about Y.
		int sceneIndex = GlobalManager.getUnitySceneIndex();
		int displayIndex = GlobalManager.GetSceneDisplayIndex();
		// A scene index above 4 or a display index above 2 throws here, before any setup has run.
		GameSceneSettingData data = allGameSceneSettingData[sceneIndex][displayIndex];
		bool smallDevice = GlobalManager.isSmallScreenDevice();
		if(!smallDevice)
		{//这2个效果只在大的设备上显示
			SetupSunflare(sceneIndex, data);
			// Scenes 0, 1, 3 and 4 get extra scenery from PrefabSources; scene 2 gets none.
			if(sceneIndex == 0 || sceneIndex == 1|| sceneIndex == 3 || sceneIndex == 4)
			{
				GameObject sceneNotImportant = Instantiate(PrefabSources.GetSceneNotImportant(sceneIndex)) as GameObject;
				sceneNotImportant.isStatic = true;
				sceneNotImportant.transform.parent = this.transform;
			}
			SetupLights(sceneIndex, data);
		}
		// StoreHouse at level numbers up to 8 removes the object named scene3Boxes.
		// GameObject.Find returns null when no active object has that name, hence the check.
		// Object.Destroy takes effect at the end of the current frame, not immediately.
		if(sceneIndex == 3 && GlobalManager.getLevelNo() <= 8)
		{
			GameObject boxes = GameObject.Find("scene3Boxes");
			if(boxes != null)
			{
				Destroy(boxes);
			}
		}
		// Runs on every device, after any scenery has been instantiated, so newly parented
		// renderers receive the lightmap index too.
		SetupLightmapping(data);
		// Fog is gated on the device size, while its color and density come from the chosen entry.
		SetupRenderSettings(!smallDevice, data);
		SetupSkybox(data);
	}
	
	private void SetupRenderSettings(bool largeDevice, GameSceneSettingData data)
	{
		// Fog is enabled only when the entry asks for it and the device is large. For example,
		// Desert variant 0 on a small device gives fog off. Color and density are still written
		// either way.
		RenderSettings.fog = data.fog?largeDevice:false;
		RenderSettings.fogColor = data.fogColor;
		RenderSettings.fogDensity = data.fogDensity;
		// Exponential mode fades by a factor of exp(-density × distance). At the common density of
		// 0.0015 and a distance of 1000 units, that is exp(-1.5), about 0.22 of the object's own
		// color remaining.
		RenderSettings.fogMode = FogMode.Exponential;
	}
	
	private void SetupLightmapping(GameSceneSettingData data)
	{
		LightmapData lightmapData = new LightmapData();
		// Fetches the lightmap texture for this scene and variant. The scene index is read again
		// from GlobalManager rather than passed in from Start.
		lightmapData.lightmapFar = PrefabSources.GetSceneLightmap(GlobalManager.getUnitySceneIndex(), data.lightmappingindex);
		LightmapData[] newLightmaps = new LightmapData[1];
		newLightmaps[0] = lightmapData;
		// Replaces the whole lightmap array with this single entry, so any lightmaps set before
		// are no longer referenced by index.
		LightmapSettings.lightmaps = newLightmaps;
		MeshRenderer[] meshes = transform.GetComponentsInChildren<MeshRenderer>();
		foreach(MeshRenderer mesh in meshes)
		{
			// Index 0 is the sole entry set above. Only renderers under this object are updated;
			// other renderers keep whatever index they had.
			mesh.lightmapIndex = 0;
		}
	}
	
	private void SetupLights(int sceneIndex, GameSceneSettingData data)
	{
		// Each scene has its own pair of light prefabs. The values below override whatever type,
		// rotation, color and intensity those prefabs carry.
		light1 = Instantiate(PrefabSources.GetSceneLight0(sceneIndex)) as GameObject;
		light2 = Instantiate(PrefabSources.GetSceneLight1(sceneIndex)) as GameObject;
		
		Light light = light1.GetComponent<Light>();
		// The first light is always forced to directional, whatever type its prefab has.
		light.type = LightType.Directional;
		// Quaternion.Euler takes degrees, so the stored rotations are Euler angles in degrees
		// applied in world space.
		light1.transform.rotation = Quaternion.Euler(data.light1Rotation);
		light.color = data.light1Color;
		light.intensity = data.light1Intensity;
		
		// Range and spot angle only take effect for a spot light, so they are set only in this
		// branch. The directional branch ignores them.
		if(data.light2Spot)
		{
			Light light2c = light2.GetComponent<Light>();
			light2c.type = LightType.Spot;
			light2.transform.rotation = Quaternion.Euler(data.light2Rotation);
			light2c.color = data.light2Color;
			light2c.intensity = data.light2Intensity;
			light2c.range = data.light2Range;
			light2c.spotAngle = data.light2SpotAngle;
		}
		else
		{
			Light light2c = light2.GetComponent<Light>();
			light2c.type = LightType.Directional;
			light2.transform.rotation = Quaternion.Euler(data.light2Rotation);
			light2c.color = data.light2Color;
			light2c.intensity = data.light2Intensity;
		}
	}
	
	private void SetupSunflare(int sceneIndex, GameSceneSettingData data)
	{
		// Does nothing when the entry has no flare. In that case the sunflare field stays null and
		// the flare values in data are never read.
		if(data.sunflare)
		{
			sunflare = Instantiate(PrefabSources.GetSceneSunflare(sceneIndex)) as GameObject;
			Transform sunflareTransform = sunflare.transform;
			// The flare object is not parented, so this is a world-space position.
			sunflareTransform.position = data.sunflarePosition;
			LensFlare lensFlare = sunflare.GetComponent<LensFlare>();
			lensFlare.color = data.sunflareColor;
			lensFlare.brightness = data.sunflarebrightness;
		}
	}
	
	private void SetupSkybox(GameSceneSettingData data)
	{
		// Changing sharedMaterial alters the material used by every renderer that shares it, not
		// only this skybox.
		skybox.GetComponent<MeshRenderer>().sharedMaterial.mainTexture = PrefabSources.GetSkybox(data.skyboxIndex);
		Transform skyboxTransform = skybox.transform;
		// Position and rotation are world-space, while the scale is written to localScale.
		skyboxTransform.position = data.skyboxPosition;
		skyboxTransform.rotation = Quaternion.Euler(data.skyboxRotation);
		skyboxTransform.localScale = data.skyboxScale;
	}
}

/// <summary>
/// Plain property bag for one preset. Any property left unset keeps its type's default: false, 0,
/// zero vectors or a fully clear color.
/// </summary>
public class GameSceneSettingData
{
	/// <summary>
	/// Selects one of the scene's lightmaps through PrefabSources.GetSceneLightmap.
	/// </summary>
	public int lightmappingindex{ set; get; }
	
	public Vector3 light1Rotation{ set; get;}
	public Color light1Color{ set; get;}
	public float light1Intensity{ set; get;}
	
	public Vector3 light2Rotation{ set; get;}
	public Color light2Color{ set; get;}
	public float light2Intensity{ set; get;}
	/// <summary>
	/// When true, SetupLights makes the second light a spot light and also applies light2Range and
	/// light2SpotAngle; otherwise it makes the light directional.
	/// </summary>
	public bool light2Spot{ set; get;}
	public float light2Range{ set; get;}
	public float light2SpotAngle{ set; get;}
	
	/// <summary>
	/// Gates both the instantiation of the flare prefab and every read of the three flare values
	/// below.
	/// </summary>
	public bool sunflare{ set; get;}
	public Vector3 sunflarePosition{ set; get;}
	public Color sunflareColor{ set; get;}
	public float sunflarebrightness{ set; get;}
	
	/// <summary>
	/// Still combined with the device-size check in SetupRenderSettings, so true alone does not
	/// guarantee fog.
	/// </summary>
	public bool fog{ set; get;}
	public Color fogColor{ set; get;}
	public float fogDensity{ set; get;}
	
	/// <summary>
	/// Passed to PrefabSources.GetSkybox to choose the texture set on the skybox material.
	/// </summary>
	public int skyboxIndex{ set; get;}
	public Vector3 skyboxPosition{ set; get;}
	public Vector3 skyboxRotation{ set; get;}
	public Vector3 skyboxScale{ set; get;}
}
