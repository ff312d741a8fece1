  /*
   * Holds game-wide counters, flags and egg data in one lazily created object reached through
   * Instance. It is a plain class rather than a component, so its fields keep their values across
   * scene loads. Scripts such as Drag and HenSpa coordinate through it.
   */
  using UnityEngine;
  using UnityEngine.SceneManagement;
  using UnityEngine.UI;

  public class GameManager   {
	  private static GameManager instance;


	  public Vector3 is_old_position;
	  public int duckcounter;
	  public bool half;
	  public bool full;
	  public int henFly;
	  public int trayEggs;
	  public int Henback;
	  public bool flyBack;
	  public int shampocount;
	  public int Soapcount;
	  public int henspacount;
	  public int EggNumber;
	  public int dirtcount;
	  public int WaterCount;
	  public int spray;
	  public bool HatDone;
	  public bool chainDone;
	  public bool glassdone;
	  public int chicks;
	  public int dotsCoutn;
	  public Sprite colorChick_sprite;
	  public int LineMove;
	  public int chickInTokri;
	  public int duckFeeded;
	  public int insect;
	  
	  public int duckNumber = 1;
	  public int dropstart = 1;
	  public string[] EggName = new string[11];

	  public string[] textureName = new string[11];
	  public Sprite[] EggSprite = new Sprite[11];
	 
	  /// <summary>
	  /// The private constructor forces every caller to go through Instance.
	  /// </summary>
	  GameManager   () { }

	  public static GameManager Instance {
		  get {
			  if (instance == null) {
				  instance = new GameManager();
			  }
			  return instance;
		  }
	  }


	  public void setEggName(){
		  
	  }

}
