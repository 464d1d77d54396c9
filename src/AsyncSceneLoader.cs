/*
 * Loads a queued list of scenes one after another, either by name from the build or after
 * AssetBundleManager has fetched their bundles, then prepares each loaded scene for battle. A
 * single lazily created instance runs a small state machine: Update calls whatever m_action points
 * at (Idle, UpdateBundelStatus, Download or Wait), and each step swaps m_action to the next.
 * Callers queue scenes with AddScene and then call StartDownload. Download polls the
 * AsyncOperation, and Doit runs ProcessSceneData before starting the next additive load or
 * flagging the batch done. ProcessSceneData renames each scene root, registers its Zone and
 * collects the renderers that ShowScene later toggles.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.SceneManagement;
using LitJson;

public class AsyncSceneLoader : MonoBehaviour
{
	private static bool debugMode = false;
	
	public List<string> m_lightmapnames;

	/// <summary>
	/// Parallel lists: the name at index i pairs with the id at index i, and both are read with the
	/// same sceneIndex.
	/// </summary>
	protected List<string> m_sceneNames = new List<string>();
	protected List<int> m_sceneIds = new List<int>();
	
	protected AsyncOperation m_async = null;
	
	public AsyncOperation async
	{
		get
		{
			return m_async;
		}
	}
	
	protected static AsyncSceneLoader m_instance = null;
	
	/// <summary>
	/// Index of the next scene to start loading. It is advanced as soon as a load starts, so it is
	/// one past the scene in flight.
	/// </summary>
	private int sceneIndex = 0;
	
	/// <summary>
	/// Current state step, invoked once per frame by Update.
	/// </summary>
	protected event DelegateManager.VoidDelegate m_action;
	
	/// <summary>
	/// progress reports m_progress / m_totalprogress. Doit lowers the total after each scene. For
	/// example, with 3 scenes the first load at 0.5 reports 0.5/3 ≈ 0.17, and the second load at
	/// 0.5 reports 0.5/2 = 0.25.
	/// </summary>
	protected float m_progress = 0;
	protected float m_totalprogress = 1;
	
	protected string m_currentSceneName = string.Empty;
	protected int m_currentSceneId = 0;
	/// <summary>
	/// Set true only by Doit after the last queued scene has been processed.
	/// </summary>
	protected bool m_idDone = false;
	/// <summary>
	/// Count of processed scenes. Scene 1 becomes the level root, and when a scene's id is 0 this
	/// count supplies its name suffix, sceneProperty index and zone id.
	/// </summary>
	protected int m_loadedCount = 0;

	protected GameObject m_levelRoot;
	protected List<Renderer> m_renders;
	
	private static bool m_use_bundle = true;
	public static bool use_bundle
	{
		get
		{
			return m_use_bundle;
		}
	}

	/// <summary>
	/// In the Windows editor, passing true turns bundles off so scenes load by name; on every other
	/// platform bundles stay on.
	/// </summary>
	public static void Init(bool uselocalbundle)
	{
		if(Application.platform == RuntimePlatform.WindowsEditor)
		{
			m_use_bundle = !uselocalbundle;
		}
		else
		{
			m_use_bundle = true;
		}
	}

	
	public float progress
	{
		get
		{
			return m_progress / m_totalprogress;
		}
	}
	
	public bool isDone
	{
		get
		{
			return m_idDone;
		}
	}
	
	public GameObject levelroot
	{
		get
		{
			return m_levelRoot;
		}
	}
	
	public List<Zone> zonelist = new List<Zone>();
	/// <summary>
	/// Cancels a pending swap started by name, then swaps to the root of the zone with this id. If
	/// no zone matches, it logs the id and the zone list as JSON.
	/// </summary>
	public void ShowContent(int zoneid)
	{
		StopCoroutine("HideContent");
		Zone zone = zonelist.Find((Zone x)=>{return x.id == zoneid;});
		if(zone != null)
		{
			StartCoroutine("HideContent", zone.transform.root.gameObject);
		}
		else
		{
			Debug.LogError("can not find zone" + zoneid);
			Debug.LogError("==>" + JsonMapper.ToJson(zonelist));
		}
	}
	
	GameObject currentContent = null;
	/// <summary>
	/// The next root is activated at once and the previous one only after two seconds, so both stay
	/// active during the gap.
	/// </summary>
	private IEnumerator HideContent(GameObject nextcontent)
	{
		if(nextcontent != null)
		{
			nextcontent.SetActive(true);
		}

		// Turning the camera object off and on runs its OnDisable/OnEnable again.
		BattleCamera.share.gameObject.SetActive(false);
		BattleCamera.share.gameObject.SetActive(true);

		yield return new WaitForSeconds(2);
		if(currentContent != null)
		{
			currentContent.SetActive(false);
		}

		currentContent = nextcontent;
	}

	private int m_showcount = 0;
	/// <summary>
	/// Works as a counter: show increments it and hide decrements it. Renderers are enabled only if
	/// the count is ≥ 0 after a show, and disabled only if it is ≤ 0 after a hide. For example, two
	/// hides then one show leave the count at -1, and the renderers stay off. Needs m_renders,
	/// which exists only after a scene has been processed.
	/// </summary>
	public void ShowScene(bool show)
	{
		if(show)
		{
			m_showcount++;
		}
		else
		{
			m_showcount--;
		}
		foreach(var render in m_renders)
		{
			if(show)
			{
				if(m_showcount >= 0)
				{
					render.enabled = true;
				}
			}
			else
			{
				if(m_showcount <= 0)
				{
					render.enabled = false;
				}
			}
		}
	}
	/// <summary>
	/// Created on first access as a new GameObject with this component, and Init runs before it is
	/// returned.
	/// </summary>
	public static AsyncSceneLoader Get
	{
		get
		{
			if(m_instance == null)
			{
				GameObject go = new GameObject();
				go.name = "AsyncSceneLoader";
				m_instance = go.AddComponent<AsyncSceneLoader>();
				m_instance.Init();
			}
			
			return m_instance;
		}
	}
	
	public static void DestroyMe()
	{
		if( m_instance != null )
		{
			Destroy(m_instance.gameObject);
		}
		// Clearing the static makes the next Get build a fresh loader.
		m_instance = null;
	}
	
	protected bool m_battlelevel = true;
	
	public void Init()
	{
		// Keeps the loader alive across single-mode scene loads.
		DontDestroyOnLoad(this);
		
		m_sceneNames = new List<string>();
		sceneIndex = 0;
		m_action = Idle;
		m_progress = 0;
		m_totalprogress = 1;
		m_currentSceneName = string.Empty;
		m_currentSceneId = 0;
		m_idDone = false;
		m_loadedCount = 0;
		m_levelRoot = null;
		m_lightmapnames = new List<string>();
	}
	
	private void Update()
	{
		if(m_action != null)
		{
			m_action();
		}
	}

	protected bool m_isAdditive = false;
	/// <summary>
	/// Names already queued are ignored along with their id. An id of 0 means the load order
	/// supplies the id.
	/// </summary>
	public void AddScene(string scenename, int id = 0)
	{
		debugMode = Config.Get().DebugSceneLoader;
		if(!m_sceneNames.Contains(scenename))
		{
			if(debugMode)
			{
				Logger.Out(scenename, LogLevel.DEBUG);
			}
			m_sceneNames.Add(scenename);
			m_sceneIds.Add(id);
		}
	}
	
	public void StartDownload(bool battlelevel = true, bool add = false)
	{
		m_isAdditive = add;
		// Music is left playing only for an additive load that is not a battle level.
		if(battlelevel || !add)
		{
			MusicPlayer2D.share.Stop();
		}
		m_battlelevel = battlelevel;
		if(m_sceneNames.Count == 0)
		{
			Debug.LogError("no scene assigned, it means you have not called AsyncSceneLoader.AddScene before loading");
			return;
		}

		if(debugMode)
		{
			Logger.Out("there are total:" + m_sceneNames.Count + " scenes", LogLevel.DEBUG);
		}

		// Starts at the scene count. Doit decrements it as scenes finish.
		m_totalprogress = m_sceneNames.Count;
		
		// Without bundles the first scene loads directly, in single or additive mode depending on
		// add. With bundles, every scene is requested first and UpdateBundelStatus waits for all
		// of them.
		if(!use_bundle)
		{

			m_currentSceneName = m_sceneNames[sceneIndex];
			m_currentSceneId = m_sceneIds[sceneIndex];
			sceneIndex++;
			
			if(!add)
			{
				m_async = SceneManager.LoadSceneAsync(m_currentSceneName, LoadSceneMode.Single);
			}
			else
			{
				m_async = SceneManager.LoadSceneAsync(m_currentSceneName, LoadSceneMode.Additive);
			}
			m_action = Download;
		}
		else
		{
			foreach(string scenename in m_sceneNames)
			{
				if(debugMode)
				{
					Logger.Out("AB load scene: " + scenename, LogLevel.DEBUG);
				}
				AssetBundleManager.Get().LoadScene(scenename);
			}
			sceneIndex = 0;
			m_action = UpdateBundelStatus;
		}
	}
	
	protected void ProcessSceneData()
	{
		if(debugMode)
		{
			Logger.Out("ProcessSceneData: " + m_currentSceneName, LogLevel.DEBUG);
		}
		m_loadedCount++;
		string name = m_currentSceneName;
		int id = m_currentSceneId;
		// Expects a top-level object named exactly like the scene. If none is found, the scene is
		// only counted.
		root = GameObject.Find(name);
		if(root == null)
		{
			return;
		}
		// For example, scene "Forest" loaded second with id 0 becomes "Forest_2", and with id 3
		// becomes "Forest_3".
		if(id > 0)
		{
			root.name = name + "_" + id;
		}
		else
		{
			root.name = name + "_" + m_loadedCount;
		}
		Zone zone = null;
		if(m_battlelevel)
		{
			zone = root.GetComponentInChildren<Zone>();
			if(zone == null)
			{
				Debug.LogError("Can not find zone. root Name:" + root.name);
			}

			if(BattleStatus.battleInfo.storyProperty != null && BattleStatus.battleInfo.storyProperty.sceneProperty.Count > 0)
			{
				Card2pb.SceneProperty sp;
				// The sceneProperty entry is picked by id-1, or by load order when id is 0, and
				// the zone takes the same number as its id.
				if(id > 0)
				{
					 sp = BattleStatus.battleInfo.storyProperty.sceneProperty[id-1];
					zone.id = id;
				}
				else
				{
					sp = BattleStatus.battleInfo.storyProperty.sceneProperty[m_loadedCount-1];
					zone.id = m_loadedCount;
				}

				if(sp != null)
				{
					List<Card2pb.TransmitPoint> traps = sp.transmitPoint;
					if(traps != null && traps.Count > 0)
					{
						//只处理一个传送阵
						Card2pb.TransmitPoint trap = traps[0];
						// specialshot must hold exactly six comma-separated numbers, read in order
						// as camera angle x, y, z, distance, FOV and camera offset y. Any other
						// count leaves the zone unconfigured.
						if(trap.specialshot != null && trap.specialshot.Contains(","))
						{
							Queue<float> numbers = GenericHelper.ParseStringToNumberArray(trap.specialshot);
							if(numbers.Count == 6)
							{
								zone.cameraAngle.x = numbers.Dequeue();
								zone.cameraAngle.y = numbers.Dequeue();
								zone.cameraAngle.z = numbers.Dequeue();
								zone.dist = numbers.Dequeue();
								zone.FOV = numbers.Dequeue();
								zone.cameraOffset.y = numbers.Dequeue();
								zone.configged = true;
							}
						}
					}
				}
			}

			// The zone is registered, its grid area gets the same id and is initialised, and then
			// A* nodes are rebuilt.
			LevelManager.share.AddZone(zone);
			
			GridArea area = zone.gameObject.GetComponentInChildren<GridArea>();
			if(area == null)
			{
				Debug.LogError("Can not find grid area");
			}
			area.id = zone.id;
			area.Init();
			
			AStarHelper.Instance.BuildPathNodes();
		
			if(BattleStatus.battleInfo.storyProperty != null)
			{
				// Because of the break below, only the first transmit point of each scene property
				// is examined. It matters only when that property's id equals this zone's id.
				foreach(var sceneProperty in BattleStatus.battleInfo.storyProperty.sceneProperty)
				{
		            if(sceneProperty.transmitPoint == null)
		            {
		                continue;
		            }
		            foreach(var transmit in sceneProperty.transmitPoint)
		            {
						if(sceneProperty.id == zone.id)
						{
							Weather[] weathers = root.GetComponentsInChildren<Weather>(true);
							foreach(var weather in weathers)
							{
								var impl = WeatherImpl.Get(weather.gameObject);
								// Each Weather is told whether scene_effect targets it, and then
								// its particle systems, including those on children, are
								// destroyed.
								bool ok = impl.IsTarget(transmit.scene_effect);
								impl.SetIt(ok, zone.transform.root);

								var particle = weather.GetComponent<ParticleSystem>();
								if(particle != null)
								{
									Logger.Out("WARNING:the artist did not clean up weather particles from the scene.", LogLevel.DEBUG);
									Destroy(particle);
								}

								var particles = weather.GetComponentsInChildren<ParticleSystem>(true);
								if(particles != null)
								{
									Logger.Out("WARNING:the artist did not clean up weather particles from the scene.", LogLevel.DEBUG);
									foreach(var p in particles)
									{
										Destroy(p);
									}
								}
							}
						}
						break;
		            }
				}
			}
		}
		
		{
			// Includes renderers on inactive objects.
			Renderer[] renders = root.GetComponentsInChildren<Renderer>(true);
			// The first scene keeps its LevelRoot and lights and becomes the level root. Later
			// scenes lose their LevelRoot, camera and lights. All scenes lose their camera.
			// m_renders is created here and then accumulates renderers from every later scene.
			if(m_loadedCount == 1)
			{
				m_levelRoot = root;

				Camera camera = root.GetComponentInChildren<Camera>();
				if(camera != null)
				{
					Destroy(camera.gameObject);
				}
	
				m_renders = new List<Renderer>();
			}
			else
			{
				LevelRoot lr = root.GetComponent<LevelRoot>();
				Destroy(lr);

				Camera camera = root.GetComponentInChildren<Camera>();
				if(camera != null)
				{
					Destroy(camera.gameObject);
				}

				Light[] lights = root.GetComponentsInChildren<Light>();
				foreach(var light in lights)
				{
					Destroy(light.gameObject);
				}
			}
	
			foreach(Renderer render in renders)
			{
				{
					// Only renderers enabled at load are tracked. The ContentTester flags then
					// destroy lightmapped ones: kill_scenes removes them in every scene, and
					// kill_back_scenes removes them only in scenes after the first.
					if(render.enabled)
					{
						m_renders.Add(render);
						if(render.lightmapIndex < 0)
						{
							continue;
						}
						
						if(ContentTester.Get != null)
						{
							if(ContentTester.Get.kill_scenes)
							{
								Destroy(render.gameObject);
							}
							else
							{
								if(ContentTester.Get.kill_back_scenes)
								{
									if(m_loadedCount > 1)
									{
										Destroy(render.gameObject);
									}
								}
							}
						}
					}
				}
			}
		}
		
		// The first zone starts a new list, becomes the visible content and sets
		// BattleStatus.firstzone. Later roots are hidden until ShowContent.
		if(zone != null)
		{
			if(m_loadedCount == 1)
			{
				zonelist = new List<Zone>();
				zonelist.Add(zone);
				currentContent = root;
				BattleStatus.firstzone = zone.id;
			}
			else
			{
				zonelist.Add(zone);
				root.SetActive(false);
			}
		}
		if(debugMode)
		{
			Logger.Out("ProcessSceneData finish", LogLevel.DEBUG);
		}
	}

	
	protected void Idle()
	{
	}
	
	/// <summary>
	/// Waits until every requested bundle has loaded, then starts the first scene in the mode
	/// chosen by StartDownload.
	/// </summary>
	protected void UpdateBundelStatus()
	{
		if(AssetBundleManager.Get().IsAllLoad())
		{
			m_currentSceneName = m_sceneNames[sceneIndex];
			m_currentSceneId = m_sceneIds[sceneIndex];
			sceneIndex++;
			
			string info = m_isAdditive ? "AdditiveAsync" : "Async";
			Debug.Log( "load from ab: " + m_currentSceneName + " " + info);
							
				if(!m_isAdditive)
				{
					m_async = SceneManager.LoadSceneAsync(m_currentSceneName, LoadSceneMode.Single);
				}
				else
				{
					m_async = SceneManager.LoadSceneAsync(m_currentSceneName, LoadSceneMode.Additive);
				}
				
			m_action = Download;
		}
	}
	
	public GameObject root;
	/// <summary>
	/// Polls the load each frame. When it finishes, the state moves to Wait so that Doit is started
	/// only once.
	/// </summary>
	protected void Download()
	{
		if(this.m_async == null)
		{
			return;
		}

		m_progress = this.m_async.progress;

		if(debugMode)
		{
			Logger.Out("progress: " + m_progress, LogLevel.DEBUG);
		}

		if(this.m_async.isDone)
		{
			if(debugMode)
			{
				Logger.Out("isDone", LogLevel.DEBUG);
			}

			m_action = Wait;
			StartCoroutine(Doit());
			
		}
	}
	
	protected void Wait()
	{
	}
	
	IEnumerator Doit()
	{
		// Processing waits until the end of the frame in which the load finished.
		yield return new WaitForEndOfFrame();
		ProcessSceneData();

		if(debugMode)
		{
			Logger.Out("Doit: " + sceneIndex + " / " + m_sceneNames.Count, LogLevel.DEBUG);
		}
		// After the last scene, the state machine goes idle, isDone turns true and each scene's
		// bundle is unloaded.
		if( sceneIndex >= m_sceneNames.Count)
		{
			m_action = Idle;
			m_idDone = true;
			sceneIndex = 0;
			if(debugMode)
			{
				Logger.Out("unload all ab", LogLevel.DEBUG);
			}
			foreach(var scenename in m_sceneNames)
			{
				string bname = AssetBundleManager.Get().GetSceneAssetBundleName(scenename);
				AssetBundleManager.Get().Unload(bname,true, false);
			}
		}
		else
		{
			// Scenes after the first are always loaded additively, whatever StartDownload was
			// given.
			m_totalprogress--;
			m_currentSceneName = m_sceneNames[sceneIndex];
			m_currentSceneId = m_sceneIds[sceneIndex];
			sceneIndex++;

			if(debugMode)
			{
				Logger.Out("LoadLevelAdditiveAsync: " + m_currentSceneName, LogLevel.DEBUG);
			}
			m_async = Application.LoadLevelAdditiveAsync(m_currentSceneName);
			
			m_action = Download;
		}
	}
}
