/*
 * Exposes debugging toggles, set in the Inspector, through one shared instance that is registered
 * in Start and kept across scene loads.
 */
using UnityEngine;

[AddComponentMenu("Game/Tools/ContentTester")]
public class ContentTester : MonoBehaviour {
	
	static ContentTester m_share;
	
	public static ContentTester Get {
		get {
			return m_share;
		}
	}
	
	public bool kill_scenes = false;
	public bool kill_back_scenes = false;
	public bool kill_players = false;
	public bool kill_enemies = false;		
	public bool kill_mapplayer = false;
	public bool kill_fx = false;	
	
    /// <summary>
    /// Returns false until an instance has run Start.
    /// </summary>
    public static bool KillFX() {
        if (ContentTester.Get != null) {
		    return Get.kill_fx;
        }
		return false;
	}
	
	void Start () {
		m_share = this;
		DontDestroyOnLoad(this.gameObject);
	}
}
